/// <summary>
/// A monster's passive buff: its BuffData row (the buff's effect values; null for an unknown id).
/// </summary>
public partial class SData_MonsterData : MonoEX.Singleton<SData_MonsterData>
{
    int[] GetBuff(int id)
    {
        return SData_BuffData.Single.Get(id);
    }
}
