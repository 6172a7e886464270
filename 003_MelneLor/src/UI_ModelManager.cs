/*
 * Builds avatar models for the UI. Init caches a scene camera, two prefab templates and three
 * materials loaded from packets. InstantiateAvatar starts coDoCmd as a coroutine, which waits for
 * the model's mesh packets and clones a template under a parent. It then sets up the clone's
 * MARender and textures and reports through a callback. Init must run before InstantiateAvatar or
 * GetMat, because those read the static fields it fills. The remaining helpers build and release
 * pack names using the "_ri" and "_t" suffixes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using MonoEX;

public class UI_ModelManager  {

	static GameObject[] Avatar_Prefabs;
	static Material SB_Mat_Color;
	static Material SB_Mat;
	static Material Hero_Mat;
	static Camera EyeCamera;
	public UI_ModelManager ()
    {
	}

	public static void Init () {
		// This requires a root object named PTZCamera with a child named SceneryCamera in the
		// scene.
		GameObject ptz = GameObject.Find("/PTZCamera");
		EyeCamera = ptz.transform.Find("SceneryCamera").GetComponent<Camera>();

		var packet = Packet.GetPacket("tuiguan_share");
		var preModel = packet.Load("Prefabs_c")as GameObject;
		// flagIdx selects the template: 0 picks CavalryHero_RH and 1 picks OtherHero. Any other
		// value throws when coDoCmd indexes the array.
		Avatar_Prefabs = MemoryManage.Create<GameObject[]>(new GameObject[2]);
		Avatar_Prefabs[0] = preModel.transform.Find("CavalryHero_RH").gameObject;
		Avatar_Prefabs[1] = preModel.transform.Find("OtherHero").gameObject;
		var core_pacet = Packet.GetPacket("core");
		// When GameConfig.GPUInstance is true, all three material fields load MA_Color.mat.
		SB_Mat_Color = core_pacet.Load(GameConfig.GPUInstance ? "MA_Color.mat" : "Avatar_SB_Color.mat") as Material;
		SB_Mat = core_pacet.Load(GameConfig.GPUInstance ? "MA_Color.mat" : "Avatar_SB.mat") as Material;
		Hero_Mat = core_pacet.Load(GameConfig.GPUInstance ? "MA_Color.mat" : "Avatar_SB_Color.mat") as Material;
	}

	/// <summary>
	/// This returns at once, and the created object arrives later through callBack.
	/// </summary>
	public static void InstantiateAvatar(byte flagIdx,string DisplayName,CatchMeshObj cmeshObj,GameObject parent,bool isHero,Action<object[]> callBack )
	{
		SingletonAuto<CoroutineManage>.Single.StartCoroutine(coDoCmd(flagIdx,DisplayName,cmeshObj,parent,isHero,callBack));
	}

	public static IEnumerator coDoCmd(byte flagIdx,string DisplayName ,CatchMeshObj cmeshObj,GameObject parent,bool isHero,Action<object[]> callBack)
	{
		// If parent is null or the mesh data is missing, the coroutine ends without creating
		// anything, and callBack is never invoked.
		if (parent == null) {
			yield break;
		}
		bool colorMat = false;
		GameObject preObj = Avatar_Prefabs[flagIdx];

		if (cmeshObj == null || cmeshObj.meshObj == null)
		{
			yield break;
		}
		// The load enumerator is stepped by hand, waiting one frame per step, so instantiation
		// happens only after it finishes.
		IEnumerator it = cmeshObj.meshObj.LoadPackets();
		while(it.MoveNext())
			yield return null;
		GameObject reObj = UnityEngine.Object.Instantiate(preObj) as GameObject;
		reObj.name =DisplayName;
		reObj.transform.parent = parent.transform;
		reObj.transform.localPosition = Vector3.zero;

		if (cmeshObj != null && cmeshObj.meshObj != null && cmeshObj.meshObj.PlayInfo != null) {
			// Scale is uniform from MoXingScale, so 1.5 gives (1.5, 1.5, 1.5).
			reObj.transform.localScale = MemoryManage.Create(new Vector3 (cmeshObj.meshObj.PlayInfo.MoXingScale, cmeshObj.meshObj.PlayInfo.MoXingScale, cmeshObj.meshObj.PlayInfo.MoXingScale));
		} else {
			reObj.transform.localScale = Vector3.one;
		}
		reObj.transform.localEulerAngles = Vector3.zero;



		Material preMat = GetMat (isHero,colorMat);

		reObj.GetComponent<Renderer>().material = preMat;
		if(GameConfig.GPUInstance)
		{
			var r=reObj.GetComponent<MARender>();
			// For a DisplayName of "X", the mesh pack is "X_ri" and the texture pack is "X_t", the
			// same naming GetPackets and DestroyAvatar use.
			r.MeshPackName = cmeshObj.meshObj.PlayInfo.DisplayName+"_ri";
			r.TexturePackName = cmeshObj.meshObj.PlayInfo.DisplayName+"_t";
			r.Init();
			r.SetShaderParam("_Brightness",1.2f);
			r.enabled=true;
		}
		else
		{
			var r=reObj.GetComponent<MARender>();
			r.MeshPackName = cmeshObj.meshObj.PlayInfo.DisplayName+"_ri";
			r.TexturePackName = cmeshObj.meshObj.PlayInfo.DisplayName+"_t";
			r.Init();
			r.SetShaderParam("_Brightness",1.2f);
			r.enabled=true;
		}
		// This sets TextureName on every MFALodMesh component of the root object only, not on its
		// children.
		SetModelTexture(reObj, "t512");
		
		reObj.SetActive(true);
		// The callback array holds the name, the new object and cmeshObj, in that order.
		if(callBack != null)
			callBack(MemoryManage.Create(new object[]{DisplayName,reObj,cmeshObj}));
	}

	/// <summary>
	/// 关闭重力、碰撞体、寻路等等
	/// </summary>
	/// <param name="go">Go.</param>
	public static void CloseNavAndRid(GameObject go)
	{
		if(go!=null)
		{
			var _nav=go.GetComponent<NavMeshAgent>();
			if(_nav!=null)
			{
				// DestroyImmediate removes each component right away rather than at the end of the
				// frame, so code later in the same frame sees it gone.
				GameObject.DestroyImmediate(_nav);
			}	
			
			var _rig=go.GetComponent<Rigidbody>();
			if(_rig!=null)
			{
				GameObject.DestroyImmediate(_rig);			
			}

			
			var _tween=go.GetComponent<TweenPosition>();
			if(_tween!=null)
			{
				GameObject.DestroyImmediate(_tween);			
			}
		}
	}

	public static void DestroyAvatar(int heroID)
	{
		// This releases the hero's mesh and texture packs through ClassCfg.ReleaseDepend. It does
		// not destroy any GameObject itself.
		string packName = SData_Hero.Get(heroID).ZiyuanBaoming;
		
		string meshPackName = packName + "_ri";
		string texturePackName = packName + "_t";
		var packs = MemoryManage.Create(new List<string>());
		packs.Add(meshPackName);
		packs.Add (texturePackName);
		ClassCfg.ReleaseDepend (packs);
	}

	/// <summary>
	/// A packName of "A" yields the list ["A_ri", "A_t"].
	/// </summary>
	public static List<string> GetPackets(string packName)
	{
		List<string> packets = MemoryManage.Create (new List<string>());
		string meshPackName = packName + "_ri";
		packets.Add (meshPackName);
		string texturePackName = packName + "_t";
		packets.Add (texturePackName);
		return packets;
	}

	static void SetModelTexture(GameObject obj,string textureName)
	{
		var list = obj.GetComponents<MFALodMesh> ();
		for (int i = 0, listmax = list.Length; i < listmax; i++) {
			list [i].TextureName = textureName;
		}
	}

	public static Material CreateMat(bool isHero, bool colorMat)
	{
		return GetMat (isHero, colorMat);
	}

	/// <summary>
	/// isHero takes precedence, so colorMat matters only for non-heroes.
	/// </summary>
	public static Material GetMat(bool isHero,bool colorMat)
	{
		if (isHero) {
			return Hero_Mat;
		} else {
			return colorMat?SB_Mat_Color:SB_Mat;
		}
	}
}
