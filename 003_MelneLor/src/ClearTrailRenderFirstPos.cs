/*
 * Clears the TrailRenderer on the same GameObject whenever it holds exactly one point, both at
 * Start and on each re-enable.
 */
using UnityEngine;

public class ClearTrailRenderFirstPos : MonoBehaviour
{
	public TrailRenderer m_Trail = null;

	// Use this for initialization
	void Start ()
    {
        m_Trail = gameObject.GetComponent<TrailRenderer>();
	
        if(m_Trail != null && m_Trail.positionCount == 1)
        {
            m_Trail.Clear();
        }
	}

    void OnEnable()
    {
        if(m_Trail == null)
        {
            m_Trail = gameObject.GetComponent<TrailRenderer>();
        }
        if (m_Trail != null && m_Trail.positionCount == 1)
        {
            m_Trail.Clear();
        }
    }

    void Update ()
    {
	}
}
