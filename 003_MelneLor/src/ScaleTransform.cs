using UnityEngine;

/// <summary>
/// A scale multiplied into the object's local scale by its TransformMixer, found by tag. It counts while it
/// is enabled; a change of Value marks the mixer's sum dirty.
/// </summary>
[RequireComponent(typeof(TransformMixer))]
public class ScaleTransform : MonoBehaviour
{
    public new string tag;

    Vector3 m_Value = Vector3.one;
    TransformMixer m_Mixer;

    public Vector3 Value
    {
        get { return m_Value; }
        set
        {
            m_Value = value;
            if (m_Mixer != null) m_Mixer._SetScaleChanged();
        }
    }

    void OnEnable()
    {
        m_Mixer = GetComponent<TransformMixer>();
        if (m_Mixer != null) m_Mixer._RegTransform(this);
    }

    void OnDisable()
    {
        if (m_Mixer != null) m_Mixer._UnregTransform(this);
    }
}
