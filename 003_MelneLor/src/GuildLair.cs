/*
 * Raises enter, exit and stay game events when the local player's object touches this trigger,
 * tagged with the owning fort's camp and ID. The fort is looked up among parent components and
 * cached. Each callback raises its event only after checking the collider, the local player match
 * and that a fort exists.
 */
using UnityEngine;
using System;

public class GuildLair : MonoBehaviour {

    GuildFort fort = null;
    public GuildFort ParentFort
    {
        get
        {
            // While the cache is null, every read searches the parents again, so a lair with no
            // GuildFort above it searches on each access.
            if(null == fort)
            {
                fort = this.gameObject.GetComponentInParent<GuildFort>();
            }
            return fort;
        }
        set
        {
            fort = value;
        }
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerEnter(Collider other)
    {
        if(other != null && other.gameObject == PlayersManager.Single.MyPlayerObj && ParentFort != null)
        {
            GameEvent.TriggerEvent(GameEventType.GET_EnterGuildLair, ParentFort.CampID,ParentFort.ID);
        }       
    }

    void OnTriggerExit(Collider other)
    {
        if (other != null && other.gameObject == PlayersManager.Single.MyPlayerObj && ParentFort != null)
        {
            GameEvent.TriggerEvent(GameEventType.GET_ExitGuildLair, ParentFort.CampID, ParentFort.ID);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other != null && other.gameObject == PlayersManager.Single.MyPlayerObj && ParentFort != null)
        {
            GameEvent.TriggerEvent(GameEventType.GET_StayGuildLair, ParentFort.CampID, ParentFort.ID);
        }
    }
}
