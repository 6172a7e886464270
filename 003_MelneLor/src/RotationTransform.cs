using UnityEngine;

/// <summary>
/// A rotation multiplied into the object's local rotation by its TransformMixer, found by tag. It counts while it
/// is enabled; a change of Value marks the mixer's sum dirty.
/// </summary>
[RequireComponent(typeof(TransformMixer))]
public class RotationTransform : MonoBehaviour
{
    public new string tag;

    Quaternion m_Value = Quaternion.identity;
    TransformMixer m_Mixer;

    public Quaternion Value
    {
        get { return m_Value; }
        set
        {
            m_Value = value;
            if (m_Mixer != null) m_Mixer._SetRotationChanged();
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
