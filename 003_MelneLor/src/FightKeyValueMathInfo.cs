/*
 * Maps one row of a tabular data source onto a read-only record of fight numbers: integer and
 * float coefficients, per-star fixed values, growth amounts and enhancement amounts.
 * FillFieldIndex looks up each column position once by header name and stores it in static short
 * fields that every instance shares. Each constructor call then reads one row through the
 * ITabReader getters at those positions. FillFieldIndex must therefore run against the reader
 * before any row is constructed. Six attributes come as seven numbered columns each and are
 * gathered into arrays of MaxXing slots. conStr joins the static positions, MaxXing and one row's
 * values into a single StringBuilder.
 */
using System;
using System.Text;

/// <summary>
/// 自动生成的数据表格，不要手动修改
/// </summary>
public class FightKeyValueMathInfo
{

	#region 列索引变量

	/// <summary>
	/// Column positions are static, so one set serves every row and every instance. They stay 0
	/// until FillFieldIndex assigns them. They are stored as short, the type the reader getters
	/// take and ColumnName2Index's result is assigned to.
	/// </summary>
	internal static short IID;
	internal static short INTiliBeishu;
	internal static short INnu;
	internal static short IHPHeroZhandouli;
	internal static short IWugongHeroZhandouli;
	internal static short IWufangHeroZhandouli;
	internal static short INuHeroZhandouli;
	internal static short IHPArmyZhandouli;
	internal static short IWugongArmyZhandouli;
	internal static short IWufangArmyZhandouli;
	/// <summary>
	/// One column position per star slot for each numbered attribute. These arrays are null until
	/// FillFieldIndex builds them, and the constructor indexes them for slots 0 through MaxXing -
	/// 1.
	/// </summary>
	internal static short[] IHeroGudingHP;
	internal static short[] IHeroGudingWugong;
	internal static short[] IHeroGudingWufang;
	internal static short[] IHeroGudingNu;
	internal static short IHeroGrowHP;
	internal static short IHeroGrowWugong;
	internal static short IHeroGrowWufang;
	internal static short IHeroGrowNu;
	internal static short IArmyGrowHP;
	internal static short IArmyGrowWugong;
	internal static short IArmyGrowWufang;
	internal static short IArmyGrowNu;
	internal static short[] IHeroGudingFagong;
	internal static short[] IHeroGudingFafang;
	internal static short INJingshenBeishu;
	internal static short IFagongHeroZhandouli;
	internal static short IFafangHeroZhandouli;
	internal static short IFagongArmyZhandouli;
	internal static short IFafangArmyZhandouli;
	internal static short IHeroGrowFagong;
	internal static short IHeroGrowFafang;
	internal static short IArmyGrowFagong;
	internal static short IArmyGrowFafang;
	internal static short IArmyMonsterGrowHP;
	internal static short IArmyMonsterGrowWugong;
	internal static short IArmyMonsterGrowWufang;
	internal static short IArmyMonsterGrowFagong;
	internal static short IArmyMonsterGrowFafang;
	internal static short IArmyMonsterGrowNu;
	internal static short IMonsterGrowHPHuifu;
	internal static short IMonsterGrowHP;
	internal static short IMonsterGrowWugong;
	internal static short IMonsterGrowWufang;
	internal static short IMonsterGrowNu;
	internal static short IMonsterGrowFagong;
	internal static short IMonsterGrowFafang;
	internal static short IQianghuaWugong;
	internal static short IQianghuaWufang;
	internal static short IQianghuaFagong;
	internal static short IQianghuaFafang;
	internal static short IQianghuaHP;
	internal static short IQianghuaNu;
	internal static short IHPHuifuHeroZhandouli;
	internal static short INengliangHuifuHeroZhandouli;
	internal static short IChushiNengliangHeroZhandouli;
	internal static short IJianshaoNengliangHeroZhandouli;
	internal static short ISuijiMonsterModulus;
	internal static short ITipoHeroZhandouli;
	internal static short IWuliHeroZhandouli;
	internal static short IZhiliHeroZhandouli;
	internal static short ITongshuaiHeroZhandouli;

	#endregion

	/// <summary>
	/// Sets the slot count of every numbered attribute and the 1..7 suffix range of its column
	/// names. Both FillFieldIndex and the constructor loop use it, so changing it changes both the
	/// columns looked up and the array lengths.
	/// </summary>
	private const int MaxXing = 7;

	/// <summary>
	/// 主键ID
	/// </summary>
	public readonly short ID;
	/// <summary>
	/// 体力消耗系数
	/// </summary>
	public readonly short NTiliBeishu;
	/// <summary>
	/// 怒气值
	/// </summary>
	public readonly short Nnu;
	/// <summary>
	/// 生命值战斗力系数
	/// </summary>
	public readonly float HPHeroZhandouli;
	/// <summary>
	/// 物攻战斗力系数
	/// </summary>
	public readonly float WugongHeroZhandouli;
	/// <summary>
	/// 物防战斗力系数
	/// </summary>
	public readonly float WufangHeroZhandouli;
	/// <summary>
	/// 怒气战斗力系数
	/// </summary>
	public readonly float NuHeroZhandouli;
	/// <summary>
	/// 生命值战斗力系数（士兵用）
	/// </summary>
	public readonly float HPArmyZhandouli;
	/// <summary>
	/// 物攻战斗力系数（士兵用）
	/// </summary>
	public readonly float WugongArmyZhandouli;
	/// <summary>
	/// 物防战斗力系数（士兵用）
	/// </summary>
	public readonly float WufangArmyZhandouli;
	/// <summary>
	/// 1星每级生命固定值
	/// </summary>
	public readonly int[] HeroGudingHP;
	/// <summary>
	/// 1星每级物攻固定值
	/// </summary>
	public readonly int[] HeroGudingWugong;
	/// <summary>
	/// 1星每级物防固定值
	/// </summary>
	public readonly int[] HeroGudingWufang;
	/// <summary>
	/// 1星每级怒气固定值
	/// </summary>
	public readonly int[] HeroGudingNu;
	/// <summary>
	/// 每次升星主角生命增长量
	/// </summary>
	public readonly int HeroGrowHP;
	/// <summary>
	/// 每次升星主角物攻增长量
	/// </summary>
	public readonly int HeroGrowWugong;
	/// <summary>
	/// 每次升星主角物防增长量
	/// </summary>
	public readonly int HeroGrowWufang;
	/// <summary>
	/// 每次升星主角怒气增长量
	/// </summary>
	public readonly int HeroGrowNu;
	/// <summary>
	/// 每次升星士兵生命增长量
	/// </summary>
	public readonly int ArmyGrowHP;
	/// <summary>
	/// 每次升星士兵物攻增长量
	/// </summary>
	public readonly int ArmyGrowWugong;
	/// <summary>
	/// 每次升星士兵物防增长量
	/// </summary>
	public readonly int ArmyGrowWufang;
	/// <summary>
	/// 每次升星士兵怒气增长量
	/// </summary>
	public readonly int ArmyGrowNu;
	/// <summary>
	/// 野怪生命增长
	/// </summary>
	public readonly int MonsterGrowHP;
	/// <summary>
	/// 野怪物攻增长
	/// </summary>
	public readonly int MonsterGrowWugong;
	/// <summary>
	/// 野怪物防增长
	/// </summary>
	public readonly int MonsterGrowWufang;
	/// <summary>
	/// 野怪怒气增长
	/// </summary>
	public readonly int MonsterGrowNu;
	/// <summary>
	/// 野怪法攻增长
	/// </summary>
	public readonly int MonsterGrowFagong;
	/// <summary>
	/// 野怪法防增长
	/// </summary>
	public readonly int MonsterGrowFafang;
	/// <summary>
	/// 精神消耗系数
	/// </summary>
	public readonly short NJingshenBeishu;
	/// <summary>
	/// 法攻战斗力系数
	/// </summary>
	public readonly float FagongHeroZhandouli;
	/// <summary>
	/// 法防战斗力系数
	/// </summary>
	public readonly float FafangHeroZhandouli;
	/// <summary>
	/// 法攻战斗力系数（士兵用）
	/// </summary>
	public readonly float FagongArmyZhandouli;
	/// <summary>
	/// 法防战斗力系数（士兵用）
	/// </summary>
	public readonly float FafangArmyZhandouli;
	/// <summary>
	/// 1星每级法术攻击固定值
	/// </summary>
	public readonly int[] HeroGudingFagong;
	/// <summary>
	/// 1星每级法术防御固定值
	/// </summary>
	public readonly int[] HeroGudingFafang;
	/// <summary>
	/// 每次升星主角法攻增长量
	/// </summary>
	public readonly int HeroGrowFagong;
	/// <summary>
	/// 每次升星主角法防增长量
	/// </summary>
	public readonly int HeroGrowFafang;
	/// <summary>
	/// 每次升星士兵法攻增长量
	/// </summary>
	public readonly int ArmyGrowFagong;
	/// <summary>
	/// 每次升星士兵法防增长量
	/// </summary>
	public readonly int ArmyGrowFafang;
	/// <summary>
	/// 每次升星士兵生命增长量
	/// </summary>
	public readonly int ArmyMonsterGrowHP;
	/// <summary>
	/// 每次升星士兵物攻增长量
	/// </summary>
	public readonly int ArmyMonsterGrowWugong;
	/// <summary>
	/// 每次升星士兵物防增长量
	/// </summary>
	public readonly int ArmyMonsterGrowWufang;
	/// <summary>
	/// 每次升星士兵法攻增长量
	/// </summary>
	public readonly int ArmyMonsterGrowFagong;
	/// <summary>
	/// 每次升星士兵法防增长量
	/// </summary>
	public readonly int ArmyMonsterGrowFafang;
	/// <summary>
	/// 每次升星士兵怒气增长量
	/// </summary>
	public readonly int ArmyMonsterGrowNu;
	/// <summary>
	/// 野怪生命回复增长
	/// </summary>
	public readonly int MonsterGrowHPHuifu;
	/// <summary>
	/// 强化一次物攻提升
	/// </summary>
	public readonly int QianghuaWugong;
	/// <summary>
	/// 强化一次物防提升
	/// </summary>
	public readonly int QianghuaWufang;
	/// <summary>
	/// 强化一次法攻提升
	/// </summary>
	public readonly int QianghuaFagong;
	/// <summary>
	/// 强化一次法防提升
	/// </summary>
	public readonly int QianghuaFafang;
	/// <summary>
	/// 强化一次生命提升
	/// </summary>
	public readonly int QianghuaHP;
	/// <summary>
	/// 强化一次怒气提升
	/// </summary>
	public readonly int QianghuaNu;
	/// <summary>
	/// 生命回复战斗力系数
	/// </summary>
	public readonly float HPHuifuHeroZhandouli;
	/// <summary>
	/// 能量回复战斗力系数
	/// </summary>
	public readonly float NengliangHuifuHeroZhandouli;
	/// <summary>
	/// 初始能量战斗力系数
	/// </summary>
	public readonly float ChushiNengliangHeroZhandouli;
	/// <summary>
	/// 减少能量战斗力系数
	/// </summary>
	public readonly float JianshaoNengliangHeroZhandouli;
	/// <summary>
	/// 野怪属性随机浮动值
	/// </summary>
	public readonly float SuijiMonsterModulus;
	/// <summary>
	/// 体魄战斗力系数
	/// </summary>
	public readonly float TipoHeroZhandouli;
	/// <summary>
	/// 武力战斗力系数
	/// </summary>
	public readonly float WuliHeroZhandouli;
	/// <summary>
	/// 智力战斗力系数
	/// </summary>
	public readonly float ZhiliHeroZhandouli;
	/// <summary>
	/// 统率战斗力系数
	/// </summary>
	public readonly float TongshuaiHeroZhandouli;

		/// <summary>
		/// Fills the readonly fields from row `row`, using the static column positions.
		/// FillFieldIndex has to run first. Before it, the index arrays are null and the star loop
		/// throws NullReferenceException, and every scalar read uses position 0.
		/// </summary>
		public FightKeyValueMathInfo (ITabReader reader, int row)
		{
				// Each getter matches the declared type of its field: GetI16 for short fields,
				// GetF for float ones and GetI32 for int ones. Changing a field's type therefore
				// means changing its getter as well.
				ID = reader.GetI16 (IID, row);
				NTiliBeishu = reader.GetI16 (INTiliBeishu, row);
				Nnu = reader.GetI16 (INnu, row);
				HPHeroZhandouli = reader.GetF (IHPHeroZhandouli, row);
				WugongHeroZhandouli = reader.GetF (IWugongHeroZhandouli, row);
				WufangHeroZhandouli = reader.GetF (IWufangHeroZhandouli, row);
				NuHeroZhandouli = reader.GetF (INuHeroZhandouli, row);
				HPArmyZhandouli = reader.GetF (IHPArmyZhandouli, row);
				WugongArmyZhandouli = reader.GetF (IWugongArmyZhandouli, row);
				WufangArmyZhandouli = reader.GetF (IWufangArmyZhandouli, row);
				// The six value arrays are created before the loop writes into them. Each starts
				// as a zeroed int array of MaxXing slots, and the loop fills whatever
				// PrivaLix.Create returns.
				this.HeroGudingHP = PrivaLix.Create<System.Int32[]>(new int[MaxXing]);
				this.HeroGudingWugong = PrivaLix.Create<System.Int32[]>(new int[MaxXing]);
				this.HeroGudingWufang = PrivaLix.Create<System.Int32[]>(new int[MaxXing]);
				this.HeroGudingNu = PrivaLix.Create<System.Int32[]>(new int[MaxXing]);
		this.HeroGudingFagong = PrivaLix.Create<System.Int32[]>(new int[MaxXing]);
		this.HeroGudingFafang = PrivaLix.Create<System.Int32[]>(new int[MaxXing]);
				// Slot i takes the column that FillFieldIndex found for star number i + 1. So slot
				// 0 holds "HeroGudingHP1" and slot 6 holds "HeroGudingHP7". The index arrays need
				// at least MaxXing entries, and FillFieldIndex builds them from arrays of that
				// length.
				for (int i = 0; i < MaxXing; i++) {
						// All six attributes are read in the same pass, so slot i of every value
						// array refers to the same star number.
						HeroGudingHP [i] = reader.GetI32 (IHeroGudingHP [i], row);
						HeroGudingWugong [i] = reader.GetI32 (IHeroGudingWugong [i], row);
						HeroGudingWufang [i] = reader.GetI32 (IHeroGudingWufang [i], row);
						HeroGudingNu [i] = reader.GetI32 (IHeroGudingNu [i], row);
						HeroGudingFagong [i] = reader.GetI32 (IHeroGudingFagong [i], row);
						HeroGudingFafang [i] = reader.GetI32 (IHeroGudingFafang [i], row);
				}
				// Growth amounts per star-up are ints and are read with GetI32, unlike the short
				// ID and the float coefficients above.
				HeroGrowHP = reader.GetI32 (IHeroGrowHP, row);
				HeroGrowWugong = reader.GetI32 (IHeroGrowWugong, row);
				HeroGrowWufang = reader.GetI32 (IHeroGrowWufang, row);
				HeroGrowNu = reader.GetI32 (IHeroGrowNu, row);
				ArmyGrowHP = reader.GetI32 (IArmyGrowHP, row);
				ArmyGrowWugong = reader.GetI32 (IArmyGrowWugong, row);
				ArmyGrowWufang = reader.GetI32 (IArmyGrowWufang, row);
				ArmyGrowNu = reader.GetI32 (IArmyGrowNu, row);
				MonsterGrowHP = reader.GetI32 (IMonsterGrowHP, row);
				MonsterGrowWugong = reader.GetI32 (IMonsterGrowWugong, row);
				MonsterGrowWufang = reader.GetI32 (IMonsterGrowWufang, row);
				MonsterGrowNu = reader.GetI32 (IMonsterGrowNu, row);
				MonsterGrowFagong = reader.GetI32 (IMonsterGrowFagong, row);
				MonsterGrowFafang = reader.GetI32 (IMonsterGrowFafang, row);
				// NJingshenBeishu is a short like NTiliBeishu, so it is read with GetI16 even
				// though the growth values around it are ints.
				NJingshenBeishu = reader.GetI16 (INJingshenBeishu, row);
				FagongHeroZhandouli = reader.GetF (IFagongHeroZhandouli, row);
				FafangHeroZhandouli = reader.GetF (IFafangHeroZhandouli, row);
				FagongArmyZhandouli = reader.GetF (IFagongArmyZhandouli, row);
				FafangArmyZhandouli = reader.GetF (IFafangArmyZhandouli, row);
				HeroGrowFagong = reader.GetI32 (IHeroGrowFagong, row);
				HeroGrowFafang = reader.GetI32 (IHeroGrowFafang, row);
				ArmyGrowFagong = reader.GetI32 (IArmyGrowFagong, row);
				ArmyGrowFafang = reader.GetI32 (IArmyGrowFafang, row);
				// The ArmyMonsterGrow fields have their own columns, separate from the ArmyGrow
				// fields read above, even though their existing descriptions match.
				ArmyMonsterGrowHP = reader.GetI32 (IArmyMonsterGrowHP, row);
				ArmyMonsterGrowWugong = reader.GetI32 (IArmyMonsterGrowWugong, row);
				ArmyMonsterGrowWufang = reader.GetI32 (IArmyMonsterGrowWufang, row);
				ArmyMonsterGrowFagong = reader.GetI32 (IArmyMonsterGrowFagong, row);
				ArmyMonsterGrowFafang = reader.GetI32 (IArmyMonsterGrowFafang, row);
				ArmyMonsterGrowNu = reader.GetI32 (IArmyMonsterGrowNu, row);
				MonsterGrowHPHuifu = reader.GetI32 (IMonsterGrowHPHuifu, row);
				QianghuaWugong = reader.GetI32 (IQianghuaWugong, row);
				QianghuaWufang = reader.GetI32 (IQianghuaWufang, row);
				QianghuaFagong = reader.GetI32 (IQianghuaFagong, row);
				QianghuaFafang = reader.GetI32 (IQianghuaFafang, row);
				QianghuaHP = reader.GetI32 (IQianghuaHP, row);
				QianghuaNu = reader.GetI32 (IQianghuaNu, row);
				HPHuifuHeroZhandouli = reader.GetF (IHPHuifuHeroZhandouli, row);
				NengliangHuifuHeroZhandouli = reader.GetF (INengliangHuifuHeroZhandouli, row);
				ChushiNengliangHeroZhandouli = reader.GetF (IChushiNengliangHeroZhandouli, row);
				JianshaoNengliangHeroZhandouli = reader.GetF (IJianshaoNengliangHeroZhandouli, row);
				// SuijiMonsterModulus is a float read with GetF. Only the value is stored here,
				// and no random variation is applied in this class.
				SuijiMonsterModulus = reader.GetF (ISuijiMonsterModulus, row);
				TipoHeroZhandouli = reader.GetF (ITipoHeroZhandouli, row);
				WuliHeroZhandouli = reader.GetF (IWuliHeroZhandouli, row);
				ZhiliHeroZhandouli = reader.GetF (IZhiliHeroZhandouli, row);
				TongshuaiHeroZhandouli = reader.GetF (ITongshuaiHeroZhandouli, row);
		}

	/// <summary>
	/// Resolves every column position by header name and writes it into the static fields that
	/// later constructor calls read. Calling it again with a differently laid out reader replaces
	/// the positions for all rows built afterwards. Instances already built keep the values they
	/// read.
	/// </summary>
	internal static void FillFieldIndex(ITabReader reader)
	{
		// These name strings are the only link to the table headers, because the constructor reads
		// by position alone. A renamed header needs its string changed here.
		IID = reader.ColumnName2Index("ID");
		INTiliBeishu = reader.ColumnName2Index("NTiliBeishu");
		INnu = reader.ColumnName2Index("Nnu");
		IHPHeroZhandouli = reader.ColumnName2Index("HPHeroZhandouli");
		IWugongHeroZhandouli = reader.ColumnName2Index("WugongHeroZhandouli");
		IWufangHeroZhandouli = reader.ColumnName2Index("WufangHeroZhandouli");
		INuHeroZhandouli = reader.ColumnName2Index("NuHeroZhandouli");
		IHPArmyZhandouli = reader.ColumnName2Index("HPArmyZhandouli");
		IWugongArmyZhandouli = reader.ColumnName2Index("WugongArmyZhandouli");
		IWufangArmyZhandouli = reader.ColumnName2Index("WufangArmyZhandouli");
				// The six index arrays are built before the numbered loop fills them. Until this
				// point they are null, which both the constructor and conStr depend on.
				IHeroGudingHP = PrivaLix.Create<System.Int16[]>(new short[MaxXing]);
				IHeroGudingWugong = PrivaLix.Create<System.Int16[]>(new short[MaxXing]);
				IHeroGudingWufang = PrivaLix.Create<System.Int16[]>(new short[MaxXing]);
				IHeroGudingNu = PrivaLix.Create<System.Int16[]>(new short[MaxXing]);
		IHeroGudingFagong = PrivaLix.Create<System.Int16[]>(new short[MaxXing]);
		IHeroGudingFafang = PrivaLix.Create<System.Int16[]>(new short[MaxXing]);
				// The loop counts star numbers 1..MaxXing instead of slots, because the column
				// names carry 1-based suffixes.
				for (int i = 1; i <= MaxXing; i ++) {
						// Converts the star number to a slot. For example, i = 1 gives j = 0, and
						// i = 7 gives j = 6.
						int j = i - 1;
						// The suffix is computed once per star, so all six names for one star
						// share it. For example, i = 3 looks up "HeroGudingHP3" and
						// "HeroGudingFafang3" and stores both at slot 2.
						string iStr = i.ToString ();
						IHeroGudingHP [j] = reader.ColumnName2Index ("HeroGudingHP" + iStr);
						IHeroGudingWugong [j] = reader.ColumnName2Index ("HeroGudingWugong" + iStr);
						IHeroGudingWufang [j] = reader.ColumnName2Index ("HeroGudingWufang" + iStr);
						IHeroGudingNu [j] = reader.ColumnName2Index ("HeroGudingNu" + iStr);
		IHeroGudingFagong [j] = reader.ColumnName2Index ("HeroGudingFagong" + iStr);
		IHeroGudingFafang [j] = reader.ColumnName2Index ("HeroGudingFafang" + iStr);
				}
				// Scalar columns are resolved after the numbered ones. Each assignment writes its
				// own field, so the order of these lookups does not affect the result.
				IHeroGrowHP = reader.ColumnName2Index ("HeroGrowHP");
				IHeroGrowWugong = reader.ColumnName2Index ("HeroGrowWugong");
				IHeroGrowWufang = reader.ColumnName2Index ("HeroGrowWufang");
				IHeroGrowNu = reader.ColumnName2Index ("HeroGrowNu");
				IArmyGrowHP = reader.ColumnName2Index ("ArmyGrowHP");
				IArmyGrowWugong = reader.ColumnName2Index ("ArmyGrowWugong");
				IArmyGrowWufang = reader.ColumnName2Index ("ArmyGrowWufang");
				IArmyGrowNu = reader.ColumnName2Index ("ArmyGrowNu");
				IMonsterGrowHP = reader.ColumnName2Index ("MonsterGrowHP");
				IMonsterGrowWugong = reader.ColumnName2Index ("MonsterGrowWugong");
				IMonsterGrowWufang = reader.ColumnName2Index ("MonsterGrowWufang");
				IMonsterGrowNu = reader.ColumnName2Index ("MonsterGrowNu");
				INJingshenBeishu = reader.ColumnName2Index ("NJingshenBeishu");
				IFagongHeroZhandouli = reader.ColumnName2Index ("FagongHeroZhandouli");
				IFafangHeroZhandouli = reader.ColumnName2Index ("FafangHeroZhandouli");
				IFagongArmyZhandouli = reader.ColumnName2Index ("FagongArmyZhandouli");
				IFafangArmyZhandouli = reader.ColumnName2Index ("FafangArmyZhandouli");
				IHeroGrowFagong = reader.ColumnName2Index ("HeroGrowFagong");
				IHeroGrowFafang = reader.ColumnName2Index ("HeroGrowFafang");
				IArmyGrowFagong = reader.ColumnName2Index ("ArmyGrowFagong");
				IArmyGrowFafang = reader.ColumnName2Index ("ArmyGrowFafang");
				IArmyMonsterGrowHP = reader.ColumnName2Index ("ArmyMonsterGrowHP");
				IArmyMonsterGrowWugong = reader.ColumnName2Index ("ArmyMonsterGrowWugong");
				IArmyMonsterGrowWufang = reader.ColumnName2Index ("ArmyMonsterGrowWufang");
				IArmyMonsterGrowFagong = reader.ColumnName2Index ("ArmyMonsterGrowFagong");
				IArmyMonsterGrowFafang = reader.ColumnName2Index ("ArmyMonsterGrowFafang");
				IArmyMonsterGrowNu = reader.ColumnName2Index ("ArmyMonsterGrowNu");
				IMonsterGrowHPHuifu = reader.ColumnName2Index ("MonsterGrowHPHuifu");
				// The monster magic growth columns are looked up here, apart from the other
				// monster growth names. Because each lookup is independent, where it sits makes no
				// difference.
				IMonsterGrowFagong = reader.ColumnName2Index ("MonsterGrowFagong");
				IMonsterGrowFafang = reader.ColumnName2Index ("MonsterGrowFafang");
				IQianghuaWugong = reader.ColumnName2Index ("QianghuaWugong");
				IQianghuaWufang = reader.ColumnName2Index ("QianghuaWufang");
				IQianghuaFagong = reader.ColumnName2Index ("QianghuaFagong");
				IQianghuaFafang = reader.ColumnName2Index ("QianghuaFafang");
				IQianghuaHP = reader.ColumnName2Index ("QianghuaHP");
				IQianghuaNu = reader.ColumnName2Index ("QianghuaNu");
				IHPHuifuHeroZhandouli = reader.ColumnName2Index ("HPHuifuHeroZhandouli");
				INengliangHuifuHeroZhandouli = reader.ColumnName2Index ("NengliangHuifuHeroZhandouli");
				IChushiNengliangHeroZhandouli = reader.ColumnName2Index ("ChushiNengliangHeroZhandouli");
				IJianshaoNengliangHeroZhandouli = reader.ColumnName2Index ("JianshaoNengliangHeroZhandouli");
				ISuijiMonsterModulus = reader.ColumnName2Index ("SuijiMonsterModulus");
				ITipoHeroZhandouli = reader.ColumnName2Index ("TipoHeroZhandouli");
				IWuliHeroZhandouli = reader.ColumnName2Index ("WuliHeroZhandouli");
				IZhiliHeroZhandouli = reader.ColumnName2Index ("ZhiliHeroZhandouli");
				ITongshuaiHeroZhandouli = reader.ColumnName2Index ("TongshuaiHeroZhandouli");

	}

		/// <summary>
		/// Appends the static column positions, then MaxXing, then this row's values into one new
		/// StringBuilder. Nothing is placed between the values, so their boundaries cannot be
		/// recovered: positions 1 and 23 and positions 12 and 3 both give "123". The output depends
		/// on whether FillFieldIndex has run and on the order of the Append calls.
		/// </summary>
		public StringBuilder conStr()
		{
				StringBuilder stringBuilder = new StringBuilder();
				// The static block comes first. Before FillFieldIndex runs, each of these
				// positions is 0 and adds "0".
				stringBuilder.Append(IID);
				stringBuilder.Append(INTiliBeishu);
				stringBuilder.Append(INnu);
				stringBuilder.Append(IHPHeroZhandouli);
				stringBuilder.Append(IWugongHeroZhandouli);
				stringBuilder.Append(IWufangHeroZhandouli);
				stringBuilder.Append(INuHeroZhandouli);
				stringBuilder.Append(IHPArmyZhandouli);
				stringBuilder.Append(IWugongArmyZhandouli);
				stringBuilder.Append(IWufangArmyZhandouli);
				// The null guard lets this run before FillFieldIndex. At that point the static
				// arrays are null and the loop appends nothing. Afterwards each array adds one
				// position per star slot.
				for (int i = 0; i < (IHeroGudingHP != null ? IHeroGudingHP.Length : 0); i++)
				{
						stringBuilder.Append(IHeroGudingHP[i]);
				}
				for (int i = 0; i < (IHeroGudingWugong != null ? IHeroGudingWugong.Length : 0); i++)
				{
						stringBuilder.Append(IHeroGudingWugong[i]);
				}
				for (int i = 0; i < (IHeroGudingWufang != null ? IHeroGudingWufang.Length : 0); i++)
				{
						stringBuilder.Append(IHeroGudingWufang[i]);
				}
				for (int i = 0; i < (IHeroGudingNu != null ? IHeroGudingNu.Length : 0); i++)
				{
						stringBuilder.Append(IHeroGudingNu[i]);
				}
				// In this block the hero and army growth positions come before the Fagong and
				// Fafang index arrays. The instance block below groups all six arrays together
				// instead.
				stringBuilder.Append(IHeroGrowHP);
				stringBuilder.Append(IHeroGrowWugong);
				stringBuilder.Append(IHeroGrowWufang);
				stringBuilder.Append(IHeroGrowNu);
				stringBuilder.Append(IArmyGrowHP);
				stringBuilder.Append(IArmyGrowWugong);
				stringBuilder.Append(IArmyGrowWufang);
				stringBuilder.Append(IArmyGrowNu);
				// These two index arrays appear here, after the army growth positions, and not
				// next to the other four arrays. Moving them would change the resulting text.
				for (int i = 0; i < (IHeroGudingFagong != null ? IHeroGudingFagong.Length : 0); i++)
				{
						stringBuilder.Append(IHeroGudingFagong[i]);
				}
				for (int i = 0; i < (IHeroGudingFafang != null ? IHeroGudingFafang.Length : 0); i++)
				{
						stringBuilder.Append(IHeroGudingFafang[i]);
				}
				// These positions follow the order of the declarations from NJingshenBeishu on.
				stringBuilder.Append(INJingshenBeishu);
				stringBuilder.Append(IFagongHeroZhandouli);
				stringBuilder.Append(IFafangHeroZhandouli);
				stringBuilder.Append(IFagongArmyZhandouli);
				stringBuilder.Append(IFafangArmyZhandouli);
				stringBuilder.Append(IHeroGrowFagong);
				stringBuilder.Append(IHeroGrowFafang);
				stringBuilder.Append(IArmyGrowFagong);
				stringBuilder.Append(IArmyGrowFafang);
				stringBuilder.Append(IArmyMonsterGrowHP);
				stringBuilder.Append(IArmyMonsterGrowWugong);
				stringBuilder.Append(IArmyMonsterGrowWufang);
				stringBuilder.Append(IArmyMonsterGrowFagong);
				stringBuilder.Append(IArmyMonsterGrowFafang);
				stringBuilder.Append(IArmyMonsterGrowNu);
				stringBuilder.Append(IMonsterGrowHPHuifu);
				// The monster growth positions follow IMonsterGrowHPHuifu here, although their
				// fields are declared before it.
				stringBuilder.Append(IMonsterGrowHP);
				stringBuilder.Append(IMonsterGrowWugong);
				stringBuilder.Append(IMonsterGrowWufang);
				stringBuilder.Append(IMonsterGrowNu);
				stringBuilder.Append(IMonsterGrowFagong);
				stringBuilder.Append(IMonsterGrowFafang);
				stringBuilder.Append(IQianghuaWugong);
				stringBuilder.Append(IQianghuaWufang);
				stringBuilder.Append(IQianghuaFagong);
				stringBuilder.Append(IQianghuaFafang);
				stringBuilder.Append(IQianghuaHP);
				stringBuilder.Append(IQianghuaNu);
				stringBuilder.Append(IHPHuifuHeroZhandouli);
				stringBuilder.Append(INengliangHuifuHeroZhandouli);
				stringBuilder.Append(IChushiNengliangHeroZhandouli);
				stringBuilder.Append(IJianshaoNengliangHeroZhandouli);
				stringBuilder.Append(ISuijiMonsterModulus);
				stringBuilder.Append(ITipoHeroZhandouli);
				stringBuilder.Append(IWuliHeroZhandouli);
				stringBuilder.Append(IZhiliHeroZhandouli);
				stringBuilder.Append(ITongshuaiHeroZhandouli);
				// MaxXing is appended once between the static and instance blocks, and it always
				// adds "7".
				stringBuilder.Append(MaxXing);
				// This row's own values start here.
				stringBuilder.Append(ID);
				stringBuilder.Append(NTiliBeishu);
				stringBuilder.Append(Nnu);
				// Floats are appended through float formatting with the current culture, so the
				// same value can produce different text on machines with different culture
				// settings, for example "1.5" or "1,5".
				stringBuilder.Append(HPHeroZhandouli);
				stringBuilder.Append(WugongHeroZhandouli);
				stringBuilder.Append(WufangHeroZhandouli);
				stringBuilder.Append(NuHeroZhandouli);
				stringBuilder.Append(HPArmyZhandouli);
				stringBuilder.Append(WugongArmyZhandouli);
				stringBuilder.Append(WufangArmyZhandouli);
				// All six instance arrays are appended together. Each adds MaxXing values in star
				// order, from star 1 to star 7.
				for (int i = 0; i < (HeroGudingHP != null ? HeroGudingHP.Length : 0); i++)
				{
						stringBuilder.Append(HeroGudingHP[i]);
				}
				for (int i = 0; i < (HeroGudingWugong != null ? HeroGudingWugong.Length : 0); i++)
				{
						stringBuilder.Append(HeroGudingWugong[i]);
				}
				for (int i = 0; i < (HeroGudingWufang != null ? HeroGudingWufang.Length : 0); i++)
				{
						stringBuilder.Append(HeroGudingWufang[i]);
				}
				for (int i = 0; i < (HeroGudingNu != null ? HeroGudingNu.Length : 0); i++)
				{
						stringBuilder.Append(HeroGudingNu[i]);
				}
				for (int i = 0; i < (HeroGudingFagong != null ? HeroGudingFagong.Length : 0); i++)
				{
						stringBuilder.Append(HeroGudingFagong[i]);
				}
				for (int i = 0; i < (HeroGudingFafang != null ? HeroGudingFafang.Length : 0); i++)
				{
						stringBuilder.Append(HeroGudingFafang[i]);
				}
				// Only the hero growth amounts appear here. The army growth amounts come later,
				// after MonsterGrowHPHuifu.
				stringBuilder.Append(HeroGrowHP);
				stringBuilder.Append(HeroGrowWugong);
				stringBuilder.Append(HeroGrowWufang);
				stringBuilder.Append(HeroGrowNu);
				// NJingshenBeishu and the magic coefficients follow the hero growth amounts, as in
				// their declarations.
				stringBuilder.Append(NJingshenBeishu);
				stringBuilder.Append(FagongHeroZhandouli);
				stringBuilder.Append(FafangHeroZhandouli);
				stringBuilder.Append(FagongArmyZhandouli);
				stringBuilder.Append(FafangArmyZhandouli);
				stringBuilder.Append(HeroGrowFagong);
				stringBuilder.Append(HeroGrowFafang);
				stringBuilder.Append(ArmyGrowFagong);
				stringBuilder.Append(ArmyGrowFafang);
				// The ArmyMonsterGrow values come before MonsterGrowHPHuifu and the ArmyGrow
				// values in this block.
				stringBuilder.Append(ArmyMonsterGrowHP);
				stringBuilder.Append(ArmyMonsterGrowWugong);
				stringBuilder.Append(ArmyMonsterGrowWufang);
				stringBuilder.Append(ArmyMonsterGrowFagong);
				stringBuilder.Append(ArmyMonsterGrowFafang);
				stringBuilder.Append(ArmyMonsterGrowNu);
				stringBuilder.Append(MonsterGrowHPHuifu);
				// The army growth amounts are placed after MonsterGrowHPHuifu here, while in the
				// static block their positions directly follow IHeroGrowNu. The two halves
				// therefore do not line up field by field.
				stringBuilder.Append(ArmyGrowHP);
				stringBuilder.Append(ArmyGrowWugong);
				stringBuilder.Append(ArmyGrowWufang);
				stringBuilder.Append(ArmyGrowNu);
				// The monster growth values come after the army growth values and before the
				// enhancement amounts.
				stringBuilder.Append(MonsterGrowHP);
				stringBuilder.Append(MonsterGrowWugong);
				stringBuilder.Append(MonsterGrowWufang);
				stringBuilder.Append(MonsterGrowNu);
				stringBuilder.Append(MonsterGrowFagong);
				stringBuilder.Append(MonsterGrowFafang);
				// The enhancement amounts are ints and appear as whole numbers with no separator
				// between them.
				stringBuilder.Append(QianghuaWugong);
				stringBuilder.Append(QianghuaWufang);
				stringBuilder.Append(QianghuaFagong);
				stringBuilder.Append(QianghuaFafang);
				stringBuilder.Append(QianghuaHP);
				stringBuilder.Append(QianghuaNu);
				// The remaining float coefficients also use current-culture formatting.
				stringBuilder.Append(HPHuifuHeroZhandouli);
				stringBuilder.Append(NengliangHuifuHeroZhandouli);
				stringBuilder.Append(ChushiNengliangHeroZhandouli);
				stringBuilder.Append(JianshaoNengliangHeroZhandouli);
				stringBuilder.Append(SuijiMonsterModulus);
				stringBuilder.Append(TipoHeroZhandouli);
				stringBuilder.Append(WuliHeroZhandouli);
				stringBuilder.Append(ZhiliHeroZhandouli);
				stringBuilder.Append(TongshuaiHeroZhandouli);
				// Returns the builder itself instead of a string, so the caller can append more
				// text or call ToString when it needs one.
				return stringBuilder;
		}
}
