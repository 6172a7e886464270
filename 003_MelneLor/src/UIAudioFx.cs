/*
 * Keeps an empty child GameObject under this object while the component is enabled. When ReStart
 * is called, it plays the audio effect with id AudioFxID on that child.
 */
using UnityEngine;

[AddComponentMenu("QK/YQ2/UI/UIAudioFx")]
public class UIAudioFx : MonoBehaviour
{
    public int AudioFxID = 0;
    private GameObject m_FXObj = null;

    void OnEnable() 
    {
        if (m_FXObj == null)
        {
            m_FXObj = MemoryManage.Create<GameObject>(new GameObject());
            m_FXObj.transform.parent = transform;
            m_FXObj.transform.localScale = Vector3.one;
            m_FXObj.transform.localPosition = Vector3.zero;
            // Scale and position are set locally, but rotation is set in world space.
            m_FXObj.transform.rotation = Quaternion.identity;
        }
    }

    void OnDisable()
    {
        if (m_FXObj != null)
        {
            Destroy(m_FXObj);
            m_FXObj = null;
        }
    }

    public void ReStart()
    {
        // The child exists only between OnEnable and OnDisable, so calling ReStart while disabled
        // just logs in red.
        if(m_FXObj!=null)
        {
            YQ2AudioFx audioFx = YQ2AudioFx.Go(m_FXObj, AudioFxID);
            audioFx.ReStart();
        }
        else
        {
            Debug.Log("<color=#ff0000> m_FXObj is null when gameObject"+gameObject.name+"</color>");
        }
    }
}
