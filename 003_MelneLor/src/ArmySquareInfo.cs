/*
 * Holds settings as public fields, plus cd and hp properties over private fields that start at -1.
 * ArmySquareInfoWrap exposes every public member here to Lua by name.
 */
using LuaInterface;
using UnityEngine;


public class ArmySquareInfo
{
	public int staticHeroID = 0;
	public int heroLevel = 1;
	public int soldiersCount = 0;
	public int soldiersLevel = 1;
	public short hjj = 1;
	public short hxj = 1;
	public short[] sklv = null;
	public Equip[] Equips = null;
	public bool zs = false;
	public ArmyFlag flag;
	public byte fid = 0;
	public bool isNpc = false;
	public bool UserCtrl = true;

	private float m_cd = -1;

	public float cd
	{
		get { return m_cd; }
		set { m_cd = value; }
	}

	private float m_hp = -1;

	public float hp
	{
		get { return m_hp; }
		set { m_hp = value; }
	}
}
