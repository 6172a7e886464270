/*
 * Describes one scripted NPC battle event: a trigger kind with a string parameter, the side it
 * belongs to, formation data, and the hero and soldier collections it carries.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightNpcEvent
{
    /// <summary>
    /// Values start at 1, so default(TriggerType) is an unnamed 0; the Trigger field below starts
    /// at Time instead.
    /// </summary>
    public enum TriggerType
    {
        Time = 1,       // 时间
        HeroDie = 2,    // 英雄死亡
        SDRelease = 3,  // 释放N个大招
        SoldiersNum = 4,   // 士兵数量
        SoldiersDieNum = 5, // 死亡士兵数量
    }
    public int EventID;       // 事件ID
    public TriggerType Trigger = TriggerType.Time;      // 触发类型
    public string TriggerParam = "1";   // 触发参数
    public ArmyFlag Flag = ArmyFlag.Attacker;      //阵营
    public bool ShowFace;       // 是否显示镜头
    public short ZhenfaID;       // 阵法ID
    public short ZhenfaIdx;		// 阵法位置

    public int EventAudio = -1;//出现时播放的对话，-1表示不播放
    public float HeroModulus = 1.0f;//生成英雄的加成系数
    public List<ArmySquareInfo> HeroList = PrivaLix.Create<List<ArmySquareInfo>>();
    public int[] soldiers = PrivaLix.Create<int[]>(new int[10]);
}
