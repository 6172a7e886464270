/*
 * Builds the lookup tables that let Lua functions stand in for C# delegates. Register empties
 * dict, then for each delegate type it lists it stores a creator in dict and sets the matching
 * TypeTraits check and StackTraits pusher. The nested *_Event classes are the bodies those
 * creators bind to; each wraps a LuaFunction and, with the two-argument constructor, a LuaTable
 * kept as self. A call from C# runs BeginPCall, pushes self if one is bound, pushes the arguments
 * in declaration order, runs PCall, reads any result, and finishes with EndPCall. A delegate type
 * that Register does not list has no creator in dict.
 */
using LuaInterface;

public partial class DelegateFactory
{
    /// <summary>
    /// The shape of a creator: it takes the Lua function to wrap, the table to bind as self, and a
    /// flag, and returns the finished delegate typed only as System.Delegate, so the caller casts
    /// it to the requested type.
    /// </summary>
    public delegate System.Delegate DelegateCreate(LuaFunction func, LuaTable self, bool flag);

    /// <summary>
    /// Fills dict with the creator of every delegate type Lua can hand to C#, and the type checks
    /// and pushers for those types.
    /// </summary>
    static void Register()
    {
        // dict is emptied first because Dictionary.Add throws on a key that is already present.
        // Without this, a second call to Register would fail on its first entry, System.Action.
        dict.Clear();
        // Each delegate type takes three lines that must stay together: the creator in dict, the
        // TypeTraits check that decides whether a Lua stack value can become that type, and the
        // StackTraits pusher that puts such a delegate onto the stack. Adding a type means adding
        // all three, and a type may appear only once or Add will throw.
        dict.Add(typeof(System.Action), factory.System_Action);
        TypeTraits<System.Action>.Check = factory.Check_System_Action;
        StackTraits<System.Action>.Push = factory.Push_System_Action;
        dict.Add(typeof(UnityEngine.Events.UnityAction), factory.UnityEngine_Events_UnityAction);
        TypeTraits<UnityEngine.Events.UnityAction>.Check = factory.Check_UnityEngine_Events_UnityAction;
        StackTraits<UnityEngine.Events.UnityAction>.Push = factory.Push_UnityEngine_Events_UnityAction;
        // The int forms are Predicate, Action, Comparison and Func<int, int>. Each closed generic
        // type is its own key and has its own check and pusher, so Predicate<int> here and
        // Predicate<HeroFightResult> further down never collide.
        dict.Add(typeof(System.Predicate<int>), factory.System_Predicate_int);
        TypeTraits<System.Predicate<int>>.Check = factory.Check_System_Predicate_int;
        StackTraits<System.Predicate<int>>.Push = factory.Push_System_Predicate_int;
        dict.Add(typeof(System.Action<int>), factory.System_Action_int);
        TypeTraits<System.Action<int>>.Check = factory.Check_System_Action_int;
        StackTraits<System.Action<int>>.Push = factory.Push_System_Action_int;
        dict.Add(typeof(System.Comparison<int>), factory.System_Comparison_int);
        TypeTraits<System.Comparison<int>>.Check = factory.Check_System_Comparison_int;
        StackTraits<System.Comparison<int>>.Push = factory.Push_System_Comparison_int;
        dict.Add(typeof(System.Func<int, int>), factory.System_Func_int_int);
        TypeTraits<System.Func<int, int>>.Check = factory.Check_System_Func_int_int;
        StackTraits<System.Func<int, int>>.Push = factory.Push_System_Func_int_int;
        // OnResponse and OnUdpMessage are top-level delegate types of the program. They get the
        // same three registrations as the library types, and their creator and trait names are the
        // bare type name.
        dict.Add(typeof(OnResponse), factory.OnResponse);
        TypeTraits<OnResponse>.Check = factory.Check_OnResponse;
        StackTraits<OnResponse>.Push = factory.Push_OnResponse;
        dict.Add(typeof(OnUdpMessage), factory.OnUdpMessage);
        TypeTraits<OnUdpMessage>.Check = factory.Check_OnUdpMessage;
        StackTraits<OnUdpMessage>.Push = factory.Push_OnUdpMessage;
        // Member names follow the type's full name with dots turned into underscores. For example,
        // UnityEngine.Camera.CameraCallback becomes UnityEngine_Camera_CameraCallback,
        // Check_UnityEngine_Camera_CameraCallback and Push_UnityEngine_Camera_CameraCallback.
        dict.Add(typeof(UnityEngine.Camera.CameraCallback), factory.UnityEngine_Camera_CameraCallback);
        TypeTraits<UnityEngine.Camera.CameraCallback>.Check = factory.Check_UnityEngine_Camera_CameraCallback;
        StackTraits<UnityEngine.Camera.CameraCallback>.Push = factory.Push_UnityEngine_Camera_CameraCallback;
        // The Application callbacks are nested delegate types registered under their own type
        // objects. typeof(UnityEngine.Application.LogCallback) is a different key from any Action
        // with the same parameter list, so a function meant for the log callback is created
        // through this entry and not through an Action entry.
        dict.Add(typeof(UnityEngine.Application.LowMemoryCallback), factory.UnityEngine_Application_LowMemoryCallback);
        TypeTraits<UnityEngine.Application.LowMemoryCallback>.Check = factory.Check_UnityEngine_Application_LowMemoryCallback;
        StackTraits<UnityEngine.Application.LowMemoryCallback>.Push = factory.Push_UnityEngine_Application_LowMemoryCallback;
        dict.Add(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), factory.UnityEngine_Application_AdvertisingIdentifierCallback);
        TypeTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Check = factory.Check_UnityEngine_Application_AdvertisingIdentifierCallback;
        StackTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Push = factory.Push_UnityEngine_Application_AdvertisingIdentifierCallback;
        dict.Add(typeof(UnityEngine.Application.LogCallback), factory.UnityEngine_Application_LogCallback);
        TypeTraits<UnityEngine.Application.LogCallback>.Check = factory.Check_UnityEngine_Application_LogCallback;
        StackTraits<UnityEngine.Application.LogCallback>.Push = factory.Push_UnityEngine_Application_LogCallback;
        // The two AudioClip callbacks are separate types with separate bodies below: the reader
        // receives a float array, and the position callback receives an int.
        dict.Add(typeof(UnityEngine.AudioClip.PCMReaderCallback), factory.UnityEngine_AudioClip_PCMReaderCallback);
        TypeTraits<UnityEngine.AudioClip.PCMReaderCallback>.Check = factory.Check_UnityEngine_AudioClip_PCMReaderCallback;
        StackTraits<UnityEngine.AudioClip.PCMReaderCallback>.Push = factory.Push_UnityEngine_AudioClip_PCMReaderCallback;
        dict.Add(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), factory.UnityEngine_AudioClip_PCMSetPositionCallback);
        TypeTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Check = factory.Check_UnityEngine_AudioClip_PCMSetPositionCallback;
        StackTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Push = factory.Push_UnityEngine_AudioClip_PCMSetPositionCallback;
        dict.Add(typeof(QKUIScrollView.OnDragNotification), factory.QKUIScrollView_OnDragNotification);
        TypeTraits<QKUIScrollView.OnDragNotification>.Check = factory.Check_QKUIScrollView_OnDragNotification;
        StackTraits<QKUIScrollView.OnDragNotification>.Push = factory.Push_QKUIScrollView_OnDragNotification;
        dict.Add(typeof(UIPanel.OnGeometryUpdated), factory.UIPanel_OnGeometryUpdated);
        TypeTraits<UIPanel.OnGeometryUpdated>.Check = factory.Check_UIPanel_OnGeometryUpdated;
        StackTraits<UIPanel.OnGeometryUpdated>.Push = factory.Push_UIPanel_OnGeometryUpdated;
        dict.Add(typeof(UIPanel.OnClippingMoved), factory.UIPanel_OnClippingMoved);
        TypeTraits<UIPanel.OnClippingMoved>.Check = factory.Check_UIPanel_OnClippingMoved;
        StackTraits<UIPanel.OnClippingMoved>.Push = factory.Push_UIPanel_OnClippingMoved;
        dict.Add(typeof(UILabel.ModifierFunc), factory.UILabel_ModifierFunc);
        TypeTraits<UILabel.ModifierFunc>.Check = factory.Check_UILabel_ModifierFunc;
        StackTraits<UILabel.ModifierFunc>.Push = factory.Push_UILabel_ModifierFunc;
        dict.Add(typeof(UIWidget.OnDimensionsChanged), factory.UIWidget_OnDimensionsChanged);
        TypeTraits<UIWidget.OnDimensionsChanged>.Check = factory.Check_UIWidget_OnDimensionsChanged;
        StackTraits<UIWidget.OnDimensionsChanged>.Push = factory.Push_UIWidget_OnDimensionsChanged;
        // When a type argument is a C# built-in type, the member names use the keyword, so
        // System.Action<System.Byte> maps to System_Action_byte. typeof(System.Byte) and
        // typeof(byte) are the same key.
        dict.Add(typeof(System.Action<System.Byte>), factory.System_Action_byte);
        TypeTraits<System.Action<System.Byte>>.Check = factory.Check_System_Action_byte;
        StackTraits<System.Action<System.Byte>>.Push = factory.Push_System_Action_byte;
        dict.Add(typeof(System.Comparison<System.Byte>), factory.System_Comparison_byte);
        TypeTraits<System.Comparison<System.Byte>>.Check = factory.Check_System_Comparison_byte;
        StackTraits<System.Comparison<System.Byte>>.Push = factory.Push_System_Comparison_byte;
        // The Predicate, Action and Comparison forms for HeroFightResult, ArmySquareInfo and
        // ArmySquareStageRecover are listed by delegate kind rather than by element type. The
        // order has no effect, because each entry is keyed by its own closed type and each static
        // trait field belongs to that one type.
        dict.Add(typeof(System.Predicate<HeroFightResult>), factory.System_Predicate_HeroFightResult);
        TypeTraits<System.Predicate<HeroFightResult>>.Check = factory.Check_System_Predicate_HeroFightResult;
        StackTraits<System.Predicate<HeroFightResult>>.Push = factory.Push_System_Predicate_HeroFightResult;
        dict.Add(typeof(System.Predicate<ArmySquareInfo>), factory.System_Predicate_ArmySquareInfo);
        TypeTraits<System.Predicate<ArmySquareInfo>>.Check = factory.Check_System_Predicate_ArmySquareInfo;
        StackTraits<System.Predicate<ArmySquareInfo>>.Push = factory.Push_System_Predicate_ArmySquareInfo;
        dict.Add(typeof(System.Predicate<ArmySquareStageRecover>), factory.System_Predicate_ArmySquareStageRecover);
        TypeTraits<System.Predicate<ArmySquareStageRecover>>.Check = factory.Check_System_Predicate_ArmySquareStageRecover;
        StackTraits<System.Predicate<ArmySquareStageRecover>>.Push = factory.Push_System_Predicate_ArmySquareStageRecover;
        dict.Add(typeof(System.Action<HeroFightResult>), factory.System_Action_HeroFightResult);
        TypeTraits<System.Action<HeroFightResult>>.Check = factory.Check_System_Action_HeroFightResult;
        StackTraits<System.Action<HeroFightResult>>.Push = factory.Push_System_Action_HeroFightResult;
        dict.Add(typeof(System.Action<ArmySquareInfo>), factory.System_Action_ArmySquareInfo);
        TypeTraits<System.Action<ArmySquareInfo>>.Check = factory.Check_System_Action_ArmySquareInfo;
        StackTraits<System.Action<ArmySquareInfo>>.Push = factory.Push_System_Action_ArmySquareInfo;
        dict.Add(typeof(System.Action<ArmySquareStageRecover>), factory.System_Action_ArmySquareStageRecover);
        TypeTraits<System.Action<ArmySquareStageRecover>>.Check = factory.Check_System_Action_ArmySquareStageRecover;
        StackTraits<System.Action<ArmySquareStageRecover>>.Push = factory.Push_System_Action_ArmySquareStageRecover;
        dict.Add(typeof(System.Comparison<HeroFightResult>), factory.System_Comparison_HeroFightResult);
        TypeTraits<System.Comparison<HeroFightResult>>.Check = factory.Check_System_Comparison_HeroFightResult;
        StackTraits<System.Comparison<HeroFightResult>>.Push = factory.Push_System_Comparison_HeroFightResult;
        dict.Add(typeof(System.Comparison<ArmySquareInfo>), factory.System_Comparison_ArmySquareInfo);
        TypeTraits<System.Comparison<ArmySquareInfo>>.Check = factory.Check_System_Comparison_ArmySquareInfo;
        StackTraits<System.Comparison<ArmySquareInfo>>.Push = factory.Push_System_Comparison_ArmySquareInfo;
        dict.Add(typeof(System.Comparison<ArmySquareStageRecover>), factory.System_Comparison_ArmySquareStageRecover);
        TypeTraits<System.Comparison<ArmySquareStageRecover>>.Check = factory.Check_System_Comparison_ArmySquareStageRecover;
        StackTraits<System.Comparison<ArmySquareStageRecover>>.Push = factory.Push_System_Comparison_ArmySquareStageRecover;
        dict.Add(typeof(UIProgressBar.OnDragFinished), factory.UIProgressBar_OnDragFinished);
        TypeTraits<UIProgressBar.OnDragFinished>.Check = factory.Check_UIProgressBar_OnDragFinished;
        StackTraits<UIProgressBar.OnDragFinished>.Push = factory.Push_UIProgressBar_OnDragFinished;
        // Further down, LM_Skip, UnityEngine.jvalue, QKSDKUtils.QKSDKGameData, GuildFort and
        // UnityEngine.GameObject each get Predicate, Action and Comparison. Here each element
        // type's three forms sit next to each other, but as above the grouping is only for
        // reading.
        dict.Add(typeof(System.Predicate<LM_Skip>), factory.System_Predicate_LM_Skip);
        TypeTraits<System.Predicate<LM_Skip>>.Check = factory.Check_System_Predicate_LM_Skip;
        StackTraits<System.Predicate<LM_Skip>>.Push = factory.Push_System_Predicate_LM_Skip;
        dict.Add(typeof(System.Action<LM_Skip>), factory.System_Action_LM_Skip);
        TypeTraits<System.Action<LM_Skip>>.Check = factory.Check_System_Action_LM_Skip;
        StackTraits<System.Action<LM_Skip>>.Push = factory.Push_System_Action_LM_Skip;
        dict.Add(typeof(System.Comparison<LM_Skip>), factory.System_Comparison_LM_Skip);
        TypeTraits<System.Comparison<LM_Skip>>.Check = factory.Check_System_Comparison_LM_Skip;
        StackTraits<System.Comparison<LM_Skip>>.Push = factory.Push_System_Comparison_LM_Skip;
        // OnServerListUpdateFinished is a top-level delegate type, so, like OnResponse, its
        // creator and trait names are the bare type name.
        dict.Add(typeof(OnServerListUpdateFinished), factory.OnServerListUpdateFinished);
        TypeTraits<OnServerListUpdateFinished>.Check = factory.Check_OnServerListUpdateFinished;
        StackTraits<OnServerListUpdateFinished>.Push = factory.Push_OnServerListUpdateFinished;
        dict.Add(typeof(UnityEngine.AndroidJavaRunnable), factory.UnityEngine_AndroidJavaRunnable);
        TypeTraits<UnityEngine.AndroidJavaRunnable>.Check = factory.Check_UnityEngine_AndroidJavaRunnable;
        StackTraits<UnityEngine.AndroidJavaRunnable>.Push = factory.Push_UnityEngine_AndroidJavaRunnable;
        dict.Add(typeof(System.Predicate<UnityEngine.jvalue>), factory.System_Predicate_UnityEngine_jvalue);
        TypeTraits<System.Predicate<UnityEngine.jvalue>>.Check = factory.Check_System_Predicate_UnityEngine_jvalue;
        StackTraits<System.Predicate<UnityEngine.jvalue>>.Push = factory.Push_System_Predicate_UnityEngine_jvalue;
        dict.Add(typeof(System.Action<UnityEngine.jvalue>), factory.System_Action_UnityEngine_jvalue);
        TypeTraits<System.Action<UnityEngine.jvalue>>.Check = factory.Check_System_Action_UnityEngine_jvalue;
        StackTraits<System.Action<UnityEngine.jvalue>>.Push = factory.Push_System_Action_UnityEngine_jvalue;
        dict.Add(typeof(System.Comparison<UnityEngine.jvalue>), factory.System_Comparison_UnityEngine_jvalue);
        TypeTraits<System.Comparison<UnityEngine.jvalue>>.Check = factory.Check_System_Comparison_UnityEngine_jvalue;
        StackTraits<System.Comparison<UnityEngine.jvalue>>.Push = factory.Push_System_Comparison_UnityEngine_jvalue;
        // QKSDKGameData is nested in QKSDKUtils, so its generic forms carry the full path in their
        // names, as in System_Predicate_QKSDKUtils_QKSDKGameData.
        dict.Add(typeof(System.Predicate<QKSDKUtils.QKSDKGameData>), factory.System_Predicate_QKSDKUtils_QKSDKGameData);
        TypeTraits<System.Predicate<QKSDKUtils.QKSDKGameData>>.Check = factory.Check_System_Predicate_QKSDKUtils_QKSDKGameData;
        StackTraits<System.Predicate<QKSDKUtils.QKSDKGameData>>.Push = factory.Push_System_Predicate_QKSDKUtils_QKSDKGameData;
        dict.Add(typeof(System.Action<QKSDKUtils.QKSDKGameData>), factory.System_Action_QKSDKUtils_QKSDKGameData);
        TypeTraits<System.Action<QKSDKUtils.QKSDKGameData>>.Check = factory.Check_System_Action_QKSDKUtils_QKSDKGameData;
        StackTraits<System.Action<QKSDKUtils.QKSDKGameData>>.Push = factory.Push_System_Action_QKSDKUtils_QKSDKGameData;
        dict.Add(typeof(System.Comparison<QKSDKUtils.QKSDKGameData>), factory.System_Comparison_QKSDKUtils_QKSDKGameData);
        TypeTraits<System.Comparison<QKSDKUtils.QKSDKGameData>>.Check = factory.Check_System_Comparison_QKSDKUtils_QKSDKGameData;
        StackTraits<System.Comparison<QKSDKUtils.QKSDKGameData>>.Push = factory.Push_System_Comparison_QKSDKUtils_QKSDKGameData;
        // The UICamera entries cover its input hooks and event delegates. Each has its own event
        // class below, which fixes the argument list Lua receives; for example, BoolDelegate
        // passes a GameObject and a bool.
        dict.Add(typeof(UICamera.GetKeyStateFunc), factory.UICamera_GetKeyStateFunc);
        TypeTraits<UICamera.GetKeyStateFunc>.Check = factory.Check_UICamera_GetKeyStateFunc;
        StackTraits<UICamera.GetKeyStateFunc>.Push = factory.Push_UICamera_GetKeyStateFunc;
        dict.Add(typeof(UICamera.GetAxisFunc), factory.UICamera_GetAxisFunc);
        TypeTraits<UICamera.GetAxisFunc>.Check = factory.Check_UICamera_GetAxisFunc;
        StackTraits<UICamera.GetAxisFunc>.Push = factory.Push_UICamera_GetAxisFunc;
        dict.Add(typeof(UICamera.GetAnyKeyFunc), factory.UICamera_GetAnyKeyFunc);
        TypeTraits<UICamera.GetAnyKeyFunc>.Check = factory.Check_UICamera_GetAnyKeyFunc;
        StackTraits<UICamera.GetAnyKeyFunc>.Push = factory.Push_UICamera_GetAnyKeyFunc;
        dict.Add(typeof(UICamera.OnScreenResize), factory.UICamera_OnScreenResize);
        TypeTraits<UICamera.OnScreenResize>.Check = factory.Check_UICamera_OnScreenResize;
        StackTraits<UICamera.OnScreenResize>.Push = factory.Push_UICamera_OnScreenResize;
        dict.Add(typeof(UICamera.OnCustomInput), factory.UICamera_OnCustomInput);
        TypeTraits<UICamera.OnCustomInput>.Check = factory.Check_UICamera_OnCustomInput;
        StackTraits<UICamera.OnCustomInput>.Push = factory.Push_UICamera_OnCustomInput;
        dict.Add(typeof(UICamera.OnSchemeChange), factory.UICamera_OnSchemeChange);
        TypeTraits<UICamera.OnSchemeChange>.Check = factory.Check_UICamera_OnSchemeChange;
        StackTraits<UICamera.OnSchemeChange>.Push = factory.Push_UICamera_OnSchemeChange;
        dict.Add(typeof(UICamera.VoidDelegate), factory.UICamera_VoidDelegate);
        TypeTraits<UICamera.VoidDelegate>.Check = factory.Check_UICamera_VoidDelegate;
        StackTraits<UICamera.VoidDelegate>.Push = factory.Push_UICamera_VoidDelegate;
        dict.Add(typeof(UICamera.BoolDelegate), factory.UICamera_BoolDelegate);
        TypeTraits<UICamera.BoolDelegate>.Check = factory.Check_UICamera_BoolDelegate;
        StackTraits<UICamera.BoolDelegate>.Push = factory.Push_UICamera_BoolDelegate;
        dict.Add(typeof(UICamera.FloatDelegate), factory.UICamera_FloatDelegate);
        TypeTraits<UICamera.FloatDelegate>.Check = factory.Check_UICamera_FloatDelegate;
        StackTraits<UICamera.FloatDelegate>.Push = factory.Push_UICamera_FloatDelegate;
        dict.Add(typeof(UICamera.VectorDelegate), factory.UICamera_VectorDelegate);
        TypeTraits<UICamera.VectorDelegate>.Check = factory.Check_UICamera_VectorDelegate;
        StackTraits<UICamera.VectorDelegate>.Push = factory.Push_UICamera_VectorDelegate;
        dict.Add(typeof(UICamera.ObjectDelegate), factory.UICamera_ObjectDelegate);
        TypeTraits<UICamera.ObjectDelegate>.Check = factory.Check_UICamera_ObjectDelegate;
        StackTraits<UICamera.ObjectDelegate>.Push = factory.Push_UICamera_ObjectDelegate;
        dict.Add(typeof(UICamera.KeyCodeDelegate), factory.UICamera_KeyCodeDelegate);
        TypeTraits<UICamera.KeyCodeDelegate>.Check = factory.Check_UICamera_KeyCodeDelegate;
        StackTraits<UICamera.KeyCodeDelegate>.Push = factory.Push_UICamera_KeyCodeDelegate;
        dict.Add(typeof(UICamera.MoveDelegate), factory.UICamera_MoveDelegate);
        TypeTraits<UICamera.MoveDelegate>.Check = factory.Check_UICamera_MoveDelegate;
        StackTraits<UICamera.MoveDelegate>.Push = factory.Push_UICamera_MoveDelegate;
        dict.Add(typeof(UICamera.GetTouchCountCallback), factory.UICamera_GetTouchCountCallback);
        TypeTraits<UICamera.GetTouchCountCallback>.Check = factory.Check_UICamera_GetTouchCountCallback;
        StackTraits<UICamera.GetTouchCountCallback>.Push = factory.Push_UICamera_GetTouchCountCallback;
        dict.Add(typeof(UICamera.GetTouchCallback), factory.UICamera_GetTouchCallback);
        TypeTraits<UICamera.GetTouchCallback>.Check = factory.Check_UICamera_GetTouchCallback;
        StackTraits<UICamera.GetTouchCallback>.Push = factory.Push_UICamera_GetTouchCallback;
        // Action<UnityEngine.WWW> and Action<float> are unrelated to their neighbours. A position
        // in this list carries no meaning, because every entry is keyed by its type.
        dict.Add(typeof(System.Action<UnityEngine.WWW>), factory.System_Action_UnityEngine_WWW);
        TypeTraits<System.Action<UnityEngine.WWW>>.Check = factory.Check_System_Action_UnityEngine_WWW;
        StackTraits<System.Action<UnityEngine.WWW>>.Push = factory.Push_System_Action_UnityEngine_WWW;
        dict.Add(typeof(System.Action<float>), factory.System_Action_float);
        TypeTraits<System.Action<float>>.Check = factory.Check_System_Action_float;
        StackTraits<System.Action<float>>.Push = factory.Push_System_Action_float;
        dict.Add(typeof(SpringPanel.OnFinished), factory.SpringPanel_OnFinished);
        TypeTraits<SpringPanel.OnFinished>.Check = factory.Check_SpringPanel_OnFinished;
        StackTraits<SpringPanel.OnFinished>.Push = factory.Push_SpringPanel_OnFinished;
        dict.Add(typeof(UICenterOnChild.OnCenterCallback), factory.UICenterOnChild_OnCenterCallback);
        TypeTraits<UICenterOnChild.OnCenterCallback>.Check = factory.Check_UICenterOnChild_OnCenterCallback;
        StackTraits<UICenterOnChild.OnCenterCallback>.Push = factory.Push_UICenterOnChild_OnCenterCallback;
        // NavManager.OnReachDest is nested in NavManager, so its creator and its Check_ and Push_
        // members are named after NavManager_OnReachDest.
        dict.Add(typeof(NavManager.OnReachDest), factory.NavManager_OnReachDest);
        TypeTraits<NavManager.OnReachDest>.Check = factory.Check_NavManager_OnReachDest;
        StackTraits<NavManager.OnReachDest>.Push = factory.Push_NavManager_OnReachDest;
        dict.Add(typeof(System.Predicate<GuildFort>), factory.System_Predicate_GuildFort);
        TypeTraits<System.Predicate<GuildFort>>.Check = factory.Check_System_Predicate_GuildFort;
        StackTraits<System.Predicate<GuildFort>>.Push = factory.Push_System_Predicate_GuildFort;
        dict.Add(typeof(System.Action<GuildFort>), factory.System_Action_GuildFort);
        TypeTraits<System.Action<GuildFort>>.Check = factory.Check_System_Action_GuildFort;
        StackTraits<System.Action<GuildFort>>.Push = factory.Push_System_Action_GuildFort;
        dict.Add(typeof(System.Comparison<GuildFort>), factory.System_Comparison_GuildFort);
        TypeTraits<System.Comparison<GuildFort>>.Check = factory.Check_System_Comparison_GuildFort;
        StackTraits<System.Comparison<GuildFort>>.Push = factory.Push_System_Comparison_GuildFort;
        dict.Add(typeof(System.Predicate<UnityEngine.GameObject>), factory.System_Predicate_UnityEngine_GameObject);
        TypeTraits<System.Predicate<UnityEngine.GameObject>>.Check = factory.Check_System_Predicate_UnityEngine_GameObject;
        StackTraits<System.Predicate<UnityEngine.GameObject>>.Push = factory.Push_System_Predicate_UnityEngine_GameObject;
        dict.Add(typeof(System.Action<UnityEngine.GameObject>), factory.System_Action_UnityEngine_GameObject);
        TypeTraits<System.Action<UnityEngine.GameObject>>.Check = factory.Check_System_Action_UnityEngine_GameObject;
        StackTraits<System.Action<UnityEngine.GameObject>>.Push = factory.Push_System_Action_UnityEngine_GameObject;
        dict.Add(typeof(System.Comparison<UnityEngine.GameObject>), factory.System_Comparison_UnityEngine_GameObject);
        TypeTraits<System.Comparison<UnityEngine.GameObject>>.Check = factory.Check_System_Comparison_UnityEngine_GameObject;
        StackTraits<System.Comparison<UnityEngine.GameObject>>.Push = factory.Push_System_Comparison_UnityEngine_GameObject;
        dict.Add(typeof(OnHttpRequestFinish), factory.OnHttpRequestFinish);
        TypeTraits<OnHttpRequestFinish>.Check = factory.Check_OnHttpRequestFinish;
        StackTraits<OnHttpRequestFinish>.Push = factory.Push_OnHttpRequestFinish;
        // System.AsyncCallback gets the same three registrations, so a Lua function has a creator
        // wherever an AsyncCallback is requested.
        dict.Add(typeof(System.AsyncCallback), factory.System_AsyncCallback);
        TypeTraits<System.AsyncCallback>.Check = factory.Check_System_AsyncCallback;
        StackTraits<System.AsyncCallback>.Push = factory.Push_System_AsyncCallback;
        // Action<string, float> is a different key from Action<float> above, because the number of
        // type arguments and each argument make up the closed type. The member name lists them in
        // order, string then float.
        dict.Add(typeof(System.Action<string, float>), factory.System_Action_string_float);
        TypeTraits<System.Action<string, float>>.Check = factory.Check_System_Action_string_float;
        StackTraits<System.Action<string, float>>.Push = factory.Push_System_Action_string_float;
        // The three TcpIPClientBackUp callbacks (OnClose, OnRecv and OnConn) are nested in MonoEX,
        // so their names start with MonoEX_TcpIPClientBackUp_.
        dict.Add(typeof(MonoEX.TcpIPClientBackUp.OnClose), factory.MonoEX_TcpIPClientBackUp_OnClose);
        TypeTraits<MonoEX.TcpIPClientBackUp.OnClose>.Check = factory.Check_MonoEX_TcpIPClientBackUp_OnClose;
        StackTraits<MonoEX.TcpIPClientBackUp.OnClose>.Push = factory.Push_MonoEX_TcpIPClientBackUp_OnClose;
        dict.Add(typeof(MonoEX.TcpIPClientBackUp.OnRecv), factory.MonoEX_TcpIPClientBackUp_OnRecv);
        TypeTraits<MonoEX.TcpIPClientBackUp.OnRecv>.Check = factory.Check_MonoEX_TcpIPClientBackUp_OnRecv;
        StackTraits<MonoEX.TcpIPClientBackUp.OnRecv>.Push = factory.Push_MonoEX_TcpIPClientBackUp_OnRecv;
        dict.Add(typeof(MonoEX.TcpIPClientBackUp.OnConn), factory.MonoEX_TcpIPClientBackUp_OnConn);
        TypeTraits<MonoEX.TcpIPClientBackUp.OnConn>.Check = factory.Check_MonoEX_TcpIPClientBackUp_OnConn;
        StackTraits<MonoEX.TcpIPClientBackUp.OnConn>.Push = factory.Push_MonoEX_TcpIPClientBackUp_OnConn;
        // Action<UnityEngine.Vector3> follows the generic naming with the struct's full path:
        // System_Action_UnityEngine_Vector3.
        dict.Add(typeof(System.Action<UnityEngine.Vector3>), factory.System_Action_UnityEngine_Vector3);
        TypeTraits<System.Action<UnityEngine.Vector3>>.Check = factory.Check_System_Action_UnityEngine_Vector3;
        StackTraits<System.Action<UnityEngine.Vector3>>.Push = factory.Push_System_Action_UnityEngine_Vector3;
        // This is the last entry; a Lua function passed as a UIWrapContent.OnInitializeItem
        // reaches the three-argument event class of that name below.
        dict.Add(typeof(UIWrapContent.OnInitializeItem), factory.UIWrapContent_OnInitializeItem);
        TypeTraits<UIWrapContent.OnInitializeItem>.Check = factory.Check_UIWrapContent_OnInitializeItem;
        StackTraits<UIWrapContent.OnInitializeItem>.Push = factory.Push_UIWrapContent_OnInitializeItem;
    }

    /// <summary>
    /// The body for a UnityEngine.Events.UnityAction built from Lua. Neither method passes
    /// arguments or reads a result; the only difference between them is whether the bound table is
    /// passed.
    /// </summary>
    private class UnityEngine_Events_UnityAction_Event : LuaDelegate
    {
        /// <summary>
        /// The one-argument constructor wraps a bare function. The two-argument constructor also
        /// keeps a table in self, which only CallWithSelf uses.
        /// </summary>
        public UnityEngine_Events_UnityAction_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Events_UnityAction_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        /// <summary>
        /// BeginPCall puts the function on the Lua stack before any argument is pushed. PCall runs
        /// it with whatever was pushed after it, and EndPCall resets the stack to where BeginPCall
        /// found it, dropping any results.
        /// </summary>
        public void Call()
        {
            func.BeginPCall();
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// Pushing self first matches a Lua function written with colon syntax, whose hidden first
        /// parameter is self. The delegate's own arguments, when there are any, follow it in
        /// declaration order.
        /// </summary>
        public void CallWithSelf()
        {
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for Camera.CameraCallback: the camera is the only argument, or the second one when
    /// a table is bound.
    /// </summary>
    private class UnityEngine_Camera_CameraCallback_Event : LuaDelegate
    {
        public UnityEngine_Camera_CameraCallback_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Camera_CameraCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Camera param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// With self bound, the Lua function is called as f(self, camera).
        /// </summary>
        public void CallWithSelf(UnityEngine.Camera param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for Application.LowMemoryCallback. It carries no data, so the Lua function gets
    /// either nothing or only the bound table.
    /// </summary>
    private class UnityEngine_Application_LowMemoryCallback_Event : LuaDelegate
    {
        public UnityEngine_Application_LowMemoryCallback_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Application_LowMemoryCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.BeginPCall();
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf()
        {
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for Application.AdvertisingIdentifierCallback, forwarding its three values in
    /// declaration order: a string, a bool, then a string.
    /// </summary>
    private class UnityEngine_Application_AdvertisingIdentifierCallback_Event : LuaDelegate
    {
        public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(string param0, bool param1, string param2)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// With a table bound, the Lua function takes four parameters, so its second, third and
        /// fourth see param0, param1 and param2. A function written for three parameters would get
        /// self in its first slot and never see param2.
        /// </summary>
        public void CallWithSelf(string param0, bool param1, string param2)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for Application.LogCallback: the message, the stack trace text and the LogType, in
    /// the order the delegate declares them.
    /// </summary>
    private class UnityEngine_Application_LogCallback_Event : LuaDelegate
    {
        public UnityEngine_Application_LogCallback_Event(LuaFunction func) : base(func) { }
        public UnityEngine_Application_LogCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        /// <summary>
        /// No result is read; anything the Lua function returns is dropped when EndPCall resets the
        /// stack.
        /// </summary>
        public void Call(string param0, string param1, UnityEngine.LogType param2)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(string param0, string param1, UnityEngine.LogType param2)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for AudioClip.PCMReaderCallback: the sample array is the only argument, and nothing
    /// is read back from the stack.
    /// </summary>
    private class UnityEngine_AudioClip_PCMReaderCallback_Event : LuaDelegate
    {
        public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaFunction func) : base(func) { }
        public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        /// <summary>
        /// The array goes in through a single Push, so the Lua function sees it as one parameter.
        /// </summary>
        public void Call(float[] param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(float[] param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for AudioClip.PCMSetPositionCallback, forwarding the position as an int and reading
    /// no result.
    /// </summary>
    private class UnityEngine_AudioClip_PCMSetPositionCallback_Event : LuaDelegate
    {
        public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaFunction func) : base(func) { }
        public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(int param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(int param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for AndroidJavaRunnable: no arguments and no result, like UnityAction above.
    /// </summary>
    private class UnityEngine_AndroidJavaRunnable_Event : LuaDelegate
    {
        public UnityEngine_AndroidJavaRunnable_Event(LuaFunction func) : base(func) { }
        public UnityEngine_AndroidJavaRunnable_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.BeginPCall();
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf()
        {
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for Predicate&lt;int&gt;, the first delegate here whose result C# needs. The Lua
    /// function's first return value is read as a boolean and handed back as the predicate's
    /// answer.
    /// </summary>
    private class System_Predicate_int_Event : LuaDelegate
    {
        public System_Predicate_int_Event(LuaFunction func) : base(func) { }
        public System_Predicate_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        /// <summary>
        /// Trace of Call(5): BeginPCall places f on the stack, Push adds 5, PCall runs f(5),
        /// CheckBoolean reads f's first result, and EndPCall clears the stack back to where it
        /// started.
        /// </summary>
        public bool Call(int param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            // The result is read before EndPCall, since EndPCall resets the stack and the returned
            // value would be gone.
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }

        /// <summary>
        /// With self bound, the int is the second Lua parameter: a function written as
        /// function(self, i) receives the table and then the value being tested.
        /// </summary>
        public bool CallWithSelf(int param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// The body for Predicate&lt;HeroFightResult&gt;: the result object is the only argument, and
    /// the Lua function's first return value, read as a boolean, decides whether it matches.
    /// </summary>
    private class System_Predicate_HeroFightResult_Event : LuaDelegate
    {
        public System_Predicate_HeroFightResult_Event(LuaFunction func) : base(func) { }
        public System_Predicate_HeroFightResult_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public bool Call(HeroFightResult param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }

        /// <summary>
        /// Trace of CallWithSelf(r): the stack holds f, self and r; PCall runs f(self, r);
        /// CheckBoolean reads the first result; EndPCall clears back to where BeginPCall started.
        /// </summary>
        public bool CallWithSelf(HeroFightResult param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// The body for Predicate&lt;LM_Skip&gt;, built like the HeroFightResult predicate: one object
    /// in, one boolean out, with self pushed first in CallWithSelf.
    /// </summary>
    private class System_Predicate_LM_Skip_Event : LuaDelegate
    {
        public System_Predicate_LM_Skip_Event(LuaFunction func) : base(func) { }
        public System_Predicate_LM_Skip_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public bool Call(LM_Skip param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }

        public bool CallWithSelf(LM_Skip param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// The body for Predicate&lt;UnityEngine.jvalue&gt;: the jvalue is pushed as the only argument,
    /// and the boolean reply is read before the stack is reset.
    /// </summary>
    private class System_Predicate_UnityEngine_jvalue_Event : LuaDelegate
    {
        public System_Predicate_UnityEngine_jvalue_Event(LuaFunction func) : base(func) { }
        public System_Predicate_UnityEngine_jvalue_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public bool Call(UnityEngine.jvalue param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }

        public bool CallWithSelf(UnityEngine.jvalue param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// The body for Predicate&lt;QKSDKUtils.QKSDKGameData&gt;; only the argument type sets it apart
    /// from the other predicate bodies.
    /// </summary>
    private class System_Predicate_QKSDKUtils_QKSDKGameData_Event : LuaDelegate
    {
        public System_Predicate_QKSDKUtils_QKSDKGameData_Event(LuaFunction func) : base(func) { }
        public System_Predicate_QKSDKUtils_QKSDKGameData_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public bool Call(QKSDKUtils.QKSDKGameData param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }

        public bool CallWithSelf(QKSDKUtils.QKSDKGameData param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// The body for Predicate&lt;UnityEngine.GameObject&gt;: one GameObject in, and the first Lua
    /// return value read as a boolean out.
    /// </summary>
    private class System_Predicate_UnityEngine_GameObject_Event : LuaDelegate
    {
        public System_Predicate_UnityEngine_GameObject_Event(LuaFunction func) : base(func) { }
        public System_Predicate_UnityEngine_GameObject_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public bool Call(UnityEngine.GameObject param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }

        public bool CallWithSelf(UnityEngine.GameObject param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// The body for UIPanel.OnGeometryUpdated: no arguments and no result.
    /// </summary>
    private class UIPanel_OnGeometryUpdated_Event : LuaDelegate
    {
        public UIPanel_OnGeometryUpdated_Event(LuaFunction func) : base(func) { }
        public UIPanel_OnGeometryUpdated_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.BeginPCall();
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf()
        {
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UIPanel.OnClippingMoved, passing a UIPanel as the only argument, after self
    /// when a table is bound.
    /// </summary>
    private class UIPanel_OnClippingMoved_Event : LuaDelegate
    {
        public UIPanel_OnClippingMoved_Event(LuaFunction func) : base(func) { }
        public UIPanel_OnClippingMoved_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UIPanel param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UIPanel param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UILabel.ModifierFunc, the only delegate here that maps a string to a string.
    /// The input string is pushed, and the first Lua return value, read with CheckString, is the
    /// string handed back.
    /// </summary>
    private class UILabel_ModifierFunc_Event : LuaDelegate
    {
        public UILabel_ModifierFunc_Event(LuaFunction func) : base(func) { }
        public UILabel_ModifierFunc_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public string Call(string param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            // The result is taken while the returned value is still on the stack; after EndPCall
            // it would be gone.
            string ret = func.CheckString();
            func.EndPCall();
            return ret;
        }

        /// <summary>
        /// With self bound, the input string is the Lua function's second parameter, and the result
        /// is still read from its first return value.
        /// </summary>
        public string CallWithSelf(string param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            string ret = func.CheckString();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// The body for UIWidget.OnDimensionsChanged; nothing is passed beyond the optional table.
    /// </summary>
    private class UIWidget_OnDimensionsChanged_Event : LuaDelegate
    {
        public UIWidget_OnDimensionsChanged_Event(LuaFunction func) : base(func) { }
        public UIWidget_OnDimensionsChanged_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.BeginPCall();
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf()
        {
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UIProgressBar.OnDragFinished: no arguments and no result.
    /// </summary>
    private class UIProgressBar_OnDragFinished_Event : LuaDelegate
    {
        public UIProgressBar_OnDragFinished_Event(LuaFunction func) : base(func) { }
        public UIProgressBar_OnDragFinished_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.BeginPCall();
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf()
        {
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UICenterOnChild.OnCenterCallback, passing a GameObject as the only argument.
    /// </summary>
    private class UICenterOnChild_OnCenterCallback_Event : LuaDelegate
    {
        public UICenterOnChild_OnCenterCallback_Event(LuaFunction func) : base(func) { }
        public UICenterOnChild_OnCenterCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.GameObject param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UnityEngine.GameObject param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UIWrapContent.OnInitializeItem, the widest call here: a GameObject and two
    /// ints, pushed in that order.
    /// </summary>
    private class UIWrapContent_OnInitializeItem_Event : LuaDelegate
    {
        public UIWrapContent_OnInitializeItem_Event(LuaFunction func) : base(func) { }
        public UIWrapContent_OnInitializeItem_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        /// <summary>
        /// Call(go, 3, 7) runs f(go, 3, 7): the GameObject, then param1, then param2.
        /// </summary>
        public void Call(UnityEngine.GameObject param0, int param1, int param2)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// With self bound, the Lua function takes four parameters: the table first, then the
        /// GameObject and the two ints. The ints keep their order, so param1 is the third Lua
        /// parameter and param2 the fourth.
        /// </summary>
        public void CallWithSelf(UnityEngine.GameObject param0, int param1, int param2)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UICamera.GetKeyStateFunc: a KeyCode in, and a boolean read from the first Lua
    /// return value out.
    /// </summary>
    private class UICamera_GetKeyStateFunc_Event : LuaDelegate
    {
        public UICamera_GetKeyStateFunc_Event(LuaFunction func) : base(func) { }
        public UICamera_GetKeyStateFunc_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public bool Call(UnityEngine.KeyCode param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }

        public bool CallWithSelf(UnityEngine.KeyCode param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// The body for UICamera.GetAxisFunc: a string in, and a number out, narrowed to float.
    /// </summary>
    private class UICamera_GetAxisFunc_Event : LuaDelegate
    {
        public UICamera_GetAxisFunc_Event(LuaFunction func) : base(func) { }
        public UICamera_GetAxisFunc_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public float Call(string param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            // CheckNumber gives a double, which is cast down to float here. A Lua result of 0.1
            // comes back as the float nearest 0.1, and a value beyond the float range becomes
            // infinity.
            float ret = (float)func.CheckNumber();
            func.EndPCall();
            return ret;
        }

        public float CallWithSelf(string param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            float ret = (float)func.CheckNumber();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// The body for UICamera.GetAnyKeyFunc: no argument, and a boolean read from the first return
    /// value.
    /// </summary>
    private class UICamera_GetAnyKeyFunc_Event : LuaDelegate
    {
        public UICamera_GetAnyKeyFunc_Event(LuaFunction func) : base(func) { }
        public UICamera_GetAnyKeyFunc_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public bool Call()
        {
            func.BeginPCall();
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }

        public bool CallWithSelf()
        {
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// The body for UICamera.OnScreenResize. This class and the next two, OnCustomInput and
    /// OnSchemeChange, pass nothing but the optional table and read no result.
    /// </summary>
    private class UICamera_OnScreenResize_Event : LuaDelegate
    {
        public UICamera_OnScreenResize_Event(LuaFunction func) : base(func) { }
        public UICamera_OnScreenResize_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.BeginPCall();
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf()
        {
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            func.EndPCall();
        }
    }

    private class UICamera_OnCustomInput_Event : LuaDelegate
    {
        public UICamera_OnCustomInput_Event(LuaFunction func) : base(func) { }
        public UICamera_OnCustomInput_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.BeginPCall();
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf()
        {
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            func.EndPCall();
        }
    }

    private class UICamera_OnSchemeChange_Event : LuaDelegate
    {
        public UICamera_OnSchemeChange_Event(LuaFunction func) : base(func) { }
        public UICamera_OnSchemeChange_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.BeginPCall();
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf()
        {
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UICamera.VoidDelegate: one GameObject is passed and no result is read.
    /// </summary>
    private class UICamera_VoidDelegate_Event : LuaDelegate
    {
        public UICamera_VoidDelegate_Event(LuaFunction func) : base(func) { }
        public UICamera_VoidDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.GameObject param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UnityEngine.GameObject param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UICamera.BoolDelegate: a GameObject and then a bool, so with self bound the
    /// bool is the third Lua parameter.
    /// </summary>
    private class UICamera_BoolDelegate_Event : LuaDelegate
    {
        public UICamera_BoolDelegate_Event(LuaFunction func) : base(func) { }
        public UICamera_BoolDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.GameObject param0, bool param1)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UnityEngine.GameObject param0, bool param1)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UICamera.FloatDelegate: a GameObject, then a float, pushed in that order.
    /// </summary>
    private class UICamera_FloatDelegate_Event : LuaDelegate
    {
        public UICamera_FloatDelegate_Event(LuaFunction func) : base(func) { }
        public UICamera_FloatDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.GameObject param0, float param1)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UnityEngine.GameObject param0, float param1)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UICamera.VectorDelegate: a GameObject, then a Vector2.
    /// </summary>
    private class UICamera_VectorDelegate_Event : LuaDelegate
    {
        public UICamera_VectorDelegate_Event(LuaFunction func) : base(func) { }
        public UICamera_VectorDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.GameObject param0, UnityEngine.Vector2 param1)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UnityEngine.GameObject param0, UnityEngine.Vector2 param1)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UICamera.ObjectDelegate: two GameObjects, pushed in the order the delegate
    /// declares them. Swapping the pushes would swap what Lua sees as first and second.
    /// </summary>
    private class UICamera_ObjectDelegate_Event : LuaDelegate
    {
        public UICamera_ObjectDelegate_Event(LuaFunction func) : base(func) { }
        public UICamera_ObjectDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.GameObject param0, UnityEngine.GameObject param1)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UnityEngine.GameObject param0, UnityEngine.GameObject param1)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UICamera.KeyCodeDelegate: a GameObject, then a KeyCode.
    /// </summary>
    private class UICamera_KeyCodeDelegate_Event : LuaDelegate
    {
        public UICamera_KeyCodeDelegate_Event(LuaFunction func) : base(func) { }
        public UICamera_KeyCodeDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.GameObject param0, UnityEngine.KeyCode param1)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UnityEngine.GameObject param0, UnityEngine.KeyCode param1)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UICamera.MoveDelegate: a Vector2 alone, without the GameObject that
    /// VectorDelegate puts in front of it.
    /// </summary>
    private class UICamera_MoveDelegate_Event : LuaDelegate
    {
        public UICamera_MoveDelegate_Event(LuaFunction func) : base(func) { }
        public UICamera_MoveDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Vector2 param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UnityEngine.Vector2 param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// The body for UICamera.GetTouchCountCallback: no argument, and the first Lua return value is
    /// taken as the count.
    /// </summary>
    private class UICamera_GetTouchCountCallback_Event : LuaDelegate
    {
        public UICamera_GetTouchCountCallback_Event(LuaFunction func) : base(func) { }
        public UICamera_GetTouchCountCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public int Call()
        {
            func.BeginPCall();
            func.PCall();
            // Casting the double from CheckNumber to int truncates toward zero: 2.9 gives 2 and
            // -2.9 gives -2. In an unchecked C# conversion, a value outside the int range gives an
            // unspecified result.
            int ret = (int)func.CheckNumber();
            func.EndPCall();
            return ret;
        }

        public int CallWithSelf()
        {
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            int ret = (int)func.CheckNumber();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// The body for UICamera.GetTouchCallback: an int in, and a UICamera.MouseOrTouch out.
    /// </summary>
    private class UICamera_GetTouchCallback_Event : LuaDelegate
    {
        public UICamera_GetTouchCallback_Event(LuaFunction func) : base(func) { }
        public UICamera_GetTouchCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public UICamera.MouseOrTouch Call(int param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            // CheckObject checks the returned value against UICamera.MouseOrTouch before the cast.
            // It runs before EndPCall, so the value is still on the stack.
            UICamera.MouseOrTouch ret = (UICamera.MouseOrTouch)func.CheckObject(typeof(UICamera.MouseOrTouch));
            func.EndPCall();
            return ret;
        }

        public UICamera.MouseOrTouch CallWithSelf(int param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            UICamera.MouseOrTouch ret = (UICamera.MouseOrTouch)func.CheckObject(typeof(UICamera.MouseOrTouch));
            func.EndPCall();
            return ret;
        }
    }

    private partial class System_Predicate_GuildFort_Event
    {
        /// <summary>
        /// Pushes the bound table and then the fort, and returns the Lua function's first return
        /// value read as a boolean, as the other predicate bodies do.
        /// </summary>
        public bool CallWithSelf(GuildFort param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }
    }
}
