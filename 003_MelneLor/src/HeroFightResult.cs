/// <summary>
/// Plain data holder whose public fields carry no logic or checks; HeroFightResultWrap lets Lua
/// create it and read and write every field.
/// </summary>
public class HeroFightResult
{
		public short fid;

		public int staticDataID;

		public int HitCount;

		public int TotalHerohits;

		public int NursedCount;

		public int KillSoldiersCount;

		public int heroLevel;

		public int heroXJ;

		public int heroJJ;

		public int AliveSoldiers;

		public int currHP;

		public int MaxHP;

		public float currPower;

		public float MaxPower;

		public bool ShoudongIsCD;

		public bool ShoudongIsPower;
}
