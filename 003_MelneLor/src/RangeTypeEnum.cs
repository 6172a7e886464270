/// <summary>
/// Range kinds with gaps in the numbers: 1 to 4, then Shape as 11 and UserSelGrid as 31.
/// </summary>
public enum RangeTypeEnum: int
{			
    Obj = 1,
    ObjFlyHit = 2,
    Grid = 3,
 GridFlyHit = 4,
    Shape = 11,
    UserSelGrid = 31	
}
