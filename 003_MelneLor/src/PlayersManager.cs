/*
 * Keeps the scene's player avatars and their NavManager components in sync with server and Lua
 * requests. It also turns the local player's clicks into movement or targeting, and hides players
 * that are out of sight. CreatePlayer queues a load request, and Update starts at most five load
 * coroutines per frame. Each finished load reaches CreateCallBack, which registers the player in
 * playersDict, playersList and navMgrDict, then notifies Lua. Server moves queue in moveList and
 * CoMove drains them once per frame. Every two seconds CheckViewPlayer marks players visible or
 * not, using distance and fort vision. ExitGuildWarFun clears all of this state.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;
using LuaInterface;

public class PlayersManager : MonoBehaviour
{
	private SharpEventMutiCallback EnterGuildFortCBK;
	private SharpEventMutiCallback ExitGuildWarCBK;
	public GameObject cubeObj;
	/// <summary>
	/// Backs MyDirRot. It is found lazily among the local player's children on the first read after
	/// MyPlayer and its object exist.
	/// </summary>
	private AutoRot m_at;
	public AutoRot MyDirRot
	{
		get
		{
			if (m_at == null && 
				MyPlayer != null && 
				MyPlayer.gObj != null)
				m_at = MyPlayer.gObj.GetComponentInChildren<AutoRot>();
			return m_at;
		}
		set
		{
			m_at = value;
		}
	}
	public ClsPlayer MyPlayer;
	private GameObject m_MyPlayerObj;
	public GameObject MyPlayerObj
	{
		get
		{
			if (m_MyPlayerObj == null && MyPlayer != null)
				m_MyPlayerObj = MyPlayer.gObj;
			return m_MyPlayerObj;
		}
		set
		{
			m_MyPlayerObj = value;
		}
	}

	/// <summary>
	/// Largest distance, in world units, at which a selected fort or box counts as within reach in
	/// SelectGWItemChange.
	/// </summary>
	public int DeviationRange = 20;
	public int MyUID = -1;
	public int FlagOwnerUID = 9999;
	/// <summary>
	/// 玩家可见距离
	/// </summary>
	public int ViewDis = 200;
	/// <summary>
	/// When raised, the next Update clears it and sets StartMove on the local player's NavManager,
	/// so MyPlayer must be set before it is raised.
	/// </summary>
	public bool isTarget = false;
	public float checkViewPTime = 2f;
	public float curViewPTime = 0f;

	/// <summary>
	/// playersDict and playersList hold the same created players. CreateCallBack, DestroyPlayer and
	/// ExitGuildWarFun change both together.
	/// </summary>
	public Dictionary<int, ClsPlayer> playersDict = new Dictionary<int, ClsPlayer>();
	public List<ClsPlayer> playersList = new List<ClsPlayer>();
	/// <summary>
	/// Cache of each player's NavManager, keyed by UID. CreateCallBack fills it and DestroyPlayer
	/// removes the entry.
	/// </summary>
	public Dictionary<int, NavManager> navMgrDict = new Dictionary<int, NavManager>();
	/// <summary>
	/// Load requests not yet started. Update moves entries from here into doCoroutineList as it
	/// starts their coroutines.
	/// </summary>
	List<ClsGPModel> waitCreateList = new List<ClsGPModel>();
	/// <summary>
	/// Loads in progress, each with its start time. An entry leaves when CreateCallBack finishes
	/// it, when Update's five-second timeout stops it, or when the player is destroyed.
	/// </summary>
	List<ClsCoroutine> doCoroutineList = new List<ClsCoroutine>();
	List<ClsMoveInfo> moveList = new List<ClsMoveInfo>();
	private float checkTime = 0f;
	/// <summary>
	/// Per-frame budget of coroutine starts, reset to 5 whenever requests are waiting.
	/// </summary>
	byte cNum = 5;

	/// <summary>
	/// 所有要挡住视野系统的障碍物，按要塞序号对应
	/// </summary>
	public List<GameObject> fogList = new List<GameObject>();

	private static PlayersManager m_inst = null;
	private GameObject m_selGWItem;
	/// <summary>
	/// 当前被点中的GWItem对象
	/// </summary>
	public GameObject SelGWItem
	{
		get { return m_selGWItem; }
		set { m_selGWItem = value; }
	}
	/// <summary>
	/// Assigned in Start, so it is null until this component's Start has run.
	/// </summary>
	public static PlayersManager Single
	{
		get { return m_inst; }
	}

	// Use this for initialization
	void Start()
	{
		// The callbacks are kept in fields so OnDestroy can unregister the same instances.
		EnterGuildFortCBK = MemoryManage.Create<SharpEventMutiCallback>(new SharpEventMutiCallback(EnterGuildFortFun));
		ExitGuildWarCBK = MemoryManage.Create<SharpEventMutiCallback>(new SharpEventMutiCallback(ExitGuildWarFun));

		GameEvent.RegGameEvent(GameEventType.GET_EnterGuildFort, EnterGuildFortCBK);
		GameEvent.RegGameEvent(GameEventType.GET_ExitGuildWar, ExitGuildWarCBK);

		m_inst = this;

		// CoMove runs for the life of the component and applies queued server moves.
		StartCoroutine(CoMove());
	}

	// Update is called once per frame
	void Update()
	{
		// With checkViewPTime at 2, visibility is recomputed about once every two seconds rather
		// than every frame.
		curViewPTime += Time.deltaTime;
		if (curViewPTime > checkViewPTime)
		{
			CheckViewPlayer();
			curViewPTime = 0f;
		}
		checkTime += Time.deltaTime;
		// Every five seconds, loads that have run longer than five seconds of unscaled time are
		// stopped and dropped. Their UID then no longer blocks a new CreatePlayer request.
		if (checkTime > 5)
		{
			for (int i = 0; i >= 0 && i < doCoroutineList.Count; i++)
			{
				if (Time.unscaledTime - doCoroutineList[i].beginTime > 5)
				{
					if (doCoroutineList[i].co != null)
						StopCoroutine(doCoroutineList[i].co);
					doCoroutineList.RemoveAt(i);
					// Stepping back after RemoveAt keeps the next entry from being skipped.
					i--;
				}
			}
			checkTime = 0f;
		}
		if (waitCreateList.Count > 0)
		{
			cNum = 5;
			for (int i = 0; i < waitCreateList.Count && cNum > 0; i++)
			{
				// The coroutine handle and start time are recorded so the timeout above and
				// DestroyPlayer can stop the load.
				Coroutine co = StartCoroutine(CoCreatePlayer(waitCreateList[i]));
				ClsCoroutine clsCo = new ClsCoroutine(waitCreateList[i].uid, co, Time.unscaledTime);
				doCoroutineList.Add(clsCo);
				waitCreateList.RemoveAt(i);
				cNum--;
			}
		}
		if (isTarget)
		{
			isTarget = false;

			NavManager nmg = GetNavMgrByUID(MyPlayer.UID);
			if (nmg != null)
			{
				nmg.StartMove = true;
			}
		}
		// A left click counts only when the pointer is not over UI.
		if (!QY2LessonManager.Single.IsOverUI(null, true) && Input.GetMouseButtonDown(0))
		{
			Vector3 clickPos = Input.mousePosition;
			GetMovePoint(clickPos);
		}
	}

	#region 创建

	/// <summary>
	/// 创建玩家.
	/// </summary>
	/// <param name="uid">玩家UID .</param>
	/// <param name="dispID">模型资源ID</param>
	/// <param name="parent">父对象</param>
	/// <param name="pos">位置</param>
	/// <param name="luaObj">Lua对象</param>
	/// <param name="luaFun">Lua函数</param>
	public void CreatePlayer(int uid, int dispID, GameObject parent, Vector3 pos, object luaObj, LuaFunction luaFun)
	{
		// For a player that already exists, Lua is called at once with the existing object and
		// false, meaning nothing new was built. Lua is called only when the object is still alive.
		if (playersDict.ContainsKey(uid))
		{
			ClsPlayer pl = playersDict[uid];
			if (pl != null && pl.gObj != null && luaFun != null)
			{
				luaFun.BeginPCall();
				luaFun.Push(luaObj);
				luaFun.Push(uid);
				luaFun.Push(pl.gObj);
				luaFun.Push(false);
				luaFun.PCall();
				luaFun.EndPCall();
			}
			return;
		}
		// A UID already waiting in the queue or loading is ignored. This keeps repeated requests from queuing
		// two loads of the same player.
		if (waitCreateList.Find(p => p.uid == uid) != null || doCoroutineList.Find(c => c.uid == uid) != null)
		{
			return;
		}
		// With no parent given, the avatar is created under this manager's own GameObject.
		if (parent == null)
			parent = gameObject;
		DisplayInfo dInfo = SData_PlayerDisplay.Single.Get(dispID);
		// An unknown dispID falls back to the display entry with ID 1007.
		if (dInfo == null)
			dInfo = SData_PlayerDisplay.Single.Get(1007);
		ClsGPModel mdl = new ClsGPModel(uid, dInfo, parent, pos, luaObj, luaFun, CreateCallBack);
		waitCreateList.Add(mdl);
	}

	/// <summary>
	/// Advances the packet-loading enumerator one step per frame, then instantiates the prefab from
	/// ModelInfo.dependPackets[1]. That index needs at least two dependent packets. CreateCallBack
	/// runs before the Lua function, so the player is already registered when Lua receives the
	/// object with true.
	/// </summary>
	IEnumerator CoCreatePlayer(ClsGPModel model)
	{
		GameObject parent = model.m_parent;
		//根据gpck中的packet名加载出对应资源预设
		var it = model.LoadPackets();
		while (it.MoveNext()) { yield return null; }
		GameObject map_Obj = GameObjectExtension.InstantiateFromPacket(model.ModelInfo.dependPackets[1], model.ModelInfo.DisplayName + ".prefab", parent);
		// A null instance throws, which ends the coroutine. Its doCoroutineList entry then stays
		// until the five-second timeout in Update removes it.
		if (map_Obj == null)
			throw new Exception(string.Format("实例化关卡模型错误， packet:{0} wndName:{1}", model.ModelInfo.dependPackets[1], model.ModelInfo.DisplayName));
		map_Obj.transform.parent = parent.transform;
		map_Obj.transform.localScale = new Vector3(model.ModelInfo.MoXingScale, model.ModelInfo.MoXingScale, model.ModelInfo.MoXingScale); ;
		map_Obj.transform.localEulerAngles = Vector3.zero;
		map_Obj.transform.position = model.pos;
		map_Obj.name = model.ModelInfo.DisplayName;
		model.m_obj = map_Obj;

		if (model.callBack != null)
		{
			model.callBack(new object[] { model, map_Obj });
		}

		if (model.luaFun != null)
		{
			model.luaFun.BeginPCall();
			model.luaFun.Push(model.luaObj);
			model.luaFun.Push(model.uid);
			model.luaFun.Push(map_Obj);
			model.luaFun.Push(true);
			model.luaFun.PCall();
			model.luaFun.EndPCall();
		}
	}

	/// <summary>
	/// objs[0] is the ClsGPModel and objs[1] is the instantiated object, in the order
	/// CoCreatePlayer passes them.
	/// </summary>
	void CreateCallBack(object[] objs)
	{
		ClsGPModel cpMdl = (ClsGPModel)objs[0];
		if (cpMdl == null) return;
		GameObject pl_Obj = (GameObject)objs[1];
		ClsPlayer pl = new ClsPlayer
		{
			UID = cpMdl.uid,
			gObj = pl_Obj,
			campID = (int)ClassCfg.GetCamp(cpMdl.uid)
		};
		// The Actor layer is what the click raycast in GetMovePoint(Vector3) tests against.
		pl.gObj.layer = LayerMask.NameToLayer("Actor");
		NavManager mg = pl.gObj.GetComponent<NavManager>();
		if (mg == null)
		{
			mg = pl.gObj.AddComponent<NavManager>();
		}
		mg.uid = cpMdl.uid;
		if (navMgrDict.ContainsKey(cpMdl.uid))
		{
			navMgrDict[cpMdl.uid] = mg;
		}
		else
		{
			navMgrDict.Add(cpMdl.uid, mg);
		}
		// The direction arrow is hidden on every avatar and turned back on below only for the
		// local player.
		AutoRot at = pl.gObj.GetComponentInChildren<AutoRot>();
		if (at != null)
			at.gameObject.SetActive(false);
		// The first created avatar whose UID equals MyUID becomes MyPlayer, and the camera follows
		// it. Its NavManager gets IsSynServer set to false.
		if (MyPlayer == null && cpMdl.uid == MyUID)
		{
			MyPlayer = (pl);
			MyPlayerObj = pl.gObj;
			CameraFollow.Single.m_character = (pl.gObj.transform);
			mg.IsSynServer = false;
			if (at != null)
				at.gameObject.SetActive(true);
		}
		// Dictionary.Add throws on a UID that is already present. CreatePlayer returns early for
		// known UIDs to keep this from happening.
		playersDict.Add(cpMdl.uid, pl);
		playersList.Add(pl);
		// Dropping the load entry here keeps Update's timeout from later stopping a load that
		// already finished.
		for (int i = 0; i < doCoroutineList.Count; i++)
		{
			if (doCoroutineList[i].uid == cpMdl.uid)
			{
				doCoroutineList.RemoveAt(i);
				break;
			}
		}
		// The event fires only after the player is in both collections, so listeners can look it
		// up.
		GameEvent.TriggerEvent(GameEventType.GET_CreatePlayer, cpMdl.uid, pl);
	}
	#endregion
	/// <summary>
	/// 通过UID找到玩家
	/// </summary>
	/// <param name="uid"></param>
	/// <returns></returns>
	public ClsPlayer GetPlayer(int uid)
	{
		// Searches playersList in order and returns the first UID match, or null.
		for (int i = 0; i < playersList.Count; i++)
		{
			if (playersList[i].UID == uid)
			{
				return playersList[i];
			}
		}
		return null;
	}
	/// <summary>
	/// 复活并改变位置
	/// </summary>
	/// <param name="uid">Uid.</param>
	/// <param name="pos">Position.</param>
	/// <param name="yaw">Yaw.</param>
	/// <param name="speed">Speed.</param>
	public void RevivePos(int uid, Vector3 pos, float yaw, float speed)
	{
		ClsPlayer pl = GetPlayer(uid);
		if (pl != null && pl.gObj != null)
		{
			pl.gObj.transform.position = pos;
			pl.gObj.transform.eulerAngles = new Vector3(0, yaw, 0);
			NavManager nav = GetNavMgrByUID(uid);
			if (nav != null)
				nav.SetSpeed(speed);
		}
	}
	/// <summary>
	/// 获取间距
	/// </summary>
	/// <returns>间距，-1表示无此玩家</returns>
	/// <param name="uid">玩家</param>
	/// <param name="otherUid">其他玩家</param>
	public float Distance(int uid, int otherUid)
	{
		// Both objects are collected in one pass. If uid equals otherUid, the else-if never fills
		// otherObj and the result is -1.
		GameObject obj = null;
		GameObject otherObj = null;
		for (int i = 0; i < playersList.Count; i++)
		{
			if (playersList[i].UID == uid)
			{
				obj = playersList[i].gObj;
			}
			else if (playersList[i].UID == otherUid)
			{
				otherObj = playersList[i].gObj;
			}
		}
		if (obj != null && otherObj != null)
		{
			return Vector3.Distance(obj.transform.position, otherObj.transform.position);
		}
		return -1f;
	}
	/// <summary>
	/// 设置玩家的攻击目标
	/// </summary>
	/// <param name="targetObj">目标对象</param>
	public void SetMyPlayerTarget(GameObject targetObj)
	{
		if (MyPlayer != null && MyPlayer.gObj != null)
		{
			NavManager nav = GetNavMgrByUID(MyPlayer.UID);
			if (nav != null)
			{
				if (targetObj != null)
				{
					nav.TargetTran = targetObj.transform;
					// The event carries the NavManager's UID when a target is set. When the target
					// is cleared it carries a one-element array holding null, so listeners get a
					// single null argument.
					GameEvent.TriggerEvent(GameEventType.GET_ChangeTarget, nav.uid);
				}
				else
				{
					nav.TargetTran = null;
					GameEvent.TriggerEvent(GameEventType.GET_ChangeTarget, new object[] { null });
				}
			}
		}
	}

	/// <summary>
	/// Returns the cached NavManager from navMgrDict. On a miss, it looks the component up on the
	/// player's object in playersDict and stores it in the cache.
	/// </summary>
	public NavManager GetNavMgrByUID(int uid)
	{
		if (navMgrDict.ContainsKey(uid))
		{
			return navMgrDict[uid];
		}
		else
		{
			if (playersDict.ContainsKey(uid))
			{
				ClsPlayer p = playersDict[uid];
				if (p != null && p.gObj != null)
				{
					NavManager nav = p.gObj.GetComponent<NavManager>();
					navMgrDict.Add(uid, nav);
				}
			}
		}
		return null;
	}
	/// <summary>
	/// 把方向箭头指向目标
	/// </summary>
	/// <param name="uid">Uid.</param>
	public void SetMyRotOwner(int uid)
	{
		if (uid == MyUID)
		{
			GameObject obj = null;
			if (GuildWarSceneMgr.Single != null)
			{
				obj = GuildWarSceneMgr.Single.GetObjDelivery(GuildWarSceneMgr.Single.MyCampID);
			}
			if (MyDirRot != null)
			{
				MyDirRot.TargetObj = obj;
			}
		}
		else
		{
			GameObject obj = null;
			if (GuildWarSceneMgr.Single != null)
			{
				obj = GuildWarSceneMgr.Single.GetCurFlagOwner(uid);
			}
			if (MyDirRot != null)
			{
				MyDirRot.TargetObj = obj;
			}
		}
	}

	#region NavManager操作

	/// <summary>
	/// 设置是否播放死亡动作
	/// </summary>
	/// <param name="uid"></param>
	/// <param name="isDie"></param>
	public void SetDie(int uid, bool isDie)
	{
		NavManager nav = GetNavMgrByUID(uid);
		if (nav != null)
		{
			nav.SetDie(isDie);
		}
	}
	/// <summary>
	/// 设置是否战斗
	/// </summary>
	/// <param name="uid"></param>
	/// <param name="isFight"></param>
	public void SetFight(int uid, bool isFight)
	{
		NavManager nav = GetNavMgrByUID(uid);
		if (nav != null)
		{
			nav.IsFight = isFight;
		}
	}
	/// <summary>
	/// 复活
	/// </summary>
	/// <param name="uid"></param>
	/// <param name="pos"></param>
	public void SetRevivePos(int uid, Vector3 pos)
	{
		NavManager nav = GetNavMgrByUID(uid);
		if (nav != null)
		{
			nav.gameObject.transform.position = pos;
		}
	}
	/// <summary>
	/// 播放指定的粒子效果
	/// </summary>
	/// <param name="uid"></param>
	/// <param name="id"></param>
	public void AddParticle(int uid, int id)
	{
		NavManager nav = GetNavMgrByUID(uid);
		if (nav != null)
		{
			nav.AddParticle(id);
		}
	}
	/// <summary>
	/// 删除指定特效
	/// </summary>
	/// <param name="uid"></param>
	/// <param name="id"></param>
	public void DelParticle(int uid, int id)
	{
		NavManager nav = GetNavMgrByUID(uid);
		if (nav != null)
		{
			nav.DelParticle(id);
		}
	}
	/// <summary>
	/// 指定添加特效是否显示
	/// </summary>
	/// <param name="uid"></param>
	/// <param name="id"></param>
	/// <param name="isShow"></param>
	public void ShowParticle(int uid, int id, bool isShow)
	{
		NavManager nav = GetNavMgrByUID(uid);
		if (nav != null)
		{
			nav.ShowParticle(id, isShow);
		}
	}
	/// <summary>
	/// 设置速度
	/// </summary>
	/// <param name="uid">Uid.</param>
	/// <param name="speed">Speed.</param>
	public void SetSpeed(int uid, float speed)
	{
		NavManager nav = GetNavMgrByUID(uid);
		if (nav != null)
		{
			nav.SetSpeed(speed);
		}
	}

	#endregion

	#region 自身的销毁、移动
	/// <summary>
	/// 销毁玩家
	/// </summary>
	/// <param name="uid"></param>
	public void DestroyPlayer(int uid)
	{
		// The event fires before anything is removed, so listeners can still reach the player. The
		// player's object, queued request, running load and NavManager cache entry are all cleared
		// afterwards.
		GameEvent.TriggerEvent(GameEventType.GET_DestroyPlayer, uid);
		if (playersDict.ContainsKey(uid))
		{
			ClsPlayer cp = playersDict[uid];
			if (cp != null && cp.gObj != null)
			{
				Destroy(cp.gObj);
				cp.gObj = null;
			}
			playersDict.Remove(uid);
			playersList.Remove(cp);
		}
		for (int i = 0; i < waitCreateList.Count; i++)
		{
			if (waitCreateList[i].uid == uid)
			{
				waitCreateList.RemoveAt(i);
				break;
			}
		}
		for (int i = 0; i < doCoroutineList.Count; i++)
		{
			if (doCoroutineList[i].uid == uid)
			{
				if (doCoroutineList[i].co != null)
					StopCoroutine(doCoroutineList[i].co);
				doCoroutineList.RemoveAt(i);
				break;
			}
		}
		if (navMgrDict.ContainsKey(uid))
		{
			navMgrDict.Remove(uid);
		}
	}
	/// <summary>
	/// 服务器对象同步接口
	/// </summary>
	/// <param name="move">移动数据</param>
	public void ReceiveMoveInfo(ClsMoveInfo move)
	{
		// Moves are only queued here and are applied by CoMove on a later frame.
		moveList.Add(move);
	}
	IEnumerator CoMove()
	{
		while (true)
		{
			// i is incremented and decremented in the same step, so it stays 0. Each pass applies
			// the head move to every matching player, then removes it, so the queue drains in
			// arrival order within one frame.
			for (int i = 0; i < moveList.Count; i++, i--)
			{
				for (int j = 0; j < playersList.Count; j++)
				{
					if (playersList[j] != null && playersList[j].UID == moveList[i].uid)
					{
						NavManager nav = GetNavMgrByUID(playersList[j].UID);
						if (nav != null)
							nav.OtherMove(playersList[j].UID, moveList[i]);
					}
				}
				moveList.RemoveAt(i);
			}
			yield return null;
		}
	}
	/// <summary>
	/// 获得移动地点
	/// </summary>
	/// <param name="other"></param>
	void GetMovePoint(GameObject other)
	{
		Vector3 target = Vector3.zero;
		RaycastHit hit;
		Camera mCamera = CameraFollow.Single.MainCamera;
		if (mCamera == null)
			return;
		Ray ray = mCamera.ScreenPointToRay(Input.mousePosition);

		Vector3 otherPos = Vector3.zero;

		if (other != null)
		{
			otherPos = other.transform.position;
			otherPos.y = 10000;
			RaycastHit otherTarget;
			if (Physics.Raycast(otherPos, Vector3.down, out otherTarget, 100000, 1 << LayerMask.NameToLayer("SceneGK")))
			{
				otherPos.y = otherTarget.point.y;
			}
		}

		if (Physics.Raycast(ray, out hit))
		{
			target = other == null ? hit.point : otherPos;
		}
	}
	/// <summary>
	/// 获得移动点
	/// </summary>
	/// <param name="clickPos"></param>
	void GetMovePoint(Vector3 clickPos)
	{
		if (MyPlayer == null)
			return;
		Vector3 target = Vector3.zero;
		RaycastHit hit;
		Camera mCamera = CameraFollow.Single.MainCamera;
		if (mCamera == null)
			return;
		Ray ray = mCamera.ScreenPointToRay(clickPos);

		Vector3 otherPos = Vector3.zero;
		// Shift binds tighter than bitwise or, so the mask holds both the Actor and GWItem layer
		// bits.
		RaycastHit[] hts = Physics.RaycastAll(ray, 100000, 1 << LayerMask.NameToLayer("Actor") | 1 << LayerMask.NameToLayer("GWItem"));
		GameObject tempObj = null;
		for (int i = 0; i < hts.Length; i++)
		{
			if ((hts[i].collider).gameObject != null && (hts[i].collider).gameObject.layer == LayerMask.NameToLayer("GWItem"))
			{
				tempObj = (hts[i].collider).gameObject;
				SelectGWItemChange(tempObj);
				break;
			}

			CLog.LogDebugFormat("hit {0} {1}", i, (hts[i].collider).gameObject.name);
		}
		if (tempObj != null)
		{
			MyPlayerMove(tempObj, Vector3.zero);
		}
		else
		{
			// Without an item, the first enemy actor hit is set as the target. If no enemy was
			// found, the player walks to the first actor hit.
			for (int i = 0; i < hts.Length; i++)
			{
				if (hts[i].collider != null && (hts[i].collider).gameObject != null)
				{
					tempObj = ObjIsEnemy((hts[i].collider).gameObject);
					if (tempObj != null)
					{
						MyPlayerMove(tempObj, Vector3.zero);
						break;
					}
				}
			}
			if (tempObj == null && hts.Length > 0)
			{
				MyPlayerMove(null, (hts[0].collider).transform.position);
			}
		}

		RaycastHit otherTarget;
		if (hts.Length == 0 && Physics.Raycast(ray, out otherTarget, 100000, 1 << LayerMask.NameToLayer("SceneGK")))
		{
			target = otherTarget.point;
			if (GuildWarSceneMgr.Single != null && GuildWarSceneMgr.Single.CheckPointCanMove(MyPlayer, target) && MyPlayer != null)
			{
				MyPlayerMove(null, target);
			}
		}
	}
	/// <summary>
	/// 判断对方对象是否是敌方
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	public GameObject ObjIsEnemy(GameObject obj)
	{
		if (obj == null || MyPlayer == null)
			return null;
		NavManager nav = obj.GetComponent<NavManager>();
		if (nav != null && playersDict.ContainsKey(nav.uid) && playersDict[nav.uid].campID != MyPlayer.campID)
		{
			return obj;
		}
		return null;
	}

	/// <summary>
	/// Resolves the clicked item to a fort on the object itself, then to a fort on its parent, then
	/// to a box. The event's last argument is true when the item is within DeviationRange of the
	/// local player. For example, an item 15 units away gives true and one 25 units away gives
	/// false. MyPlayer and the item's parent must exist.
	/// </summary>
	public void SelectGWItemChange(GameObject obj)
	{
		SelGWItem = obj;
		if (SelGWItem != null)
		{
			GuildFort fort = SelGWItem.GetComponent<GuildFort>();
			GuildFort parentFort = SelGWItem.transform.parent.GetComponent<GuildFort>();
			if (fort != null)
			{
				if (fort.m_info != null && MyPlayer.gObj != null && Vector3.Distance(SelGWItem.transform.position, MyPlayer.gObj.transform.position) <= DeviationRange)
				{
					GameEvent.TriggerEvent(GameEventType.GET_SelectGWItem, SelGWItem, fort.ID, fort.FortType, fort.CampID, true);
				}
				else
				{
					GameEvent.TriggerEvent(GameEventType.GET_SelectGWItem, SelGWItem, fort.ID, fort.FortType, fort.CampID, false);
				}
			}
			else if (parentFort != null)
			{
				if (parentFort.m_info != null && MyPlayer.gObj != null && Vector3.Distance(SelGWItem.transform.position, MyPlayer.gObj.transform.position) <= DeviationRange)
				{
					GameEvent.TriggerEvent(GameEventType.GET_SelectGWItem, SelGWItem.transform.parent.gameObject, parentFort.ID, parentFort.FortType, parentFort.CampID, true);
				}
				else
				{
					GameEvent.TriggerEvent(GameEventType.GET_SelectGWItem, SelGWItem.transform.parent.gameObject, parentFort.ID, parentFort.FortType, parentFort.CampID, false);
				}
			}
			else
			{
				GuildBox box = SelGWItem.GetComponent<GuildBox>();
				if (box != null)
				{
					if (MyPlayer.gObj != null && Vector3.Distance(SelGWItem.transform.position, MyPlayer.gObj.transform.position) <= DeviationRange)
					{
						GameEvent.TriggerEvent(GameEventType.GET_SelectGWItem, SelGWItem, box.ID, box.FortType, null, true);
					}
					else
					{
						GameEvent.TriggerEvent(GameEventType.GET_SelectGWItem, SelGWItem, box.ID, box.FortType, null, false);
					}
				}
			}
		}
		else
		{
			// Clearing the selection sends the event with every payload argument null.
			GameEvent.TriggerEvent(GameEventType.GET_SelectGWItem, SelGWItem, null, null, null, null);
		}

	}
	/// <summary>
	/// 玩家发起移动
	/// </summary>
	/// <param name="obj">目标</param>
	/// <param name="pos">移动点</param>
	public void MyPlayerMove(GameObject obj, Vector3 pos)
	{
		if (MyPlayer == null)
			return;
		if (obj == null)
		{
			NavManager nav = GetNavMgrByUID(MyPlayer.UID);
			if (nav != null)
				nav.Move(MyPlayer.UID, pos);
		}
		else
		{
			NavManager nav = GetNavMgrByUID(MyPlayer.UID);
			if (nav != null)
			{
				nav.TargetTran = obj.transform;
				GameEvent.TriggerEvent(GameEventType.GET_ChangeTarget, nav.uid);
			}
		}
	}
	#endregion
	#region 视野计算
	/// <summary>
	/// 视野计算
	/// </summary>
	public void CheckViewPlayer()
	{
		if (MyPlayer != null && MyPlayer.gObj != null && GuildWarSceneMgr.Single != null)
		{
			List<ClsPlayer> viewList = new List<ClsPlayer>(); //可能看不到的玩家 
			// A copy is taken so entries can be removed without changing playersList.
			viewList.AddRange(playersList.ToArray());
			Vector3 myPos = MyPlayer.gObj.transform.position;
			for (int i = 0; i < viewList.Count; i++)
			{
				if (viewList[i].gObj != null && Vector3.Distance(myPos, viewList[i].gObj.transform.position) <= ViewDis)
				{
					viewList.RemoveAt(i);
					i--;
				}

			}
			if (GuildWarSceneMgr.Single.fortList != null)
			{
				for (int i = 0; i < GuildWarSceneMgr.Single.fortList.Count; i++)
				{
					GuildFort fort = GuildWarSceneMgr.Single.fortList[i];
					if (fort.m_info != null && fort.m_info.IsView)
					{
						bool isView = false;
						// Hold grants vision only for a fort of the local camp. CampPlayer depends
						// on the fort finding a player of the local camp. AllCamp always grants
						// vision.
						if (fort.m_info.ViewType == GWViewType.Hold && fort.CampID == MyPlayer.campID)
						{
							isView = true;
						}
						if (fort.m_info.ViewType == GWViewType.CampPlayer)
						{
							isView = fort.FindCampPlayer((int)ClassCfg.GetCamp(MyUID));
						}
						else if (fort.m_info.ViewType == GWViewType.AllCamp)
						{
							isView = true;
						}
						if (isView)
						{
							for (int j = 0; j < viewList.Count; j++)
							{
								if (Vector3.Distance((fort).gameObject.transform.position, viewList[j].gObj.transform.position) <= fort.m_info.ViewRange)
								{
									viewList.RemoveAt(j);
									j--;
								}
							}
						}

						// The fog obstacle at the fort's index is hidden while that fort grants
						// vision and shown otherwise.
						if (i < fogList.Count && fogList[i] != null)
						{
							fogList[i].SetActive(!isView);
						}
					}

				}
			}
			// Every player is reset to visible first, so a player hidden on an earlier check
			// reappears once it is back in range.
			for (int i = 0; i < playersList.Count; i++)
			{
				playersList[i].IsVisible = true;
			}
			for (int i = 0; i < viewList.Count; i++)
			{
				if (playersDict.ContainsKey(viewList[i].UID))
				{
					playersDict[viewList[i].UID].IsVisible = false;
				}

			}
		}
	}
	#endregion
	#region 事件回调

	//进入公会要塞
	public void EnterGuildFortFun(object[] objs)
	{
		CLog.LogError("EnterGuildFortFun is null");
	}

	//退出公会战事件
	public void ExitGuildWarFun(object[] objs)
	{
		playersDict.Clear();
		for (int idx = 0; idx < playersList.Count; idx++)
		{
			if (playersList[idx] != null)
			{
				playersList[idx].Dispose();
			}
		}
		playersList.Clear();
		waitCreateList.Clear();
		for (int i = 0; i < doCoroutineList.Count; i++)
		{
			if (doCoroutineList[i].co != null)
			{
				StopCoroutine(doCoroutineList[i].co);
				doCoroutineList[i].co = null;
			}
		}
		doCoroutineList.Clear();
		moveList.Clear();
		navMgrDict.Clear();
		MyPlayer = null;
		fogList.Clear();
	}
	#endregion
	/// <summary>
	/// Unregisters the same callback instances that Start registered.
	/// </summary>
	void OnDestroy()
	{
		GameEvent.UnRegGameEvent(GameEventType.GET_EnterGuildFort, EnterGuildFortCBK);
		GameEvent.UnRegGameEvent(GameEventType.GET_ExitGuildWar, ExitGuildWarCBK);
	}
}
