/*
 * Routes game events between C# and Lua through a static table that maps each GameEventType to one
 * QKEvent, created the first time a callback is registered for that type. Registering returns a
 * handle that UnRegGameEvent needs to remove the callback: a new LuaEventCallback for a Lua
 * function, or the passed SharpEventMutiCallback itself. TriggerEvent hands its arguments to every
 * callback of the type, in the order they were added, and does nothing for a type with no entry.
 */
using System.Collections.Generic;

/// <summary>
/// 游戏事件类型
/// </summary>
public enum GameEventType
{
    GET_None,
    GET_CreatePlayer,//创建玩家
    GET_DestroyPlayer,//删除玩家
    GET_StateUpdate,//状态更新
    GET_EnterGuildFort,//进入公会军机处
    GET_StayGuildFort,//停留公会军机处
    GET_ExitGuildFort,//退出公会军机处
    GET_EnterGuildLair,//进入公会老巢
    GET_StayGuildLair,//停留公会老巢
    GET_ExitGuildLair,//退出公会老巢
    GET_EnterCollGFort,//进入占领公会军机处
    GET_StayCollGFort,//停留占领公会军机处
    GET_ExitCollGFort,//退出占领公会军机处
    GET_JoinGuildWar,//加入公会战
    GET_ExitGuildWar,//退出公会战
    GET_ChangeTarget,//更换目标
    GET_SelectGWItem,//选择攻城器械
    GET_SelectTargetStopMove,//移动查找目标找到后停止移动（寻路或搜索）
    GET_MoveState,//战斗移动中状态有变化
    GET_Other,//其他
    GET_Max,
    GET_UdpToWorkState,//Udp切回工作状态
    GET_UdpLinkFailed,  //Udp连接建立失败
    GET_UdpLinkBroken, //Udp连接中断
    GET_ReBuildUdpLink, //重新建立udp连接
    GET_UdpLinkSuccess, //成功建立udp连接
}

public class GameEvent
{
    /// <summary>
    /// One QKEvent per event type, shared by all callers; entries are added on first registration
    /// and never removed, so a type's callbacks stay until each is unregistered.
    /// </summary>
    static Dictionary<GameEventType, QKEvent> gEventDict = new Dictionary<GameEventType, QKEvent>();

    /// <summary>
    /// 注册lua事件
    /// <param name="type">事件类型</param>
    /// </summary>
    public static LuaEventCallback RegGameEvent(GameEventType type, object luaObj, LuaInterface.LuaFunction fun)
    {
        if (gEventDict.ContainsKey(type))
        {
            QKEvent obj = gEventDict[type];
            if (obj == null)
                obj = MemoryManage.Create<QKEvent>(new QKEvent());

            // The Lua overload of QKEvent.AddCallback wraps luaObj and fun in a new
            // LuaEventCallback and returns it; that instance, not the function, is what
            // UnRegGameEvent later removes.
            return obj.AddCallback(luaObj, fun);
        }
        else
        {
            QKEvent obj = MemoryManage.Create<QKEvent>(new QKEvent());
            LuaEventCallback fp = obj.AddCallback(luaObj, fun);
            gEventDict.Add(type, obj);
            return fp;
        }
    }

    /// <summary>
    /// 注册C#事件
    /// <param name="type">事件类型</param>
    /// </summary>
    public static SharpEventMutiCallback RegGameEvent(GameEventType type, SharpEventMutiCallback cbk)
    {
        if (gEventDict.ContainsKey(type))
        {
            QKEvent obj = gEventDict[type];
            if (obj == null)
                obj = MemoryManage.Create<QKEvent>(new QKEvent());

            obj.AddCallback(cbk as IEventCallback);
        }
        else
        {
            QKEvent obj = MemoryManage.Create<QKEvent>(new QKEvent());
            obj.AddCallback(cbk as IEventCallback);
            gEventDict.Add(type, obj);
        }
        // The same delegate object is returned, so one reference serves for both registering and
        // removing it.
        return cbk;
    }

    public static void UnRegGameEvent(GameEventType type, LuaEventCallback cbk)
    {
        if (cbk == null)
            return;

        if (gEventDict.ContainsKey(type))
        {
            QKEvent obj = gEventDict[type];
            if (obj == null)
                return;

            obj.RemoveCallback(cbk);
        }
    }

    public static void UnRegGameEvent(GameEventType type, SharpEventMutiCallback cbk)
    {
        if (cbk == null)
            return;

        if (gEventDict.ContainsKey(type))
        {
            QKEvent obj = gEventDict[type];
            if (obj == null)
                return;

            obj.RemoveCallback(cbk as IEventCallback);
        }
    }

    /// <summary>
    /// Because obj is already an object[], QKEvent.Call(params object[]) receives it unchanged, so
    /// TriggerEvent(GET_ChangeTarget, a, b) gives each callback the array {a, b}.
    /// </summary>
    public static void TriggerEvent(GameEventType type, params object[] obj)
    {
        if (gEventDict.ContainsKey(type))
        {
            QKEvent e = gEventDict[type];
            if (e != null)
            {
                e.Call(obj);
            }
        }
    }
}
