/// <summary>
/// The copy of the selected province: QKUIQuad hands it the quad (and its texture) that was
/// enabled last, and QKUIClickColor plays it when a province is selected, which runs that quad's
/// show action (full alpha, its alpha tween).
/// </summary>
public class QKUICopyQuad
{
    public static readonly QKUICopyQuad Single = new QKUICopyQuad();

    QKUIQuad m_quad;
    UITexture m_tex;

    public void Init(int id, QKUIQuad quad, UITexture tex)
    {
        m_quad = quad;
        m_tex = tex;
    }

    public void Play()
    {
        if (m_quad != null && m_tex != null && m_tex.enabled)
            m_quad.PlayAction();
    }
}
