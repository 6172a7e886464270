/// <summary>
/// The province map's events: a tap on a province (QKUIClickColor) is posted to whoever listens.
/// </summary>
public static class QuadEvent
{
    public static event System.Action<QKUIQuad> OnQuadClick;

    public static void PostQuadClick(QKUIQuad quad)
    {
        if (OnQuadClick != null)
            OnQuadClick(quad);
    }
}
