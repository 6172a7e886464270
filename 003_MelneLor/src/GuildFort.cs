/*
 * A Unity component for one guild-war stronghold in the scene. Init copies its data from a
 * GWStrongHoldDataInfo, and assigning CampID runs ChangeCamp, which for Fort-type data switches
 * the red, blue or gray child effect and replays the refresh particles. Child objects such as the
 * wall, the effect nodes and the player slot are looked up by name the first time their property
 * is read, then cached. Trigger and collision callbacks raise GameEvent notifications with the
 * camp and fort ID, but only for the local player's object. Lair-type forts also collect numbered
 * player slots and can show a wall per camp.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildFort : MonoBehaviour {
	private FortState m_fState;
	public int m_ID = -1;
	public int m_campID = -1;
	private float m_viewDis;
	private string m_Name = string.Empty;
	private GWFortType m_fortType;

	public GWStrongHoldDataInfo m_info;

	public UnityEngine.AI.NavMeshObstacle m_navMeshObs;
	public UnityEngine.GameObject m_PlayerSlot;

	/// <summary>
	/// Each lazy property caches only a found object. While the child is missing, the getter
	/// returns null and repeats the name lookup on every read.
	/// </summary>
	public GameObject WallObj
	{
		get { 
			if (m_WallObj == null) {
				m_WallObj = GetGameObjectByName ("wall");
			}
			return m_WallObj;
		}
		set { m_WallObj = value; }
	}
	public GameObject RedFxObj
	{
		get { 
			if (m_RedFxObj == null) {
				m_RedFxObj = GetGameObjectByName ("red");
			}
			return m_RedFxObj; 
		}
		set { m_RedFxObj = value; }
	}
	public GameObject BlueFxObj
	{
		get {
			if (m_BlueFxObj == null) {
				m_BlueFxObj = GetGameObjectByName ("blue");
			}
			return m_BlueFxObj; 
		}
		set { m_BlueFxObj = value; }
	}
	public GameObject GrayFxObj
	{
		get { 
			if (m_GrayFxObj == null) {
				m_GrayFxObj = GetGameObjectByName ("gray");
			}
			return m_GrayFxObj; 
		}
		set { m_GrayFxObj = value; }
	}
	public GameObject RefreshFxObj
	{
		get { 
			if (m_RefreshFxObj == null) {
				m_RefreshFxObj = GetGameObjectByName ("refresh");
			}
			return m_RefreshFxObj; 
		}
		set { m_RefreshFxObj = value; }
	}
	public GameObject DeliveryRefreshObj
	{
		get { 
			if (m_DeliveryRefreshObj == null) {
				m_DeliveryRefreshObj = GetGameObjectByName ("delivery_refresh");
			}
			return m_DeliveryRefreshObj; 
		}
		set { m_DeliveryRefreshObj = value; }
	}
	public GameObject FlagRefreshObj
	{
		get { 
			if (m_FlagRefreshObj == null) {
				m_FlagRefreshObj = GetGameObjectByName ("flag_refresh");
			}
			return m_FlagRefreshObj; 
		}
		set { m_FlagRefreshObj = value; }
	}

	GameObject m_WallObj;
	GameObject m_RedFxObj;
	GameObject m_BlueFxObj;
	GameObject m_GrayFxObj;
	GameObject m_RefreshFxObj;
	GameObject m_DeliveryRefreshObj;
	GameObject m_FlagRefreshObj;
	List<GameObject> slots = new List<GameObject>();
	void Start() {
		// Puts this object and all its children on the GWItem layer. For Lair data, Init switches
		// them to Default.
		gameObject.layer = LayerMask.NameToLayer ("GWItem");
		NGUITools.SetChildLayer(gameObject.transform, gameObject.layer);
		// The wall is looked up directly and hidden here. SetWall is what shows it afterwards.
		Transform wallObj = transform.Find("wall");
		if(wallObj != null) {
			WallObj = wallObj.gameObject;
			WallObj.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// CampID goes through its setter, so ChangeCamp runs here and may switch the colour effects
	/// once m_info is assigned.
	/// </summary>
	public void Init(GWStrongHoldDataInfo info) {
		m_ID = info.ID;
		m_Name = info.Name;
		m_info = info;
		CampID = (int)info.OccupyDefualt;
		// ChangeCamp reads m_info.FortType rather than this property, so setting FortType after
		// CampID does not change which effects were chosen.
		this.FortType = info.FortType;
		if (this.FortType == GWFortType.Lair) {
			gameObject.layer = LayerMask.NameToLayer ("Default");
			NGUITools.SetChildLayer(gameObject.transform, gameObject.layer);
			// This may be null if no child carries a NavMeshObstacle.
			m_navMeshObs = gameObject.GetComponentInChildren<UnityEngine.AI.NavMeshObstacle>();
			slots.Clear();
			// Slot children must be named by their 1-based index. With three children, the names
			// must be "1", "2" and "3", and slots[0] holds child "1".
			if(PlayerSlot != null)
				for(int i = 0; i<PlayerSlot.transform.childCount; i++) {
					slots.Add(PlayerSlot.transform.Find((i + 1).ToString()).gameObject);
				}
		}
	}
	
	public void SetLayer(string name)
	{
		
		gameObject.layer = LayerMask.NameToLayer (name);
		NGUITools.SetChildLayer(gameObject.transform, gameObject.layer);
	}
	
	public void ChangeCamp(EOccupyState state) {
		// The CampID setter has already stored this value, but ChangeCamp can also be called on
		// its own. For example, Blue turns blue on, turns red and gray off, and replays refresh. A
		// state outside Blue, Red and Other leaves every effect as it was.
		m_campID = (int)state;
		if (m_info != null && m_info.FortType == GWFortType.Fort)
		{
			switch (state)
			{
			case EOccupyState.Blue:
				ShowFortFxState(FortFxState.blue);
				ShowFortFxState(FortFxState.refresh);
				break;
			case EOccupyState.Red:
				ShowFortFxState(FortFxState.red);
				ShowFortFxState(FortFxState.refresh);
				break;
			case EOccupyState.Other:
				ShowFortFxState(FortFxState.gray); 
				ShowFortFxState(FortFxState.refresh);
				break;
			default:
				break;
			}
		}
	}

	public GameObject PlayerSlot
	{
		get { 
			if (m_PlayerSlot == null) {
				m_PlayerSlot = GetGameObjectByName ("player_slot");
			}
			return m_PlayerSlot; 
		}
		set { m_PlayerSlot = value; }
	}

	public void SetWall(int cID, bool isShow)
	{
		// Acts only on Lair data whose current camp equals cID. Other camps' calls leave the wall
		// unchanged.
		if (m_info != null && m_info.FortType == GWFortType.Lair && WallObj != null && CampID == cID)
		{
			WallObj.SetActive(isShow);
		}
	}

	#region 碰撞区域

	/// <summary>
	/// Unity calls the Stay callbacks on every physics step while contact lasts. So the Stay events
	/// fire repeatedly, not once.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other != null) {
			if (other.gameObject == PlayersManager.Single.MyPlayerObj)
			{
				GameEvent.TriggerEvent(GameEventType.GET_EnterGuildFort, CampID, m_ID);
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other != null) {
			if (other.gameObject == PlayersManager.Single.MyPlayerObj)
			{
				GameEvent.TriggerEvent(GameEventType.GET_ExitGuildFort, CampID, m_ID);
			}
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (other != null) {
			if (other.gameObject == PlayersManager.Single.MyPlayerObj)
			{
				GameEvent.TriggerEvent(GameEventType.GET_StayGuildFort, CampID, m_ID);
			}
		}
	}

	/// <summary>
	/// These mirror the trigger callbacks for solid collisions and raise their own event types.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		if (other != null) {
			if (other.gameObject == PlayersManager.Single.MyPlayerObj)
			{
				GameEvent.TriggerEvent(GameEventType.GET_EnterCollGFort, CampID, m_ID);
			}
		}
	}

	void OnCollisionExit(Collision other)
	{
		if (other != null) {
			if (other.gameObject == PlayersManager.Single.MyPlayerObj)
			{
				GameEvent.TriggerEvent(GameEventType.GET_ExitCollGFort, CampID, m_ID);
			}
		}
	}

	void OnCollisionStay(Collision other)
	{
		if (other != null) {
			if (other.gameObject == PlayersManager.Single.MyPlayerObj)
			{
				GameEvent.TriggerEvent(GameEventType.GET_StayCollGFort, CampID, m_ID);

			}
		}
	}
	#endregion

	/// <summary>
	/// slots is filled only by Init for Lair data. For other fort types this returns null for any
	/// index.
	/// </summary>
	public GameObject GetObjByID(int index) {
		if(index >= 0 && index < slots.Count) {
			return slots[index];
		}
		return null;
	}

	public int ID {
		get { return m_ID; }
		set { m_ID = value; }
	}
	public FortState FState {
		get { return m_fState; }
		set { m_fState = value; }
	}
	public int CampID {
		get { return m_campID; }
		// The setter calls ChangeCamp even when the value is unchanged, so each assignment on a
		// Fort replays the refresh effect. The int is cast straight to EOccupyState.
		set { 
			m_campID = value;
			ChangeCamp((EOccupyState)value);
		}
	}

	public float ViewDis {
		get { return m_viewDis; }
		set { m_viewDis = value; }
	}

	public string Name {
		get { 
			return m_Name;
		}
		set { 
			m_Name = value;
		}
	}

	public GWFortType FortType {
		get { 
			return m_fortType;
		}
		set { 
			m_fortType = value;
		}
	}

	public void FlagRefresh() {
		if (m_info != null && m_info.FortType == GWFortType.Flag)
		{

		}
	}

	public GameObject GetGameObjectByName(string n)
	{
		// Returns null when FindChild finds no child named n. The callers rely on this to skip
		// missing effects.
		Transform trans = this.gameObject.FindChild(n);
		return trans == null ? null : trans.gameObject;
	}

	public void ShowFortFxState(FortFxState state)
	{
		// The three colour states are mutually exclusive, since each turns the other two off. The
		// refresh state touches no colour.
		switch (state)
		{
		case FortFxState.red:
			RedActive(true);
			BlueActive(false);
			GrayActive(false);
			break;
		case FortFxState.blue:
			RedActive(false);
			BlueActive(true);
			GrayActive(false);
			break;
		case FortFxState.gray:
			RedActive(false);
			BlueActive(false);
			GrayActive(true);
			break;
		case FortFxState.refresh:
			RefreshActive();
			break;
		default:
			break;
		}
	}

	public void RedActive(bool isA)
	{
		if (RedFxObj != null)
		{
			RedFxObj.SetActive(isA);
		}
	}

	public void BlueActive(bool isA)
	{
		if (BlueFxObj != null)
		{
			BlueFxObj.SetActive(isA);
		}
	}

	public void GrayActive(bool isA)
	{
		if (GrayFxObj != null)
		{
			GrayFxObj.SetActive(isA);
		}
	}

	public void RefreshActive()
	{
		// Particle systems are restarted before activation, and the object is never deactivated
		// here. Later calls replay the effect on an object that is already active.
		if (RefreshFxObj != null)
		{
			ParticleSystem[] ps = RefreshFxObj.GetComponentsInChildren<ParticleSystem>();
			if(ps != null)
			{
				for(int i = 0; i < ps.Length; i++)
				{
					ps[i].Play();
				}
			}
			RefreshFxObj.SetActive(true);
		}
	}

	public void DeliveryRefreshActive(bool isA)
	{
		if (DeliveryRefreshObj != null)
		{
			// With isA false, nothing is played and the object is only hidden.
			ParticleSystem[] ps = DeliveryRefreshObj.GetComponentsInChildren<ParticleSystem>();
			if(isA && ps != null)
			{
				for(int i = 0; i < ps.Length; i++)
				{
					ps[i].Play();
				}
			}
			DeliveryRefreshObj.SetActive(isA);
		}
	}

	public void FlagRefreshActive()
	{
		if (FlagRefreshObj != null)
		{
			ParticleSystem[] ps = FlagRefreshObj.GetComponentsInChildren<ParticleSystem>();
			if(ps != null)
			{
				for(int i = 0; i < ps.Length; i++)
				{
					ps[i].Play();
				}
			}
			FlagRefreshObj.SetActive(true);
		}
	}

	/// <summary>
	/// Returns true as soon as any listed player of the camp campID has its object strictly closer
	/// than StrongholdRange. Without PlayersManager or m_info it returns false.
	/// </summary>
	public bool FindCampPlayer(int campID){
		if (PlayersManager.Single != null && m_info != null) {
			for (int i = 0; i < PlayersManager.Single.playersList.Count; i++) {
				// Vector3.Distance measures in 3D, so height differences count. With
				// StrongholdRange 10, a player 9.9 units away counts and one exactly 10 away does
				// not.
				if(PlayersManager.Single.playersList[i] != null && PlayersManager.Single.playersList[i].campID == campID && PlayersManager.Single.playersList[i].gObj != null && Vector3.Distance(this.gameObject.transform.position, PlayersManager.Single.playersList[i].gObj.transform.position) < m_info.StrongholdRange){
					return true;
				}
			}
		}
		return false;
	}

}
