/*
 * Holds the settings for one fight: Zhenfa IDs and indexes for each side, per-side soldier and
 * hero multipliers, starting HP ratios, scene and music, fight type, time limit, NPC events and
 * victory-condition bitmasks. Nearly every member is a plain get/set property over a field, and
 * the field initializers supply the defaults. Those defaults are 1 for majesty levels, multipliers
 * and HP ratios, and -1 for the key-unit values and fight time. Victory conditions build up as
 * VictoryCondition flags OR-ed into two int masks. Clone produces a new instance with the lists
 * refilled and most values copied. It also writes the key-unit values into AI_Single.Battlefield
 * as a side effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightParameter
{
    private short leftZhenfaID;
    private short rightZhenfaID;
    private short leftZhenfaIdx;
    private short rightZhenfaIdx;
    /// <summary>
    /// Both majesty levels start at 1, not 0. Clone does not copy them, so a clone keeps the value
    /// it was created with.
    /// </summary>
    private short leftMajestyLevel = 1;
    private short rightMajestyLevel = 1;
    /// <summary>
    /// squares and npcEvents are obtained through PrivaLix.Create. Clone calls Count on this
    /// instance's lists and Add on the new instance's lists, so both sides must be non-null when
    /// Clone runs.
    /// </summary>
    private List<ArmySquareInfo> squares = PrivaLix.Create<List<ArmySquareInfo>>(new List<ArmySquareInfo>());
    private ZhenfaInfo.ZhenfaTypeEnum oWLeftZhenfaType = ZhenfaInfo.ZhenfaTypeEnum.None;
    /// <summary>
    /// bonusTime defaults to 1 and bonusKillSB to -1. Neither is copied by Clone.
    /// </summary>
    private float bonusTime = 1f;
    private short bonusKillSB = -1;
    /// <summary>
    /// The right-side property over _rightHpBfb is named RightBfb, not RightHpBfb, which matters
    /// when searching for its uses.
    /// </summary>
    private float _leftHpBfb = 1f;
    private float _rightHpBfb = 1f;
    private string m_music;
    private int m_sceneID;
    /// <summary>
    /// m_fightType defaults to FightType.Other. m_tuiguan_zhang, m_tuiguan_jie and stageNumber each
    /// start at 1.
    /// </summary>
    private FightType m_fightType = FightType.Other;
    private int m_tuiguan_zhang = 1;
    private int m_tuiguan_jie = 1;
    private short stageNumber = 1;
    private float leftSoldiersModulus = 1f;
    private float leftHeroModulus = 1f;
    private float rightSoldiersModulus = 1f;
    private float rightHeroModulus = 1f;
    /// <summary>
    /// enemyKeyUnitMaxHP, enemyKeyUnitFID and fightTime all default to -1. Clone copies all three,
    /// and also pushes the two key-unit values into AI_Single.Battlefield.
    /// </summary>
    private int enemyKeyUnitMaxHP = -1;
    private int enemyKeyUnitFID = -1;
    private float fightTime = -1f;
    /// <summary>
    /// Both victory masks start at 0, meaning no condition bits are set. The two KillSB parameters
    /// default to 1.
    /// </summary>
    private int leftVictoryConditionMask;
    private int leftVCParam_KillSB = 1;
    private int rightVictoryConditionMask;
    private List<FightNpcEvent> npcEvents = PrivaLix.Create<List<FightNpcEvent>>();
    /// <summary>
    /// cameraPath starts as string.Empty, while m_music stays null until Music is assigned.
    /// </summary>
    private string cameraPath = string.Empty;
    private bool playShadiAudio;
    private int rightVCParam_KillSB = 1;
    private bool isFastCalculation = false;

    public short LeftMajestyLevel
    {
        get
        {
            return this.leftMajestyLevel;
        }
        set
        {
            this.leftMajestyLevel = value;
        }
    }

    public short RightMajestyLevel
    {
        get
        {
            return this.rightMajestyLevel;
        }
        set
        {
            this.rightMajestyLevel = value;
        }
    }

    public List<ArmySquareInfo> Squares
    {
        get
        {
            return this.squares;
        }
        set
        {
            // Assigning replaces the list reference. Code still holding the old list will not see
            // later changes made through Squares, and assigning null makes a later Clone throw
            // when it reads Count.
            this.squares = value;
        }
    }

    public short LeftZhenfaID
    {
        get
        {
            return this.leftZhenfaID;
        }
        set
        {
            this.leftZhenfaID = value;
        }
    }

    public short RightZhenfaID
    {
        get
        {
            return this.rightZhenfaID;
        }
        set
        {
            this.rightZhenfaID = value;
        }
    }

    public short LeftZhenfaIdx
    {
        get
        {
            return this.leftZhenfaIdx;
        }
        set
        {
            this.leftZhenfaIdx = value;
        }
    }

    public short RightZhenfaIdx
    {
        get
        {
            return this.rightZhenfaIdx;
        }
        set
        {
            this.rightZhenfaIdx = value;
        }
    }

    public ZhenfaInfo.ZhenfaTypeEnum OWLeftZhenfaType
    {
        get
        {
            return this.oWLeftZhenfaType;
        }
        set
        {
            this.oWLeftZhenfaType = value;
        }
    }

    public float BonusTime
    {
        get
        {
            return this.bonusTime;
        }
        set
        {
            this.bonusTime = value;
        }
    }

    public short BonusKillSB
    {
        get
        {
            return this.bonusKillSB;
        }
        set
        {
            this.bonusKillSB = value;
        }
    }

    /// <summary>
    /// 我方 开始战场上血量的比例
    /// </summary>
    public float LeftHpBfb
    {
        get
        {
            return this._leftHpBfb;
        }
        set
        {
            this._leftHpBfb = value;
        }
    }

    /// <summary>
    /// 敌方 开始战场上血量的比例
    /// </summary>
    public float RightBfb
    {
        get
        {
            return this._rightHpBfb;
        }
        set
        {
            this._rightHpBfb = value;
        }
    }

    public string Music
    {
        get
        {
            return this.m_music;
        }
        set
        {
            this.m_music = value;
        }
    }

    /// <summary>
    /// 当前战斗的RPG场景id
    /// </summary>
    public int sceneID
    {
        get
        {
            return this.m_sceneID;
        }
        set
        {
            this.m_sceneID = value;
        }
    }

    /// <summary>
    /// 战斗类型，公会，周常，PVP，打BOSS等等
    /// </summary>
    public FightType fightType
    {
        get
        {
            return this.m_fightType;
        }
        set
        {
            this.m_fightType = value;
        }
    }

    public int tuiguan_zhang
    {
        get
        {
            return this.m_tuiguan_zhang;
        }
        set
        {
            this.m_tuiguan_zhang = value;
        }
    }

    public int tuiguan_jie
    {
        get
        {
            return this.m_tuiguan_jie;
        }
        set
        {
            this.m_tuiguan_jie = value;
        }
    }

    /// <summary>
    /// 在副本战斗中，是第几场战斗
    /// </summary>
    public short StageNumber
    {
        get
        {
            return this.stageNumber;
        }
        set
        {
            this.stageNumber = value;
        }
    }

    /// <summary>
    /// 如果为1.0f，则不变，大于1增加，小于1减少
    /// </summary>
    public float LeftSoldiersModulus
    {
        get
        {
            return this.leftSoldiersModulus;
        }
        set
        {
            this.leftSoldiersModulus = value;
        }
    }

    /// <summary>
    /// 如果为1.0f，则不变，大于1增加，小于1减少
    /// </summary>
    public float LeftHeroModulus
    {
        get
        {
            return this.leftHeroModulus;
        }
        set
        {
            this.leftHeroModulus = value;
        }
    }

    /// <summary>
    /// 如果为1.0f，则不变，大于1增加，小于1减少
    /// </summary>
    public float RightSoldiersModulus
    {
        get
        {
            return this.rightSoldiersModulus;
        }
        set
        {
            this.rightSoldiersModulus = value;
        }
    }

    /// <summary>
    /// 如果为1.0f，则不变，大于1增加，小于1减少
    /// </summary>
    public float RightHeroModulus
    {
        get
        {
            return this.rightHeroModulus;
        }
        set
        {
            this.rightHeroModulus = value;
        }
    }

    public int EnemyKeyUnitMaxHP
    {
        get
        {
            return this.enemyKeyUnitMaxHP;
        }
        set
        {
            this.enemyKeyUnitMaxHP = value;
        }
    }

    public int EnemyKeyUnitFID
    {
        get
        {
            return this.enemyKeyUnitFID;
        }
        set
        {
            this.enemyKeyUnitFID = value;
        }
    }

    public float FightTime
    {
        get
        {
            return this.fightTime;
        }
        set
        {
            this.fightTime = value;
        }
    }

    public bool PlayShadiAudio
    {
        get
        {
            return this.playShadiAudio;
        }
        set
        {
            this.playShadiAudio = value;
        }
    }

    public int LeftVCParam_KillSB
    {
        get
        {
            return this.leftVCParam_KillSB;
        }
        set
        {
            this.leftVCParam_KillSB = value;
        }
    }
    /// <summary>
    /// 右边的胜利条件，如果有一个满足就单位胜利
    /// </summary>
    public int RightVictoryConditionMask
    {
        get
        {
            return this.rightVictoryConditionMask;
        }
        set
        {
            this.rightVictoryConditionMask = value;
        }
    }
    public int LeftVictoryConditionMask
    {
        get
        {
            return this.leftVictoryConditionMask;
        }
        set
        {
            this.leftVictoryConditionMask = value;
        }
    }

    public List<FightNpcEvent> NpcEvents
    {
        get
        {
            return this.npcEvents;
        }
        // Like Squares, this setter swaps the whole list. A null value breaks Clone, which
        // iterates NpcEvents.
        set
        {
            this.npcEvents = value;
        }
    }

    public string CameraPath
    {
        get
        {
            return this.cameraPath;
        }
        set
        {
            this.cameraPath = value;
        }
    }

    public bool IsFastCalculation
    {
        get
        {
            return this.isFastCalculation;
        }
        set
        {
            this.isFastCalculation = value;
        }
    }

    public int RightVCParam_KillSB
    {
        get
        {
            return this.rightVCParam_KillSB;
        }
        set
        {
            this.rightVCParam_KillSB = value;
        }
    }

    public void AddLeftVictoryCondition(VictoryCondition condition)
    {
        // Bits are OR-ed in, so adding the same condition twice leaves the mask unchanged, and
        // nothing here ever clears a bit. For example, a mask of 1 plus a condition whose value is
        // 4 becomes 5.
        this.LeftVictoryConditionMask |= (int)condition;
    }

    public void AddRightVictoryCondition(VictoryCondition condition)
    {
        // Same accumulation as the left side, applied to the right mask.
        this.RightVictoryConditionMask |= (int)condition;
    }

    public FightParameter Clone()
    {
        // fp is created through PrivaLix.Create, and everything below writes into fp.
        // LeftMajestyLevel, RightMajestyLevel, OWLeftZhenfaType, BonusTime and BonusKillSB are
        // never assigned, so fp keeps whatever values it was created with for those five.
        FightParameter fp = PrivaLix.Create<FightParameter>(new FightParameter());

        // Each element is appended to the list fp already holds, so this instance's List objects
        // are not shared with fp. The elements themselves are added as they are. Each count is
        // read once before its loop, and an empty list adds nothing.
        var count = this.Squares.Count;
        for (int i = 0; i < count; i++)
        {
            fp.Squares.Add(this.Squares[i]);
        }

        var count2 = this.NpcEvents.Count;
        for (int j = 0; j < count2; j++)
        {
            fp.NpcEvents.Add(this.NpcEvents[j]);
        }

        fp.LeftZhenfaID = this.LeftZhenfaID;
        fp.RightZhenfaID = this.RightZhenfaID;

        fp.LeftZhenfaIdx = this.LeftZhenfaIdx;
        fp.RightZhenfaIdx = this.RightZhenfaIdx;

        fp.CameraPath = this.CameraPath;

        fp.Music = this.m_music;
        fp.sceneID = this.m_sceneID;

        fp.fightType = this.fightType;
        fp.tuiguan_zhang = this.tuiguan_zhang;
        fp.tuiguan_jie = this.tuiguan_jie;
        
        fp.StageNumber = this.stageNumber;

        fp.RightHeroModulus = this.RightHeroModulus;
        fp.RightSoldiersModulus = this.RightSoldiersModulus;
        fp.LeftHeroModulus = this.LeftHeroModulus;
        fp.LeftSoldiersModulus = this.LeftSoldiersModulus;

        // The HP ratios are written straight to the fields. That has the same effect as assigning
        // LeftHpBfb and RightBfb.
        fp._leftHpBfb = this._leftHpBfb;
        fp._rightHpBfb = this._rightHpBfb;
        fp.PlayShadiAudio = this.playShadiAudio;

        fp.FightTime = this.fightTime;

        fp.EnemyKeyUnitFID = this.enemyKeyUnitFID;
        // Besides filling fp, this line and the max-HP line below write the key-unit FID and max
        // HP into AI_Single.Battlefield. Every Clone call therefore changes state outside both
        // objects, even if the clone is thrown away.
        AI_Single.Battlefield.EnemyKeyUnitFID = this.enemyKeyUnitFID;

        fp.EnemyKeyUnitMaxHP = this.enemyKeyUnitMaxHP;
        AI_Single.Battlefield.EnemyKeyUnitFMaxHP = this.enemyKeyUnitMaxHP;

		//胜利条件
        fp.LeftVictoryConditionMask = this.leftVictoryConditionMask;
        fp.LeftVCParam_KillSB = this.leftVCParam_KillSB;
        
		// The masks are copied as whole ints, so every victory-condition bit set on this instance
		// carries over to the clone together with its KillSB parameter.
		fp.RightVictoryConditionMask = this.rightVictoryConditionMask;
        fp.RightVCParam_KillSB = this.rightVCParam_KillSB;
        fp.IsFastCalculation = IsFastCalculation;

        return fp;
    }
}
