/*
 * Component for a box object: stores an ID, fort type and range (15 by default), switches its
 * layer by name, and replays the particle systems under a child named box_refresh.
 */
using UnityEngine;
public class GuildBox : MonoBehaviour {
    private int m_ID = -1;
    private GameObject m_BoxRefreshObj = null;
    public bool isUpdate = false;
    private float m_Range = 15;
    private GWFortType m_fortType = GWFortType.Box;
    public GWFortType FortType
    {
        get { return m_fortType; }
        set { m_fortType = value; }
    }
    public int ID
    {
        get { return m_ID; }
        set { m_ID = value; }
    }
    public GameObject BoxRefreshObj
    {
        get 
        {
            // Cached once found; while the child is missing the search repeats on each access.
            if ( m_BoxRefreshObj == null )
            {
                Transform effectTransform = this.gameObject.FindChild("box_refresh");
                m_BoxRefreshObj = effectTransform == null ? null : effectTransform.gameObject;
            }
            return m_BoxRefreshObj; 
        }
        set { m_BoxRefreshObj = value; }
    }
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void SetLayer(string layer)
    {
        // The name must be a layer defined in the project's settings.
        this.gameObject.layer = LayerMask.NameToLayer(layer);
    }

    public float Range
    {
        get { return m_Range; }
        set { m_Range = value; }
    }

    public void RefreshActive()
    {
        if ( BoxRefreshObj != null )
        {
            // The default search leaves out components on inactive objects, and activation happens
            // only after the Play calls.
            ParticleSystem[] particles = BoxRefreshObj.GetComponentsInChildren<ParticleSystem>();
            if ( particles != null )
            {
                for (int i = 0; i < particles.Length; i++)
                {
                    particles[i].Play();
                }
            }
            BoxRefreshObj.SetActive(true);
        }
    }
}
