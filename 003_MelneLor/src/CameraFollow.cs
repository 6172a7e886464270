using UnityEngine;

/// <summary>
/// The city map's camera rig: while IsFollow is set it keeps itself at the followed character's
/// position plus offset, each frame after the characters have moved. The minimap switches
/// following off while it is held and moves the rig itself.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public static CameraFollow Single = null;
    public Transform m_character;
    public Vector3 offset;
    public bool IsFollow = true;

    public Camera MainCamera { get { return GetMainCamera(); } }

    void Awake()
    {
        Single = this;
    }

    void OnDestroy()
    {
        if (Single == this)
            Single = null;
    }

    public Camera GetMainCamera()
    {
        return GetComponentInChildren<Camera>();
    }

    void LateUpdate()
    {
        if (IsFollow && m_character != null)
            transform.position = m_character.position + offset;
    }
}
