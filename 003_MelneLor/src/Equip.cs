/*
 * Holds one equipment record: an id, a quality byte, rate attribute objects for hero and army
 * stats, extra skill ids, and a dedicated skill id and level. Each attribute object is created per
 * instance through PrivaLix.Create. Two static helpers recognise the reserved negative ids -7 to
 * -1 as virtual equipment and map them to display labels. Any other id is returned as its decimal
 * text.
 */
using UnityEngine;
using System.Collections.Generic;

public class Equip
{

    public int sid;

    public byte quality;

    public I_AAttr HeroTipo = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr HeroWuli = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr HeroZhili = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr HeroTongshuai = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr HeroHP = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr HeroWugong = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr HeroWufang = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr HeroFagong = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr HeroFafang = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr HeroNu = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr HeroHPHuifu = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr HeroNenglianghuifu = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr HeroJianNengliang = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr HeroJiaNengliang = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr ArmyHP = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr ArmyWugong = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr ArmyWufang = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr ArmyFagong = PrivaLix.Create<RateAttr>(new RateAttr());

    public I_AAttr ArmyFafang = PrivaLix.Create<RateAttr>(new RateAttr());

    /// <summary>
    /// ExSkillIDs is a set, so adding the same skill id twice keeps one entry.
    /// </summary>
    public HashSet<int> ExSkillIDs = PrivaLix.Create<HashSet<int>>(new HashSet<int>());

    /// <summary>
    /// The skill id and level both start at -1 until a value is assigned.
    /// </summary>
    public int ZhuanwuSkillId = -1;

    public short ZhuanwuSkillLevel = -1;


    #region 虚拟装备

    /// <summary>
    /// 是否是虚拟装备
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static bool IsVirtualEquipID(int id)
    {
        // The seven ids -7 through -1 are the only virtual ids; 0 and every positive id return
        // false.
        switch (id)
        {
            case -7:
            case -6:
            case -5:
            case -4:
            case -3:
            case -2:
            case -1:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// 虚拟装备ID转装备名
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static string VirtualEquipID2Name(int id)
    {
        // Each virtual id maps to its own fixed label. Any other id, for example 42, falls to
        // default and yields "42", so callers get text even for real equipment.
        switch (id)
        {
            case -3:
                return "羁绊";
            case -2:
                return "强化";
            case -1:
                return "头像框";
            case -4:
                return "点星";
            case -5:
                return "关卡";
            case -6:
                return "战斗阶段";
            case -7:
                return "马厩";
            default:
                return id.ToString();
        }
    }

    #endregion

}
