/*
 * Holds the static state of a factory keyed by delegate type: a public dictionary that maps a
 * System.Type to a DelegateCreate, one shared DelegateFactory instance, and one private static
 * slot for each delegate type in use (system, Unity, NGUI-style UI, networking and game types).
 * Init is the entry point and simply runs Register. Because the dictionary and the shared instance
 * are static field initializers, the runtime sets them up before any static member, Init included,
 * is first used. Callers need no setup beyond calling Init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class DelegateFactory {
    /// <summary>
    /// Public and static, so every caller shares and can change the one map, with one
    /// DelegateCreate per Type key. Dictionary.Add throws ArgumentException on a key that is
    /// already present, while assigning through the indexer replaces the existing entry.
    /// </summary>
    public static Dictionary<Type, DelegateCreate> dict = new Dictionary<Type, DelegateCreate>();
    /// <summary>
    /// Created once during static initialization of the class, so it already exists by the time
    /// Init runs.
    /// </summary>
    private static DelegateFactory factory = new DelegateFactory();
    /// <summary>
    /// Each cached field below starts as null, the default for a static delegate field. Each holds
    /// at most one delegate of its exact type, so assigning a new one replaces the old value.
    /// </summary>
    private static System.Action cachedAction;
    private static UnityEngine.Events.UnityAction cachedUnityAction;
    /// <summary>
    /// The Int32 group pairs the Predicate, Action and Comparison shapes with a Func from Int32 to
    /// Int32. The first three are the delegate types that List&lt;Int32&gt; methods such as Find,
    /// ForEach and Sort take.
    /// </summary>
    private static System.Predicate<Int32> cachedPredicateInt;
    private static System.Action<Int32> cachedActionInt;
    private static System.Comparison<Int32> cachedComparisonInt;
    private static System.Func<Int32, Int32> cachedFuncIntInt;
    private static OnResponse cachedOnResponse;
    private static OnUdpMessage cachedOnUdpMessage;
    /// <summary>
    /// Unity engine callback types (camera, application, audio clip) each get their own slot,
    /// because delegate types with the same signature still cannot be assigned to one another.
    /// </summary>
    private static UnityEngine.Camera.CameraCallback cachedCameraCallback;
    private static UnityEngine.Application.LowMemoryCallback cachedLowMemoryCallback;
    private static UnityEngine.Application.AdvertisingIdentifierCallback cachedAdvertisingIdentifierCallback;
    private static UnityEngine.Application.LogCallback cachedLogCallback;
    private static UnityEngine.AudioClip.PCMReaderCallback cachedPCMReaderCallback;
    private static UnityEngine.AudioClip.PCMSetPositionCallback cachedPCMSetPositionCallback;
    private static QKUIScrollView.OnDragNotification cachedQKUIScrollViewOnDragNotification;
    private static UIPanel.OnGeometryUpdated cachedUIPanelOnGeometryUpdated;
    private static UIPanel.OnClippingMoved cachedUIPanelOnClippingMoved;
    private static UILabel.ModifierFunc cachedUILabelModifierFunc;
    private static UIWidget.OnDimensionsChanged cachedUIWidgetOnDimensionsChanged;
    private static UIWidget.OnPostFillCallback cachedUIWidgetOnPostFillCallback;
    private static UIDrawCall.OnRenderCallback cachedUIDrawCallOnRenderCallback;
    private static UIWidget.HitCheck cachedUIWidgetHitCheck;
    private static UIGrid.OnReposition cachedUIGridOnReposition;
    private static System.Comparison<UnityEngine.Transform> cachedComparisonTransform;
    private static UIInput.OnValidate cachedUIInputOnValidate;
    private static WndManage.Evt_WndDestroy cachedWndManageEvtWndDestroy;
    private static System.Action<Wnd> cachedActionWnd;
    private static wnd_MsgBox.OnMsgBoxClose cachedMsgBoxOnMsgBoxClose;
    private static System.Action<UnityEngine.GameObject, String> cachedActionGameObjectString;
    private static UIScrollView.OnDragNotification cachedUIScrollViewOnDragNotification;
    private static EventDelegate.Callback cachedEventDelegateCallback;
    private static UIToggle.Validate cachedUIToggleValidate;
    private static UITable.OnReposition cachedUITableOnReposition;
    private static QKSDKUtils.QKCommand.QKCommandListener cachedQKCommandListener;
    /// <summary>
    /// From here on, an element type such as FightNpcEvent, Char or Byte often gets a Predicate,
    /// Action and Comparison triple. These match the delegate parameters of the generic
    /// List&lt;T&gt; search, iteration and sort methods for that type.
    /// </summary>
    private static System.Predicate<FightNpcEvent> cachedPredicateFightNpcEvent;
    private static System.Action<FightNpcEvent> cachedActionFightNpcEvent;
    private static System.Comparison<FightNpcEvent> cachedComparisonFightNpcEvent;
    private static System.Predicate<Char> cachedPredicateChar;
    private static System.Action<Char> cachedActionChar;
    private static System.Comparison<Char> cachedComparisonChar;
    private static System.Predicate<Byte> cachedPredicateByte;
    private static System.Action<Byte> cachedActionByte;
    private static System.Comparison<Byte> cachedComparisonByte;
    private static System.Predicate<HeroFightResult> cachedPredicateHeroFightResult;
    private static System.Action<HeroFightResult> cachedActionHeroFightResult;
    private static System.Comparison<HeroFightResult> cachedComparisonHeroFightResult;
    private static System.Predicate<ArmySquareInfo> cachedPredicateArmySquareInfo;
    private static System.Action<ArmySquareInfo> cachedActionArmySquareInfo;
    private static System.Comparison<ArmySquareInfo> cachedComparisonArmySquareInfo;
    private static System.Predicate<ArmySquareStageRecover> cachedPredicateArmySquareStageRecover;
    private static System.Action<ArmySquareStageRecover> cachedActionArmySquareStageRecover;
    private static System.Comparison<ArmySquareStageRecover> cachedComparisonArmySquareStageRecover;
    private static UIProgressBar.OnDragFinished cachedUIProgressBarOnDragFinished;
    private static System.Predicate<LM_Skip> cachedPredicateLMSkip;
    private static System.Action<LM_Skip> cachedActionLMSkip;
    private static System.Comparison<LM_Skip> cachedComparisonLMSkip;
    private static OnServerListUpdateFinished cachedOnServerListUpdateFinished;
    /// <summary>
    /// AndroidJavaRunnable and jvalue are Unity's Java-interop types. The jvalue triple follows the
    /// same Predicate, Action and Comparison pattern as the other element types.
    /// </summary>
    private static UnityEngine.AndroidJavaRunnable cachedAndroidJavaRunnable;
    private static System.Predicate<UnityEngine.jvalue> cachedPredicateJvalue;
    private static System.Action<UnityEngine.jvalue> cachedActionJvalue;
    private static System.Comparison<UnityEngine.jvalue> cachedComparisonJvalue;
    private static System.Predicate<QKSDKUtils.QKSDKGameData> cachedPredicateQKSDKGameData;
    private static System.Action<QKSDKUtils.QKSDKGameData> cachedActionQKSDKGameData;
    private static System.Comparison<QKSDKUtils.QKSDKGameData> cachedComparisonQKSDKGameData;
    /// <summary>
    /// UICamera declares many nested delegate types. They cover input queries, screen resize,
    /// scheme change and event notifications with void, bool, float, vector, object, key code and
    /// move payloads, plus touch count and touch lookup, and each one gets its own slot.
    /// </summary>
    private static UICamera.GetKeyStateFunc cachedUICameraGetKeyStateFunc;
    private static UICamera.GetAxisFunc cachedUICameraGetAxisFunc;
    private static UICamera.GetAnyKeyFunc cachedUICameraGetAnyKeyFunc;
    private static UICamera.OnScreenResize cachedUICameraOnScreenResize;
    private static UICamera.OnCustomInput cachedUICameraOnCustomInput;
    private static UICamera.OnSchemeChange cachedUICameraOnSchemeChange;
    private static UICamera.VoidDelegate cachedUICameraVoidDelegate;
    private static UICamera.BoolDelegate cachedUICameraBoolDelegate;
    private static UICamera.FloatDelegate cachedUICameraFloatDelegate;
    private static UICamera.VectorDelegate cachedUICameraVectorDelegate;
    private static UICamera.ObjectDelegate cachedUICameraObjectDelegate;
    private static UICamera.KeyCodeDelegate cachedUICameraKeyCodeDelegate;
    private static UICamera.MoveDelegate cachedUICameraMoveDelegate;
    private static UICamera.GetTouchCountCallback cachedUICameraGetTouchCountCallback;
    private static UICamera.GetTouchCallback cachedUICameraGetTouchCallback;
    private static System.Action<UnityEngine.WWW> cachedActionWWW;
    private static System.Action<Single> cachedActionSingle;
    private static SpringPanel.OnFinished cachedSpringPanelOnFinished;
    private static UICenterOnChild.OnCenterCallback cachedUICenterOnChildOnCenterCallback;
    private static NavManager.OnReachDest cachedNavManagerOnReachDest;
    private static System.Predicate<GuildFort> cachedPredicateGuildFort;
    private static System.Action<GuildFort> cachedActionGuildFort;
    private static System.Comparison<GuildFort> cachedComparisonGuildFort;
    private static System.Predicate<UnityEngine.GameObject> cachedPredicateGameObject;
    private static System.Action<UnityEngine.GameObject> cachedActionGameObject;
    private static System.Comparison<UnityEngine.GameObject> cachedComparisonGameObject;
    private static OnHttpRequestFinish cachedOnHttpRequestFinish;
    private static System.AsyncCallback cachedAsyncCallback;
    private static System.Action<String, Single> cachedActionStringSingle;
    /// <summary>
    /// The three TcpIPClientBackUp delegates cover close, receive and connect notifications. They
    /// are stored in separately named fields that drop the BackUp part of the type name.
    /// </summary>
    private static MonoEX.TcpIPClientBackUp.OnClose cachedTcpClientOnClose;
    private static MonoEX.TcpIPClientBackUp.OnRecv cachedTcpClientOnRecv;
    private static MonoEX.TcpIPClientBackUp.OnConn cachedTcpClientOnConn;
    private static System.Action<UnityEngine.Vector3> cachedActionVector3;
    private static UIWrapContent.OnInitializeItem cachedUIWrapContentOnInitializeItem;

    /// <summary>
    /// By the time this body runs, dict and factory are already initialized, so Register can use
    /// both. Init adds no guard of its own, so each call runs Register again.
    /// </summary>
    public static void Init() {
        Register();
    }
}
