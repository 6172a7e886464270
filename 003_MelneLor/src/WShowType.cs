/// <summary>
/// Show states: hide 0, show 1 and preLoad 2.
/// </summary>
public enum WShowType : int
{			
    hide = 0,
    show,
    preLoad,
}
