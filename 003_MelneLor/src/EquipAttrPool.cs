/// <summary>
/// One weighted entry of an equipment row's attribute or skill pools: the pool id and its weight.
/// A value type, so mEquipDataInfo can refill one and add copies of it.
/// </summary>
public struct EquipAttrPool
{
    public int PoolID;
    public int Rate;
}
