/*
 * Drives the in-fight UI for the BingTa fight type. It caches widgets from the window, toggles
 * panels by fight type when the fight starts, and while enabled updates wave, kill and debuff
 * displays from FightEventHub events. OnNewInstance must run before OnShowfinish, which uses
 * SBTaPanel without a null check.
 */
using System;
using UnityEngine;
using MelneLor;


public class exui_SBTa {
	GameObject m_EnemyComing;
	GameObject m_SelfDebuff;

	GameObject SBTaPanel;
	UILabel SBTaBociTxt;
	UILabel SBTaKillCountTxt;
	UILabel AddtimeTxt;

	/// <summary>
	/// Tracks whether the handlers are subscribed to FightEventHub, so SetEnable never adds them
	/// twice.
	/// </summary>
	bool IsEnable;

	// instance是单例
	public void OnNewInstance(Wnd instance) {
		m_EnemyComing = instance.FindWidget("defence_widget/enemy_coming");
		m_SelfDebuff = instance.FindWidget("attack_widget/st_debuff");

		SBTaPanel = instance.FindWidget("control_widget/st_info_widget");

		SBTaBociTxt = SBTaPanel.transform.Find("times_bg/txt").GetComponent<UILabel>();
		SBTaKillCountTxt = SBTaPanel.transform.Find("kill_bg/txt").GetComponent<UILabel>();

		AddtimeTxt = SBTaPanel.transform.Find("addtime").GetComponent<UILabel>();
		// This label is a hidden template; OnAddFightTime clones it for each popup.
		AddtimeTxt.gameObject.SetActive (false);
	}

	// instance是单例
	public void OnLostInstance() {
		// Once these are null, the time popup, the wave label update and the kill count update do
		// nothing.
		AddtimeTxt = null;
		SBTaPanel = null;

		SBTaBociTxt = SBTaKillCountTxt = null;
	}

	// 加时间效果
	public void OnAddFightTime(short killSB, float time) {
		if (AddtimeTxt == null) {
			return;
		}
		var trans = AddtimeTxt.transform;
		// The clone gets the template's local position, rotation and parent. Each call makes its
		// own copy, which is destroyed after 3 seconds.
		var go = GameObjectExtension.InstantiateFromPreobj(AddtimeTxt.gameObject, trans.localPosition, trans.localRotation, trans.parent.gameObject);
		// killSB fills argument 0 of string entry 4357, and time fills argument 1.
		go.GetComponent<UILabel>().text = string.Format(SData_Id2String.Single.Get(4357), killSB, time);
		go.SetActive (true);
		GameObjectExtension.PlayUITweens (go, 1);
		UnityEngine.Object.Destroy (go, 3f);
	}

	// 战斗开始时
	public void OnShowfinish() {
		var fightType = AI_Single.Battlefield.GetFightParameter().fightType;
		// 兵踏城
		var isBingTa = fightType == FightType.BingTa;
		// 公会战
		var isGonghui = fightType == FightType.Gonghui;

		// Only BingTa subscribes the handlers; any other type unsubscribes them if they were on.
		SetEnable (isBingTa);
		SBTaPanel.SetActive (isBingTa);
		m_EnemyComing.SetActive (isBingTa);
		m_SelfDebuff.SetActive (isBingTa);

		var stage = wnd_fight.Single.PauseWidget.transform.Find ("stage");
		stage.gameObject.SetActive (!isBingTa);

		// BingTa shows neither right panel, Gonghui shows the guild panel, and any other type
		// shows the 5v5 panel.
		var is5v5 = !isBingTa && !isGonghui;
		wnd_fight.Single.RightHeroPanel.Panel5v5.SetActive (is5v5);
		wnd_fight.Single.RightHeroPanel.PanelGonghui.SetActive (isGonghui);

		if (isBingTa) {
			// A null event only refreshes the wave label, and the kill count label starts at 0.
			OnFightNpcEventDone (null);
			OnKillSBCountChanged (0);
		}
	}

	// 获取到 bufferInfo 的一些参数，且 buff 添加成功时
	void OnAddBuff(ArmyFlag flag, ArmyFlag attackerFlag, int cid, int bid, int skillID, int effectID) {
		var sf = MonoEX.Singleton<SData_Skill>.Single;
        var effect = sf.GetEffect(effectID);
		var skill = sf.Get (skillID);
		// Only a non-IsZengyi effect that the defender side applies to the attacker side is shown;
		// a missing effect is ignored.
		if (effect == null || flag != ArmyFlag.Attacker || effect.IsZengyi || attackerFlag != ArmyFlag.Defender) {
			return;
		}

		var tail = m_SelfDebuff.transform.Find("debuff_txt");
		var txt = tail.GetComponent<UILabel>();
		txt.text = skill.SkillNoteMin;
		GameObjectExtension.PlayUITweens(txt.gameObject, 1);

		var fxs = m_SelfDebuff.transform.Find("debuff_fx/fx").GetComponentsInChildren<ParticleSystem>();
		int count = fxs.Length;
		for (int i = 0; i < count; i++) {
			var fx = fxs[i];
			// Simulate with restart at its default rewinds the system, so a repeated debuff
			// replays from the start. Play(false) skips children because fxs already holds every
			// nested system.
			fx.Simulate(0f, true);
			fx.Play(false);
		}
	}

	// NPC召唤了下一波
	void OnFightNpcEventDone(FightNpcEvent evtInfo) {
		if (SBTaBociTxt != null) {
			string n = string.Format (SData_Id2String.Single.Get (4301), Battlefield.CurrFightNpcEventNum, Battlefield.MaxFightNpcEventNum);
			SBTaBociTxt.text = n;
		}

		// Only defender waves with at least one hero show the first hero's icon, and only if its
		// static data is found.
		if (evtInfo != null && evtInfo.Flag == ArmyFlag.Defender && evtInfo.HeroList.Count > 0) {
			var heroInfo = evtInfo.HeroList [0];
			var data = SData_Hero.Get(heroInfo.staticHeroID);
			if (data != null) {
				LuaHeroInfoLibs.SetHeroIcon (m_EnemyComing.transform.Find ("img").GetComponent<UISprite> (), data);
				GameObjectExtension.PlayUITweens (m_EnemyComing, 1);
			}
		}
	}
	// 杀死SB
	void OnKillSBCountChanged(int num) {
		if (SBTaKillCountTxt == null) {
			return;
		}
		// Entry 4302 takes the kill count as argument 0.
		string n = string.Format (SData_Id2String.Single.Get (4302), num);
		SBTaKillCountTxt.text = n;
	}

	public void SetEnable(bool v) {
		// Repeated calls with the same value change nothing.
		if (IsEnable == v) {
			return;
		}
		IsEnable = v;

		if (IsEnable) {
			// 开启
			FightEventHub.OnFightNpcEventDone += OnFightNpcEventDone;
			FightEventHub.OnKillSBCountChanged += OnKillSBCountChanged;
			FightEventHub.OnAddBuff += OnAddBuff;
		} else {
			// 关闭
			FightEventHub.OnFightNpcEventDone -= OnFightNpcEventDone;
			FightEventHub.OnKillSBCountChanged -= OnKillSBCountChanged;
			FightEventHub.OnAddBuff -= OnAddBuff;
		}
	}
}
