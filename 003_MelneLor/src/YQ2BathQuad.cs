/*
 * Registers this quad, with its size and UV values, with an owning YQ2BatchRender while enabled,
 * unregisters it when disabled, and reports whether its renderer is currently visible.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[AddComponentMenu("QK/YQ2/BathQuad")]
public class YQ2BathQuad : MonoBehaviour
{

    public float width;
    public float height;
    public float lt_u;
    public float lt_v;
    public float rb_u;
    public float rb_v;
    /// <summary>
    /// If this is left null, the quad is never registered with or removed from any batch.
    /// </summary>
    public YQ2BatchRender OwnerBatch = null;

    private Renderer m_Renderer = null;

    void OnEnable()
    {
        if(null != OwnerBatch)
        {
            OwnerBatch.RegShadow(this);
        }
    }

    // Use this for initialization
    void Start()
    {
        m_Renderer = this.GetComponent<Renderer>();
        if(null != OwnerBatch)
        {
            OwnerBatch.RegShadow(this);
        }
    }
    void OnDisable()
    {
        if(null != OwnerBatch)
        {
            OwnerBatch.UnRegShadow(this);
        }
    }
    public bool isVisible
    {
        // Returns false until Start has cached the renderer.
        get { return (m_Renderer == null) ? false : m_Renderer.isVisible; }
    }
}
