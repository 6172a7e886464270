/// <summary>
/// Holds one row of a skill-effect table and turns its raw IDs and level inputs into values used
/// elsewhere. FillFieldIndex must run first: it looks up each column by name and stores the index
/// in static fields that every constructor call then reads, so rows built before it would read
/// whatever indices the statics held. The constructor copies the row's cells into fields, clamping
/// Zhuangtai and turning IsDiejia into a bool. BuildLinks then resolves stored IDs into objects
/// from the SData singletons, and PiaoXue and the trigger helpers read those objects, returning
/// false or 0 until it has run. The Get methods scale table values either by a level-growth factor
/// or by a linear per-level increment.
/// </summary>
public class SkillEffect
{
	/// <summary>
	/// Column indices for the table, shared by all instances; FillFieldIndex sets them once and the
	/// constructor reads them for each row.
	/// </summary>
	internal static short IEffectID;
	internal static short IHitNo;
	internal static short ISkillArriveID;
	internal static short IShengcunAudioFx;
	internal static short IBeijiAudioFx;
	internal static short IEffectYinchangAudioFx;
	internal static short IEndSkillTrigger;
	internal static short IIsDiejia;
	internal static short IDiejiaType;
	internal static short IDiejiaFloor;
	internal static short IIcon;
	internal static short IIsLvUp;
	internal static short IGrowWithLvID;
	internal static short IGrowWithLvPercentID;
	internal static short IEffectType;
	internal static short IHitPercent;
	internal static short ISkillHit;
	internal static short IHitType;
	internal static short ISkillRangeID;
	internal static short IShuxingType;
	internal static short IZhuangtai;
	internal static short I2ndZhuangtai;
	internal static short I3rdZhuangtai;
	internal static short IZhandouli;
	internal static short IZhandouliAdd;

	/// <summary>
	/// Raw IDs from the row; BuildLinks resolves each one only when it is greater than 0, so 0 or a
	/// negative value leaves the matching Obj field null.
	/// </summary>
	private readonly int ShengcunAudioFx;
	private readonly int BeijiAudioFx;
	private readonly int EffectYinchangAudioFx;
	private readonly int SkillArriveID;
	public SkillArriveInfo SkillArriveObj;
	private readonly int EndSkillTrigger;
	public readonly bool IsDiejia;
	public readonly short DiejiaFloor;
	public readonly short DiejiaType;
	public SkillTriggerInfo EndSkillTriggerObj;
	public AudioFxInfo ShengcunAudioFxObj;
	public AudioFxInfo BeijiAudioFxObj;
	public AudioFxInfo EffectYinchangAudioFxObj;
	public readonly short GrowWithLvID;
	public readonly short GrowWithLvPercentID;
	public readonly float Zhandouli;
	public readonly float ZhandouliAdd;
	public readonly int IsLvUp;
	public SkillEffectBOOLST Zhuangtai;
	public readonly int _2ndZhuangtai;
	public readonly float _3rdZhuangtai;
	public readonly string Icon;
	public float BuffHitPercentArmy;
	private int _EffectID;
	private float _ActiveTime;
	public readonly float HitPoint;
	public readonly float BuffHitPercent;
	public readonly float BUFFSkillHit;
	public readonly float BUFFHitGrowHero;
	public readonly float BUFFHitGrowSkillHit;
	public readonly float HitNo;
	public SkillRangeInfo SkillRange;

	private int SkillRangeID;//TXT中的ID
	private SkillEffectType _EffectType;
	private float _HitPercent;
	private int _SkillHit;
	private SkillHitType _HitType;
	private SkillDVType _ShuxingType;

	public SkillEffect(ITabReader reader, int row)
	{
		
		// Every read pairs a column index from the statics filled by FillFieldIndex with this row
		// number.
		this._EffectID = reader.GetI32(SkillEffect.IEffectID, row);
		this._SkillHit = reader.GetI16(SkillEffect.ISkillHit, row);
		this._HitType = (SkillHitType)reader.GetI16(SkillEffect.IHitType, row);
		this._EffectType = (SkillEffectType)reader.GetI16(SkillEffect.IEffectType, row);
		this.SkillRangeID = reader.GetI32(SkillEffect.ISkillRangeID, row);
		// Read into a temporary so it can be range-checked before the enum cast below.
		int num = (int)reader.GetI16(SkillEffect.IZhuangtai, row);
		this._2ndZhuangtai = reader.GetI32(SkillEffect.I2ndZhuangtai, row);
		this._3rdZhuangtai = reader.GetF(SkillEffect.I3rdZhuangtai, row);
		this.Icon = reader.GetS(SkillEffect.IIcon, row);
		// Only 1 through 75 are kept and anything else becomes 0; for example 76 or -3 both give
		// 0, while 12 stays 12.
		this.Zhuangtai = (SkillEffectBOOLST)((num <= 0 || num >= 76) ? 0 : ((SkillEffectBOOLST)num));
		this._ShuxingType = (SkillDVType)reader.GetI16(SkillEffect.IShuxingType, row);
		this._HitPercent = reader.GetF(SkillEffect.IHitPercent, row);
		this.HitNo = reader.GetF(SkillEffect.IHitNo, row);
		this.GrowWithLvID = reader.GetI16(SkillEffect.IGrowWithLvID, row);
		this.GrowWithLvPercentID = reader.GetI16(SkillEffect.IGrowWithLvPercentID, row);
		this.EndSkillTrigger = reader.GetI32(SkillEffect.IEndSkillTrigger, row);
		this.ShengcunAudioFx = reader.GetI32(SkillEffect.IShengcunAudioFx, row);
		this.BeijiAudioFx = reader.GetI32(SkillEffect.IBeijiAudioFx, row);
		this.EffectYinchangAudioFx = reader.GetI32(SkillEffect.IEffectYinchangAudioFx, row);
		this.SkillArriveID = reader.GetI32(SkillEffect.ISkillArriveID, row);
		// Only a cell equal to 1 sets the flag; 0, 2 or any other value gives false.
		this.IsDiejia = (reader.GetI16(SkillEffect.IIsDiejia, row) == 1);
		this.DiejiaType = reader.GetI16(SkillEffect.IDiejiaType, row);
		this.DiejiaFloor = reader.GetI16(SkillEffect.IDiejiaFloor, row);
		this.Zhandouli = reader.GetF(SkillEffect.IZhandouli, row);
		this.ZhandouliAdd = reader.GetF(SkillEffect.IZhandouliAdd, row);
		this.IsLvUp = (int)reader.GetI16(SkillEffect.IIsLvUp, row);
	}

	/// <summary>
	/// Must be called with the table's reader before any row is constructed, since it maps each
	/// column name to the index the constructor uses.
	/// </summary>
	internal static void FillFieldIndex(ITabReader reader)
	{
		SkillEffect.IEffectID = reader.ColumnName2Index("EffectID");
		SkillEffect.IEffectType = reader.ColumnName2Index("EffectType");
		SkillEffect.IHitPercent = reader.ColumnName2Index("HitPercent");
		SkillEffect.ISkillHit = reader.ColumnName2Index("SkillHit");
		SkillEffect.IHitType = reader.ColumnName2Index("HitType");
		SkillEffect.ISkillRangeID = reader.ColumnName2Index("SkillRangeID");
		SkillEffect.IShuxingType = reader.ColumnName2Index("ShuxingType");
		SkillEffect.IZhuangtai = reader.ColumnName2Index("Zhuangtai");
		SkillEffect.I2ndZhuangtai = reader.ColumnName2Index("2ndZhuangtai");
		SkillEffect.I3rdZhuangtai = reader.ColumnName2Index("3rdZhuangtai");
		SkillEffect.IHitNo = reader.ColumnName2Index("HitNo");
		SkillEffect.IGrowWithLvID = reader.ColumnName2Index("GrowWithLvID");
		SkillEffect.IGrowWithLvPercentID = reader.ColumnName2Index("GrowWithLvPercentID");
		SkillEffect.ISkillArriveID = reader.ColumnName2Index("SkillArriveID");
		SkillEffect.IShengcunAudioFx = reader.ColumnName2Index("ShengcunAudioFx");
		SkillEffect.IBeijiAudioFx = reader.ColumnName2Index("BeijiAudioFx");
		SkillEffect.IEffectYinchangAudioFx = reader.ColumnName2Index("EffectYinchangAudioFx");
		SkillEffect.IEndSkillTrigger = reader.ColumnName2Index("EndSkillTrigger");
		SkillEffect.IIsDiejia = reader.ColumnName2Index("IsDiejia");
		SkillEffect.IDiejiaType = reader.ColumnName2Index("DiejiaType");
		SkillEffect.IDiejiaFloor = reader.ColumnName2Index("DiejiaFloor");
		SkillEffect.IIcon = reader.ColumnName2Index("Icon");
		SkillEffect.IZhandouli = reader.ColumnName2Index("Zhandouli");
		SkillEffect.IZhandouliAdd = reader.ColumnName2Index("ZhandouliAdd");
		SkillEffect.IIsLvUp = reader.ColumnName2Index("IsLvUp");
	}

	/// <summary>
	/// True only when the effect type is EditAttr or ZhiliEditAttr and the hit type is Jia or
	/// JiaBfb; a Jian or JianBfb hit on the same effect type gives false.
	/// </summary>
	public bool IsZengyi
	{
		get
		{
			return (this._EffectType == SkillEffectType.EditAttr || this._EffectType == SkillEffectType.ZhiliEditAttr) && (this.HitType == SkillHitType.Jia || this.HitType == SkillHitType.JiaBfb);
		}
	}

	/// <summary>
	/// Run after the referenced SData tables are loaded. SkillRange is looked up for any ID,
	/// including 0, while the arrive, audio and end-trigger links are fetched only for positive IDs
	/// and otherwise remain null.
	/// </summary>
	public void BuildLinks()
	{
		this.SkillRange = MonoEX.Singleton<SData_SkillRange>.Single.Get(this.SkillRangeID);
		if (this.SkillArriveID > 0)
		{
			this.SkillArriveObj = MonoEX.Singleton<SData_SkillArrive>.Single.Get(this.SkillArriveID);
		}
		if (this.ShengcunAudioFx > 0)
		{
			this.ShengcunAudioFxObj = MonoEX.Singleton<SData_AudioFx>.Single.Get(this.ShengcunAudioFx);
		}
		if (this.BeijiAudioFx > 0)
		{
			this.BeijiAudioFxObj = MonoEX.Singleton<SData_AudioFx>.Single.Get(this.BeijiAudioFx);
		}
		if (this.EffectYinchangAudioFx > 0)
		{
			this.EffectYinchangAudioFxObj = MonoEX.Singleton<SData_AudioFx>.Single.Get(this.EffectYinchangAudioFx);
		}
		if (this.EndSkillTrigger > 0)
		{
			this.EndSkillTriggerObj = MonoEX.Singleton<SData_SkillTrigger>.Single.Get(this.EndSkillTrigger);
		}
	}

	/// <summary>
	/// False both when no arrive record was linked and when the linked record has Piaoxue unset.
	/// </summary>
	public bool PiaoXue
	{
		get
		{
			return this.SkillArriveObj != null && this.SkillArriveObj.Piaoxue;
		}
	}

    /// <summary>
    /// Maps the hit type to one of the four icons passed in; any hit type outside those four yields
    /// XGICO.NONE.
    /// </summary>
    XGICO SelectIcoByHitType(XGICO jia, XGICO jian, XGICO jiaBfb, XGICO jianBfb)
    {
       
        switch (HitType)
        {
            case SkillHitType.Jia:
                return jia;
            case SkillHitType.JiaBfb:
                return jiaBfb; 
            case SkillHitType.Jian:
                return jian;
            case SkillHitType.JianBfb:
                return jianBfb;
        }

        return XGICO.NONE;
    }

    public int EffectID
    {
        get
        {
            return this._EffectID;
        }
    }

    public float ActiveTime
    {
        get
        {
            return this._ActiveTime;
        }
    }

    public SkillEffectType EffectType
    {
        get
        {
            return this._EffectType;
        }
    }

    public SkillHitType HitType
    {
        get
        {
            return this._HitType;
        }
    }

    /// <summary>
    /// Scales the base percent by the growth factor stored under GrowWithLvPercentID for the given
    /// level; for example, a base of 0.5 and a factor of 1.2 give 0.6.
    /// </summary>
    public float GetHitPercent(int sklv)
	{
		return this._HitPercent * (float)MonoEX.Singleton<SData_GrowWithLv>.Single.Get(this.GrowWithLvPercentID, sklv);
	}

	/// <summary>
	/// Uses GrowWithLvID, the same growth entry as GetEditAttrV, so both scale together with level;
	/// for example, a base of 100 and a factor of 1.5 give 150.
	/// </summary>
	public float GetSkillHit(int sklv)
	{
		return (float)this._SkillHit * (float)MonoEX.Singleton<SData_GrowWithLv>.Single.Get(this.GrowWithLvID, sklv);
	}

	/// <summary>
	/// Scales HitNo rather than SkillHit, using the same growth entry as GetSkillHit.
	/// </summary>
	public float GetEditAttrV(int sklv)
	{
		return this.HitNo * (float)MonoEX.Singleton<SData_GrowWithLv>.Single.Get(this.GrowWithLvID, sklv);
	}

	/// <summary>
	/// Level 1 adds nothing, and each level above it adds BUFFHitGrowHero once; for example, base
	/// 0.2, growth 0.05 and level 3 give 0.2 + 0.05 * 2 = 0.3. When isUpSk is false the level is
	/// ignored.
	/// </summary>
	public float GetBuffHitPercent(bool isUpSk, int skilllv)
	{
		return isUpSk ? (this.BuffHitPercent + this.BUFFHitGrowHero * (float)(skilllv - 1)) : this.BuffHitPercent;
	}

	/// <summary>
	/// Follows the same linear rule as GetBuffHitPercent, with BUFFHitGrowSkillHit as the per-level
	/// step.
	/// </summary>
	public float GetBUFFSkillHit(bool isUpSk, int skilllv)
	{
		return isUpSk ? (this.BUFFSkillHit + this.BUFFHitGrowSkillHit * (float)(skilllv - 1)) : this.BUFFSkillHit;
	}

	/// <summary>
	/// Returns 0 when no end trigger was linked, either because its ID was not positive or because
	/// BuildLinks has not run; otherwise it passes the level, narrowed to short, to the trigger.
	/// </summary>
	public float Float3rdTriggerEnd_Lv(int skillLevel)
	{
		if (this.EndSkillTriggerObj == null)
		{
			return 0f;
		}
		return this.EndSkillTriggerObj.Float3rdTriggerEnd_Lv((short)skillLevel);
	}

	/// <summary>
	/// Uses the same null fallback of 0 as Float3rdTriggerEnd_Lv.
	/// </summary>
	public int TriggerEndLv()
	{
		if (this.EndSkillTriggerObj == null)
		{
			return 0;
		}
		return this.EndSkillTriggerObj.TriggerEndLv;
	}

    public SkillDVType ShuxingType
    {
        get
        {
            return this._ShuxingType;
        }
    }

    /// <summary>
    /// Concatenates field values, the static column indices and nested records, with no separators
    /// between them. A missing SkillRange or EndSkillTriggerObj adds nothing, while linked ones
    /// contribute their own conStr output; SkillArriveObj is appended through
    /// StringBuilder.Append(object).
    /// </summary>
    public System.Text.StringBuilder conStr() { var sb = new System.Text.StringBuilder();sb.Append(ShuxingType);sb.Append(_EffectID);sb.Append(_ActiveTime);sb.Append(HitPoint);sb.Append(BuffHitPercent);sb.Append(BUFFSkillHit);sb.Append(BUFFHitGrowHero);sb.Append(BUFFHitGrowSkillHit);sb.Append(HitNo);if (SkillRange != null){sb.Append(SkillRange.conStr());}else{sb.Append(string.Empty);}sb.Append(SkillRangeID);sb.Append(_EffectType);sb.Append(_HitPercent);sb.Append(_SkillHit);sb.Append(_HitType);sb.Append(_ShuxingType);sb.Append(IEffectID);sb.Append(IHitNo);sb.Append(ISkillArriveID);sb.Append(IShengcunAudioFx);sb.Append(IBeijiAudioFx);sb.Append(IEffectYinchangAudioFx);sb.Append(IEndSkillTrigger);sb.Append(IIsDiejia);sb.Append(IDiejiaType);sb.Append(IDiejiaFloor);sb.Append(IIcon);sb.Append(IIsLvUp);sb.Append(IGrowWithLvID);sb.Append(IGrowWithLvPercentID);sb.Append(IEffectType);sb.Append(IHitPercent);sb.Append(ISkillHit);sb.Append(IHitType);sb.Append(ISkillRangeID);sb.Append(IShuxingType);sb.Append(IZhuangtai);sb.Append(I2ndZhuangtai);sb.Append(I3rdZhuangtai);sb.Append(IZhandouli);sb.Append(IZhandouliAdd);sb.Append(ShengcunAudioFx);sb.Append(BeijiAudioFx);sb.Append(EffectYinchangAudioFx);sb.Append(SkillArriveID);sb.Append(SkillArriveObj);sb.Append(PiaoXue);sb.Append(EndSkillTrigger);sb.Append(IsDiejia);sb.Append(DiejiaType);sb.Append(DiejiaFloor);if (EndSkillTriggerObj != null){sb.Append(EndSkillTriggerObj.conStr());}else{sb.Append(string.Empty);}sb.Append(GrowWithLvID);sb.Append(GrowWithLvPercentID);sb.Append(Zhandouli);sb.Append(ZhandouliAdd);sb.Append(IsLvUp);sb.Append(Zhuangtai);sb.Append(_2ndZhuangtai);sb.Append(_3rdZhuangtai);sb.Append(Icon);sb.Append(BuffHitPercentArmy);sb.Append(EffectID);sb.Append(ActiveTime);sb.Append(EffectType);sb.Append(HitType);sb.Append(ShuxingType);sb.Append(_EffectID);sb.Append(_ActiveTime);sb.Append(HitPoint);sb.Append(BuffHitPercent);sb.Append(BUFFSkillHit);sb.Append(BUFFHitGrowHero);sb.Append(BUFFHitGrowSkillHit);sb.Append(HitNo);if (SkillRange != null){sb.Append(SkillRange.conStr());}else{sb.Append(string.Empty);}sb.Append(SkillRangeID);sb.Append(_EffectType);sb.Append(_HitPercent);sb.Append(_SkillHit);sb.Append(_HitType);sb.Append(_ShuxingType);return sb;}
}
