/*
 * Holds one player's data and scene object. It caches NavMeshAgent and NavManager lookups lazily,
 * forwards a visibility flag to the NavManager, masks nav areas and tears the object down.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.AI;

public class ClsPlayer {
    public string name;
    public int level;
    public int vipLvl;
    public int UID;
    public int campID;

    public float speed;

    public GameObject gObj;

    public Renderer[] renderers;

    public List<ClsState> states = new List<ClsState>();

    private bool m_isVisible = true;

    public bool IsVisible {
        get { return m_isVisible; }
        // Only a real change is passed on to the NavManager, but the flag is stored either way,
        // even with no NavManager.
        set
        {
            if (m_isVisible != value)
            {
                if (PNavManager != null)
                {
                    this.PNavManager.SetVisible(value);
                }

            }
            m_isVisible = value;
        }
    }

    public bool IsHoldFlag() {
        if (PlayersManager.Single != null)
        {
            return PlayersManager.Single.FlagOwnerUID == UID;
        }
        return false;
    }

    private NavMeshAgent m_nav;
    public NavMeshAgent NavCpt {
        get {
            // Looked up once and cached; while gObj is null the result is null and the lookup is
            // retried on the next read.
            if (m_nav == null) {
                m_nav = gObj == null ? null : gObj.GetComponent<NavMeshAgent>();
            }
            return m_nav;
        }
    }

    private NavManager m_PNavManager;
    public NavManager PNavManager {
        get {
            if (m_PNavManager == null) {
                m_PNavManager = gObj == null ? null : gObj.GetComponent<NavManager>();
            }
            return m_PNavManager;
        }
    }

	public void SetNavAreaMask(string name, bool isTrue)
	{
		if (NavCpt != null)
		{
			if (isTrue)
			{
				// The area's index becomes a bit, so area 3 sets bit 8.
				NavCpt.areaMask |= 1 << NavMesh.GetAreaFromName(name);
			}
			else
			{
                int areaMask = UnityEngine.AI.NavMesh.GetAreaFromName(name);
				// XOR only runs when the bit is set, so it always clears it: mask 15 with area 3
				// becomes 7.
				if ((NavCpt.areaMask & 1 << areaMask) != 0)
				{
					NavCpt.areaMask ^= 1 << UnityEngine.AI.NavMesh.GetAreaFromName(name);
                }                            
            }
		}
	}

    public void Dispose() {
        this.states.Clear();
        if (this.gObj != null) {
            UnityEngine.Object.Destroy(this.gObj);
            this.gObj = null;    
        }         
    }
}
