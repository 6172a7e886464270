using UnityEngine;

/// <summary>
/// Sits on the camera rig ("CityMapManager" in the scene): while IsFollow is on, the rig is moved
/// onto the followed character (m_character) after each frame's moves. The minimap switches it off
/// while the player drags the view. MainCamera is the camera under the rig.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public static CameraFollow Single = null;

    public Transform m_character;
    public bool IsFollow = true;

    private Camera m_mainCamera;
    public Camera MainCamera
    {
        get
        {
            if (m_mainCamera == null)
            {
                m_mainCamera = GetComponentInChildren<Camera>();
            }
            return m_mainCamera;
        }
    }

    void Awake()
    {
        Single = this;
    }

    public Camera GetMainCamera()
    {
        return MainCamera;
    }

    void LateUpdate()
    {
        if (IsFollow && m_character != null)
        {
            transform.position = m_character.position;
        }
    }
}
