/*
 * Holds one skill attribute as an integer base value, a flat bonus and a percentage, each in a
 * ByteValue, and combines them in ToFloat. Each public setter first runs CheckValue, which
 * recomputes masked copies of the base value and throws if they differ from those stored by
 * set_v_to. The private set_*_to methods write a value and refresh its masked copies.
 */
using System;
using QKSDK;

/// <summary>
/// 技能属性 中的各种属性值
/// </summary>
public class Attr_Skill : I_AAttr
{
    private uint attr_head;
    private uint attr_tail;
    private uint attr_bfb_head;
    private uint attr_bfb_tail;
    private uint attr_v_head;
    private uint attr_v_tail;


    private Attr_Type attr_type;
    MelneLor.AI_FightUnit.ByteValue _v = new MelneLor.AI_FightUnit.ByteValue(0);
    MelneLor.AI_FightUnit.ByteValue _bfb = new MelneLor.AI_FightUnit.ByteValue(0d);
    MelneLor.AI_FightUnit.ByteValue _vv = new MelneLor.AI_FightUnit.ByteValue(0d);
    public Attr_Skill(Attr_Type t)
    {
        this.attr_type = t;
        // Private setters are needed here because the stored copies start at zero: with V at 0,
        // CheckValue expects a tail of 0x1A3 against a stored 0, so SetV would throw.
        set_v_to(0);//初始值
        set_attr_bfb_to(0.0f);
        set_attr_v_to(0.0f);
    }
    
    public int V
    {
        get { return _v.GetInt(0); }
        set { _v.SetInt(value); }
    }
    public float bfb
    {
        get { return _bfb.GetFloat(0f); }
        set { _bfb.SetFloat(value); }
    }
    public float vv
    {
        get { return _vv.GetFloat(0f); }
        set { _vv.SetFloat(value); }
    }
    /// <summary>
    /// 乘算
    /// </summary>
    public float PBFB { get { return bfb; } }
    /// <summary>
    /// 加算
    /// </summary>
    public float PVV { get { return vv; } }

    public Attr_Type attrType
    {
        get { return attr_type; }
    }
    /// <summary>
    /// 增加一个基础值
    /// </summary>
    /// <param name="add"></param>
    public void JV(int add)
    {
        SetV(V + add);
    }
    /// <summary>
    /// 设置一个基础值
    /// </summary>
    /// <param name="add"></param>
    public void SetV(int add)
    {
        CheckValue();
        set_v_to(add);
    }
    private void set_v_to(int add)
    {
        // Assigning V without going through set_v_to leaves attr_head and attr_tail stale, so the
        // next CheckValue throws.
        V = add;
        attr_head = (uint)(add & 0x7BF);
        attr_tail = (uint)(add ^ 0x1A3);
    }

    /// <summary>
    /// 增加一个百分比
    /// </summary>
    /// <param name="add"></param>
    public void JiaAddBFB(float add)
    {
        SetAddBFB(bfb + add);
    }
    public void JianAddBFB( float add )
    {
        SetAddBFB(bfb - add);
    }
    /// <summary>
    /// 设置一个百分比
    /// </summary>
    /// <param name="add"></param>
    public void SetAddBFB(float add)
    {
        CheckValue();
        set_attr_bfb_to(add);
    }
    private void set_attr_bfb_to(float add)
    {
        bfb = add;
        // The percentage is scaled by ten and truncated before masking, so 0.25 becomes 2.
        attr_bfb_head = (uint)(((int)(add * 10.0f)) ^ 0x3AF);
        attr_bfb_tail = (uint)(((int)(add * 10.0f)) & 0x2707);
    }

    /// <summary>
    /// +加算基础值
    /// </summary>
    /// <param name="add"></param>
    public void JiaAddV(float add)
    {
        SetAddV(vv + add);
    }
    public void JianAddV(float add)
    {
        SetAddV(vv - add);
    }
    public void SetAddV(float add)
    {
        CheckValue();
        set_attr_v_to(add);
    }
    private void set_attr_v_to(float add)
    {
        vv = add;
        attr_v_head = (uint)(((int)add) & 0x7DE);
        attr_v_tail = (uint)(((int)add) & 0x2FCA);
    }

    /// <summary>
    /// Only the base value is checked, using the same masks as set_v_to.
    /// </summary>
    public void CheckValue()
    {
        uint actual_head = (uint)(V & 0x7BF);
        uint actual_tail = (uint)(V ^ 0x1A3);
        if (actual_head != attr_head || actual_tail != attr_tail)
        {
            throw PrivaLix.Create<Exception>( new Exception("X WaiGua!!!") );
        }
    }
    public float ToFloat()
    {
        // The flat bonus is added before the percentage applies, and negative results clamp to 0.
        // For example, V 100, vv 20 and bfb 0.5 give 120 × 1.5 = 180.
        return Math.Max( (V + vv) * (1.0f + bfb) , 0.0f );
    }
    #region I_AAttr 成员

    public float AddV
    {
        get { return vv; }
    }

    public float AddBFB
    {
        get { return bfb; }
    }

    public float Value
    {
        get { return V; }
    }

    public float BaseV
    {
        get { return V; }
    }

    public float addV
    {
        get { return vv; }
    }

    public float addBFB
    {
        get { return bfb; }
    }
    #endregion


    /// <summary>
    /// The bfb parameter hides the property of the same name and scales only the flat bonus. The
    /// percentage is always applied unscaled, so AddV 10 with bfb 0.5 moves vv by 5.
    /// </summary>
    public void Merge(I_AAttr attr_other , bool _bool, float bfb = 1.0f )
    {
        if (_bool)
        {
            JiaAddBFB(attr_other.AddBFB);
            JiaAddV(attr_other.AddV  * bfb);
        }
        else {
            JianAddBFB(attr_other.AddBFB);
            JianAddV(attr_other.AddV * bfb);
        }

    }
}
