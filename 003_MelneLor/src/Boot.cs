using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using QKSDK;
using UnityEngine;

/// <summary>
/// The first component of the first scene: it adds the components and named objects that the code expects to
/// find already there, then runs the start chain: modules, text, windows, the server list, the update, the
/// script packets and Lua with its entry script. The battle simulation (AI_Single.Init(1), new AI_Thread()) is made
/// after the windows, then the fight's windows and its display (DP_BattlefieldDraw, Battlefield.BindEvt()), then the
/// avatar packets are loaded for UI_ModelManager.Init().
/// </summary>
public class Boot : MonoBehaviour
{
    /// <summary>
    /// Size in MB of the first-run copy of the bundles; GameEnterProgress and wnd_update show it.
    /// </summary>
    public static float mTotalUnZipSize = 0;

    /// <summary>
    /// The entry script and its function, as ToLua's LuaClient names them.
    /// </summary>
    public const string EntryScript = "Main.lua";
    public const string EntryFunction = "Main";

    public static LuaClient Lua;

    void Awake()
    {
        CLog.AutoInit();
        gameObject.AddComponent<CMDontDestroy>();
        gameObject.AddComponent<GameLoop>();
        gameObject.AddComponent<GameGC>();
        gameObject.AddComponent<HttpService>();
        gameObject.AddComponent<GameNetService>();
        gameObject.AddComponent<LogCommitOnClick>();
        gameObject.AddComponent<QY2LessonManager>();
        gameObject.AddComponent<FightUdpNet>();
        gameObject.AddComponent<ModelLoader>();
        new GameObject("SDKInstance").AddComponent<SDKInstance>();

        GameObject uiRoot = new GameObject("UIRoot");
        new GameObject("Camera_UI").transform.SetParent(uiRoot.transform);
        uiRoot.transform.Find("Camera_UI").gameObject.AddComponent<Camera>();
        GameObject ptz = new GameObject("PTZCamera");
        GameObject scenery = new GameObject("SceneryCamera");
        scenery.transform.SetParent(ptz.transform);
        scenery.AddComponent<Camera>();
        new GameObject("SceneRoot");
        GameObject cityMap = new GameObject("CityMapManager");
        cityMap.AddComponent<CityMapManager>();
        cityMap.AddComponent<CameraFollow>();

        FileSystem.InitSystemPath();
        GameUpdate.CheckLocalResource();
    }

    void Start()
    {
        StartCoroutine(Run());
    }

    IEnumerator Run()
    {
        yield return new Module_U3DEX().Init();
        yield return new Module_NGui().Init();
        yield return new Module_OOSyncClient().Init();
        // The SDK's listener, once the sync client is made (its FillGameData reads the synced player) and before the
        // first SDK request (CFunction reads its AppKey and AppSecret).
        SDKInstance.SetListener(GameQKSDKListener.Single);
        yield return new Module_UniLua().Init();

        WordConfig.Load(Packet.GetPacket(PackType.Res, "rom_share").LoadAsset<TextAsset>("WordConfig"));
        new wnd_update();
        new wnd_MsgBox();
        new wnd_poptip();
        AI_Single.Init(1);
        new AI_Thread();
        new wnd_fight();
        new wnd_scene();
        new wnd_hbburst();
        gameObject.AddComponent<MelneLor.DP_BattlefieldDraw>();
        Battlefield.BindEvt();
        // What the fight looks up in the first scene: the camera control on the rig, the image effect on its camera,
        // the shake manager, the battlefield's centre and the scroll area; then the talk and the camera's tracking.
        GameObject.Find("/PTZCamera").AddComponent<YQ2CameraCtrl>();
        GameObject.Find("/PTZCamera/SceneryCamera").AddComponent<MelneLor.MotionBlurEffect>();
        new GameObject("ShakeManage").AddComponent<ShakeManage>();
        new GameObject("BattlefieldCenter3D");
        new GameObject("ScrollAreaLimiter").AddComponent<ScrollAreaLimiter>();
        MonoEX.Singleton<Talk>.AutoInstance();
        MonoEX.Singleton<MelneLor.FightCameraVisible>.AutoInstance();

        // The avatars' templates (tuiguan_share) and materials (core), set up before any avatar is built.
        PacketLoader avatarPackets = PacketLoader.BuildLoader(new List<string> { "tuiguan_share", "core" });
        while (!avatarPackets.Ready)
        {
            yield return null;
        }
        UI_ModelManager.Init();

        bool? listed = null;
        ServerList.Single.AddListener(ok => { listed = ok; return false; });
        ServerList.Single.Update();
        while (listed == null)
        {
            yield return null;
        }
        if (listed == true)
        {
            if (ServerList.Single.EnableLogSystem)
            {
                foreach (LogPluginItem item in ServerList.Single.LogPlugins)
                {
                    CLog.RegPlugin(new Log.RemoteLogPlugin(item.Address, item.GetPort(), item.Level));
                }
            }
            VersionConfig vc = ServerList.Single.GetVersionConfig(SDKInstance.Adapter.ChannelName);
            wnd_update.Single.Show();
            yield return GameUpdate.AutoUpdate(vc, (text, progress) => wnd_update.Single.SetJD(text, progress));
            wnd_update.Single.Hide();
        }
        else
        {
            CLog.LogError("Boot: the server list could not be read");
        }

        CMLuaCodeCache codeCache = gameObject.AddComponent<CMLuaCodeCache>();
        while (!codeCache.IsDone)
        {
            yield return null;
        }

        Lua = new LuaClient();
        LuaState state = LuaClient.GetMainState();
        state.DoFile(EntryScript);
        LuaFunction main = state.GetFunction(EntryFunction);
        main.Call();
        main.Dispose();

        // The entry script starts LogicInit.InitLogic on the game loop.
        while (LogicInit.LogicInitProgress < 1f)
        {
            yield return null;
        }
        CLog.Log("Boot: the tables are loaded");
    }
}
