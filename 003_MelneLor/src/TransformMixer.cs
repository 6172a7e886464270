/*
 * Combines several position, rotation and scale components on one GameObject into its local
 * transform: positions are summed, rotations multiplied, and scales multiplied per axis.
 * Components join or leave through the _Reg and _Unreg methods, each of which marks its channel
 * dirty. ManualUpdate then recomputes only the dirty channels and writes the results to transform.
 * Awake first makes sure a component tagged "main" exists for each kind and applies the totals at
 * once. LateUpdate repeats ManualUpdate every frame, and ExecuteInEditMode lets this run in the
 * editor too.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class TransformMixer : MonoBehaviour
{
    #region Public

    /// <summary>
    /// These totals are the cached results of the last ManualUpdate and are stale while a change
    /// flag is set.
    /// </summary>
    public Vector3 TotalPositionTransform { get { return m_TotalPositionTransform; } }
    public Quaternion TotalRotationTransform { get { return m_TotalRotationTransform; } }
    public Vector3 TotalScaleTransform { get { return m_TotalScaleTransform; } }

    /// <summary>
    /// Searches the components on this GameObject, not the registered set, and returns the first
    /// whose tag matches, or null.
    /// </summary>
    public PositionTransform GetPositionTransform(string tag)
    {
        PositionTransform[] tfs = GetComponents<PositionTransform>();
        for (int i = 0, size = tfs.Length; i < size; i++)
        {
            if (tfs[i].tag == tag)
                return tfs[i];
        }
        return null;
    }

    public RotationTransform GetRotationTransform(string tag)
    {
        RotationTransform[] tfs = GetComponents<RotationTransform>();
        for (int i = 0, size = tfs.Length; i < size; i++)
        {
            if (tfs[i].tag == tag)
                return tfs[i];
        }
        return null;
    }

    public ScaleTransform GetScaleTransform(string tag)
    {
        ScaleTransform[] tfs = GetComponents<ScaleTransform>();
        for (int i = 0, size = tfs.Length; i < size; i++)
        {
            if (tfs[i].tag == tag)
                return tfs[i];
        }
        return null;
    }

    #endregion
    #region Internal

    /// <summary>
    /// The HashSet ignores a second Add of the same component, but the flag is still set, so
    /// registering twice only costs a recompute.
    /// </summary>
    internal void _RegTransform(PositionTransform t)
    {
        m_PositionTransforms.Add(t);
        m_PositionTransformChanged = true;
    }

    internal void _UnregTransform(PositionTransform t)
    {
        // Removing a component that is not in the set changes nothing but still forces a
        // recompute.
        m_PositionTransforms.Remove(t);
        m_PositionTransformChanged = true;
    }

    internal void _RegTransform(RotationTransform t)
    {
        m_RotationTransforms.Add(t);
        m_RotationTransformChanged = true;
    }

    internal void _UnregTransform(RotationTransform t)
    {
        m_RotationTransforms.Remove(t);
        m_RotationTransformChanged = true;
    }

    internal void _RegTransform(ScaleTransform t)
    {
        m_ScaleTransforms.Add(t);
        m_ScaleTransformChanged = true;
    }

    internal void _UnregTransform(ScaleTransform t)
    {
        m_ScaleTransforms.Remove(t);
        m_ScaleTransformChanged = true;
    }

    /// <summary>
    /// Marks a channel dirty without touching the sets, so the next ManualUpdate rebuilds it from
    /// the current Values.
    /// </summary>
    internal void _SetPositionChanged()
    {
        m_PositionTransformChanged = true;
    }

    internal void _SetRotationChanged()
    {
        m_RotationTransformChanged = true;
    }

    internal void _SetScaleChanged()
    {
        m_ScaleTransformChanged = true;
    }

    #endregion

    #region Main Transform

    public PositionTransform MainPositionTransform { get { return m_MainPositionTransform; } }
    public RotationTransform MainRotationTransform { get { return m_MainRotationTransform; } }
    public ScaleTransform MainScaleTransform { get { return m_MainScaleTransform; } }

    void AutoCreateMainPositionTransform()
    {
        // An existing "main" component on the object is reused before a new one is added. A newly
        // added one is registered at once, so it counts in the totals computed at the end of
        // Awake.
        if (m_MainPositionTransform == null)
        {
            m_MainPositionTransform = GetPositionTransform("main");
            if (m_MainPositionTransform == null)
            {
                m_MainPositionTransform = gameObject.AddComponent<PositionTransform>();
                m_MainPositionTransform.tag = "main";
                _RegTransform(m_MainPositionTransform);
            }
        }
        else
        {
            // Re-tagging keeps GetPositionTransform("main") able to find the cached main
            // component.
            if (m_MainPositionTransform.tag != "main")
                m_MainPositionTransform.tag = "main";
        }
    }

    void AutoCreateMainRotationTransform()
    {
        if (m_MainRotationTransform == null)
        {
            m_MainRotationTransform = GetRotationTransform("main");
            if (m_MainRotationTransform == null)
            {
                m_MainRotationTransform = gameObject.AddComponent<RotationTransform>();
                m_MainRotationTransform.tag = "main";
                _RegTransform(m_MainRotationTransform);
            }
        }
        else
        {
            if (m_MainRotationTransform.tag != "main")
                m_MainRotationTransform.tag = "main";
        }
    }

    void AutoCreateMainScaleTransform()
    {
        if (m_MainScaleTransform == null)
        {
            m_MainScaleTransform = GetScaleTransform("main");
            if (m_MainScaleTransform == null)
            {
                m_MainScaleTransform = gameObject.AddComponent<ScaleTransform>();
                m_MainScaleTransform.tag = "main";
                _RegTransform(m_MainScaleTransform);
            }
        }
        else
        {
            if (m_MainScaleTransform.tag != "main")
                m_MainScaleTransform.tag = "main";
        }
    }

    #endregion

    #region Mono
    void Awake()
    {
        AutoCreateMainPositionTransform();
        AutoCreateMainRotationTransform();
        AutoCreateMainScaleTransform();

        // All change flags start true, so this first call writes all three channels even when a
        // set is empty: position becomes zero, rotation identity and scale one.
        ManualUpdate();
    }

    public void ManualUpdate()
    {
        if (m_PositionTransformChanged)
        {
            m_PositionTransformChanged = false;
            m_TotalPositionTransform = Vector3.zero;

            // For example, Values (1,0,0) and (0,2,0) sum to a localPosition of (1,2,0).
            using (HashSet<PositionTransform>.Enumerator ator = m_PositionTransforms.GetEnumerator())
            {
                while (ator.MoveNext()) m_TotalPositionTransform += ator.Current.Value;
            }

            // This overwrites any other change to localPosition, but only on frames when the flag
            // was set.
            transform.localPosition = m_TotalPositionTransform;
        }

        if (m_RotationTransformChanged)
        {
            m_RotationTransformChanged = false;
            m_TotalRotationTransform = Quaternion.identity;

            // A quaternion product depends on its order, and the order here is the HashSet's
            // enumeration order. With one rotation component, the result is just its Value.
            using (HashSet<RotationTransform>.Enumerator ator = m_RotationTransforms.GetEnumerator())
            {
                while (ator.MoveNext()) m_TotalRotationTransform *= ator.Current.Value;
            }

            transform.localRotation = m_TotalRotationTransform;
        }

        if (m_ScaleTransformChanged)
        {
            m_ScaleTransformChanged = false;
            m_TotalScaleTransform = Vector3.one;

            // Vector3.Scale multiplies per axis in place, so (2,2,2) followed by (1,0.5,1) gives
            // (2,1,2).
            using (HashSet<ScaleTransform>.Enumerator ator = m_ScaleTransforms.GetEnumerator())
            {
                while (ator.MoveNext()) m_TotalScaleTransform.Scale(ator.Current.Value);
            }

            transform.localScale = m_TotalScaleTransform;
        }
    }

    void LateUpdate()
    {
        // Running in LateUpdate picks up changes that any Update made during the same frame.
        ManualUpdate();
    }

    #endregion

    Vector3 m_TotalPositionTransform;
    Quaternion m_TotalRotationTransform;
    Vector3 m_TotalScaleTransform;

    PositionTransform m_MainPositionTransform;
    RotationTransform m_MainRotationTransform;
    ScaleTransform m_MainScaleTransform;

    /// <summary>
    /// Each set holds every registered component once, and ManualUpdate folds all of them
    /// regardless of their tags.
    /// </summary>
    HashSet<PositionTransform> m_PositionTransforms = new HashSet<PositionTransform>();
    HashSet<RotationTransform> m_RotationTransforms = new HashSet<RotationTransform>();
    HashSet<ScaleTransform> m_ScaleTransforms = new HashSet<ScaleTransform>();

    bool m_PositionTransformChanged = true;
    bool m_RotationTransformChanged = true;
    bool m_ScaleTransformChanged = true;
}
