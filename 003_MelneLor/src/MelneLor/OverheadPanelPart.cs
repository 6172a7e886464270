/*
 * Drives one hero's overhead battle UI from display keys. The constructor finds child widgets by
 * path in the panel object and registers two PosTrack2D trackers that follow the hero's 3D actor:
 * the panel at height 18 and a burst prefab at 20, each plus the hero's data offset. It also
 * builds pooled floating-number labels and registers the hero on the left panel for the attacking
 * side or the right panel otherwise. OnKeyChanged is the main entry: each key updates the side
 * panel, pops numbers or texts, tweens the HP bar, or on zero HP plays the death tweens and raises
 * a die event. OnUISet3DPos rewrites recorded widget depths from distance, and a static counter
 * keeps popups above them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using DG.Tweening;
using Object = UnityEngine.Object;

namespace MelneLor
{
    /// <summary>
    /// 可视化，表现层
    /// </summary>
    class OverheadPanelPart : IDisplayPart
    {
        /// <summary>
        /// Per-panel depth band taken from VisibleMode.NextOverheadDepth, which advances by 50 for
        /// each panel. If the first panel gets N, the next gets N+50, so panels at equal distance
        /// still layer apart.
        /// </summary>
        private int position_depth;
        /// <summary>
        /// Set from each HP key and cleared on StageStart. While true, SetBrightness leaves
        /// spelling unchanged and SetLocked always hides locked.
        /// </summary>
        private bool IsHeroDead = false;//武将死亡

        //***挂到武将3D模型上
        private GameObject panel;//将上贴的界面
        /// <summary>
        /// Tweeners on this side's HP bar object, played forward once when HP reaches zero.
        /// </summary>
        private UITweener[] heroTweeners;

        //***挂到panel上（简易血条时就是panel）
        private UIProgressBar panelHpProgressBar;
        /// <summary>
        /// Bar on the "mg" child of this side's HP object. It is hidden on death and follows
        /// SetAlpha. The HP tween drives panelHpProgressBar, not this bar.
        /// </summary>
        private UIProgressBar harmProgressBar;

        /// <summary>
        /// Six pools, each built from one template label with 2.0f. Damage numbers pick a pool by
        /// side and by isGeneralAttack; heals and power gains each have their own pool.
        /// </summary>
        ObjUsePool AddHPCtrl;
        ObjUsePool GenAddATKHPCtrl;
        ObjUsePool GenAddSkillHPCtrl;
        ObjUsePool AddSkillHPCtrl;
        ObjUsePool AddATKHPCtrl;
        ObjUsePool AddPowerCtrl;

        UITweener[] skillUlTweeners;
        UITweener[] deadTweeners;
        PosTrack2D positionTrack;
        PosTrack2D positionTrack2;
        GameObject herobsPrefab;
        /// <summary>
        /// Flash tweens with tweenGroup 0 under this side's HP object, restarted on every HP loss.
        /// </summary>
        UITweener[] hpEffTweenList;
        UITweener[] texingTweenstxts;
        UITweener[] bishatxts;


        GameObject dead;
        GameObject shoudongTxt;
        GameObject texingTxt;
        GameObject bishaTxt;

        GameObject spelling;
        GameObject locked;
        private UILabel shoudongLabel;
        private UILabel texingLabel;
        private UILabel bishaLabel;
        private float hpTime;
        private Tweener hpProgressTween;
        /// <summary>
        /// Running DOTween on the HP bar value. Its OnKill callback sets it back to null, so a
        /// non-null value means a tween may still be active.
        /// </summary>
        private Tweener harmProgressTween;
        private OverheadPanelResources _resources;
        private UISprite sprite;
        private UISprite spriteCircle;
        private GameObject headGameObject;
        private GameObject Arrow;
        private int ShoudongSkillUICount;

        /// <summary>
        /// Each widget paired with its depth relative to its group's base widget, recorded once in
        /// the constructor. OnUISet3DPos adds these offsets to a new base so each group keeps its
        /// internal layering.
        /// </summary>
        private List<KeyValuePair<UIWidget, int>> depthKeeper = MemoryManage.Create<List<KeyValuePair<UIWidget, int>>>(new List<KeyValuePair<UIWidget, int>>());
        private int lastBuffSkillID = -1;

        /// <summary>
        /// Power bar helper. This part forwards Update, OnKeyChanged, SetAlpha and Destroy to it.
        /// </summary>
        private OverheadPowerBar tborderRapirs;

        public OverheadPanelPart(Camera camera3D, Camera camera2D, PosTrack2DManage manage, OverheadPanelResources resources, GameObject panelObj)
        {
            panel = panelObj;

            IHeroInfo heroInfo = SData_Hero.Get(resources.DataID);
            // The data offset is scaled by a tenth. An OverheadPanelOffset of 35 adds 3.5, moving
            // the panel's YOffset3D from 18 to 21.5.
            float heroOffset = heroInfo.OverheadPanelOffset / 10f;

            positionTrack = MemoryManage.Create<PosTrack2D>(new PosTrack2D());
            positionTrack.Obj2D = panelObj;

            Transform trans;
            float width;
            DP_BattlefieldDraw.Single.VisibleMode.GetActorTransform(resources.HeroActorID, out trans, out width);

            // The panel tracks the hero actor's transform. IsTrue3D is false here and true for the
            // burst tracker below.
            positionTrack.Obj3D = trans.gameObject;
            positionTrack.YOffset3D = 18f + heroOffset;
            positionTrack.Camera3D = camera3D;
            positionTrack.Camera2D = camera2D;
            positionTrack.IsTrue3D = false;
            manage.Add(positionTrack);


            // Burst prefab for this hero. OnIntonate shows and hides it during casting, and
            // Destroy removes it.
            herobsPrefab = wnd_hbburst.Single.CreateHerobanshen(resources.DataID);



            positionTrack2 = MemoryManage.Create<PosTrack2D>(new PosTrack2D());
            positionTrack2.Obj2D = herobsPrefab;

            float width2;
            Transform trans2;
            DP_BattlefieldDraw.Single.VisibleMode.GetActorTransform(resources.HeroActorID, out trans2, out width2);

            positionTrack2.Obj3D = trans2.gameObject;
            positionTrack2.YOffset3D = 20f + heroOffset;
            positionTrack2.Camera3D = camera3D;
            positionTrack2.Camera2D = camera2D;
            positionTrack2.IsTrue3D = true;
            manage.Add(positionTrack2);



            // Each of these paths must exist under the panel: Find returns null for a missing
            // child, and .gameObject then throws.
            dead = panelObj.transform.Find("dead").gameObject;
            GameObject addhp_txt = panelObj.transform.Find("flytxt/jia_num").gameObject;
            GameObject hp_txt = panelObj.transform.Find("flytxt/energy_num").gameObject;
            GameObject ATKaddhp_txt = panelObj.transform.Find("flytxt/player_skill").gameObject;
            GameObject Skilladdhp_txt = panelObj.transform.Find("flytxt/player_atk").gameObject;
            GameObject ATKddhp_txt = panelObj.transform.Find("flytxt/enemy_skill").gameObject;
            GameObject Skilladdhp_txt2 = panelObj.transform.Find("flytxt/enemy_atk").gameObject;
            shoudongTxt = panelObj.transform.Find("flytxt/shoudong_txt").gameObject;
            texingTxt = panelObj.transform.Find("flytxt/texing_txt").gameObject;
            bishaTxt = panelObj.transform.Find("flytxt/bisha_txt").gameObject;
            spelling = panelObj.transform.Find("spelling").gameObject;
            locked = panelObj.transform.Find("locked").gameObject;

            spelling.SetActive(false);
            // IsHeroDead is still false at this point, so this hides the locked marker.
            SetLocked(false);

            // Tweeners and labels are cached so PopupText keys can set the text and restart the
            // animation without further lookups.
            skillUlTweeners = shoudongTxt.GetComponents<UITweener>();
            shoudongLabel = shoudongTxt.GetComponent<UILabel>();

            texingTweenstxts = texingTxt.GetComponents<UITweener>();
            texingLabel = texingTxt.GetComponent<UILabel>();

            bishatxts = bishaTxt.GetComponents<UITweener>();
            bishaLabel = bishaTxt.GetComponent<UILabel>();

            Transform headTransform = panel.transform.Find("head");
            headGameObject = headTransform == null ? null : headTransform.gameObject;
            

            Transform ArrowAic = panel.transform.Find("JT");
            Arrow = ArrowAic == null ? null : ArrowAic.gameObject;

            if (headGameObject != null)
            {
                spriteCircle = headGameObject.GetComponent<UISprite>();
                LuaHeroInfoLibs.SetHeroIconCirclemask(spriteCircle, heroInfo);
            }

            sprite = Arrow.GetComponent<UISprite>();
            // The arrow sprite points by side: "QL" for the attacker, "QR" otherwise.
            sprite.spriteName = resources.IsAttack ? "QL" : "QR";


            // Templates stay hidden. Each popup places a pooled object under its template's parent
            // with the template's local transform.
            addhp_txt.SetActive(false);
            hp_txt.SetActive(false);
            ATKaddhp_txt.SetActive(false);
            Skilladdhp_txt.SetActive(false);
            ATKddhp_txt.SetActive(false);
            Skilladdhp_txt2.SetActive(false);


            // By the code, GenAddATKHPCtrl uses enemy_atk, GenAddSkillHPCtrl uses enemy_skill,
            // AddSkillHPCtrl uses player_atk, AddATKHPCtrl uses player_skill, AddHPCtrl uses
            // jia_num and AddPowerCtrl uses energy_num.
            AddHPCtrl = MemoryManage.Create<ObjUsePool>(new ObjUsePool(2.0f, addhp_txt));
            GenAddATKHPCtrl = MemoryManage.Create<ObjUsePool>(new ObjUsePool(2.0f, Skilladdhp_txt2));
            GenAddSkillHPCtrl = MemoryManage.Create<ObjUsePool>(new ObjUsePool(2.0f, ATKddhp_txt));
            AddSkillHPCtrl = MemoryManage.Create<ObjUsePool>(new ObjUsePool(2.0f, Skilladdhp_txt));
            AddATKHPCtrl = MemoryManage.Create<ObjUsePool>(new ObjUsePool(2.0f, ATKaddhp_txt));
            AddPowerCtrl = MemoryManage.Create<ObjUsePool>(new ObjUsePool(2.0f, hp_txt));

            shoudongTxt.SetActive(false);
            texingTxt.SetActive(false);
            bishaTxt.SetActive(false);


            _resources = resources;

            // Takes the current depth band, then reserves 50 steps for the next panel.
            position_depth = DP_BattlefieldDraw.Single.VisibleMode.NextOverheadDepth;
            DP_BattlefieldDraw.Single.VisibleMode.NextOverheadDepth += 50;

            //HP Progress Bar
            Transform tr = panelObj.transform.Find("hp");
            GameObject panelHpObj = tr == null ? null : tr.gameObject;
            GameObject harmHpObj = panelObj.transform.Find("hp_enemy").gameObject;

            List<UITweener> flashTweens = MemoryManage.Create<List<UITweener>>(new List<UITweener>());
            // Only one HP bar is visible: hp_enemy for the defender, and hp, when present, for the
            // attacker.
            harmHpObj.SetActive(!_resources.IsAttack);
            if (panelHpObj != null)
            {
                panelHpObj.SetActive(_resources.IsAttack);
                panelHpProgressBar = panelHpObj.GetComponent<UIProgressBar>();
                panelHpProgressBar.alpha = 1;
            }

            UIProgressBar hurtedHpBar = harmHpObj.GetComponent<UIProgressBar>();
            hurtedHpBar.alpha = 1;

            Transform hpEffTrans;
            if (_resources.IsAttack)
            {
                // Attacker branch: registers on the left panel with SDDirChoice, and takes
                // tweeners and flash tweens from the hp object, which must exist here.
                wnd_fight.Single.LeftHeroPanel.Add(_resources.Fid, _resources.Cid, _resources.DataID, _resources.HeroActorID, _resources.xj, _resources.jj, _resources.heroLvl, _resources.ShoudongIsCD, _resources.SDDirChoice);
                heroTweeners = panelHpObj.GetComponents<UITweener>();
                hpEffTrans = panelHpObj.transform.Find("mg");

                UITweener[] tweeners = panelHpObj.transform.Find("flash").GetComponents<UITweener>();
                flashTweens.AddRange(tweeners);
            }
            else
            {
                wnd_fight.Single.RightHeroPanel.Add(
                    _resources.Fid, _resources.Cid, _resources.DataID, _resources.HeroActorID, _resources.xj, _resources.jj, _resources.heroLvl, _resources.ShoudongIsCD, _resources.ShoudongIsNengliang);
                // On the defender side the hp_enemy bar becomes panelHpProgressBar, so later HP
                // tweens, depth and alpha all apply to it.
                panelHpProgressBar = hurtedHpBar;
                heroTweeners = harmHpObj.GetComponents<UITweener>();
                hpEffTrans = harmHpObj.transform.Find("mg");

                UITweener[] tweeners = harmHpObj.transform.Find("flash").GetComponents<UITweener>();
                flashTweens.AddRange(tweeners);
            }

            //去掉group被设置过的flash tween
            for (int i = 0; i < flashTweens.Count;)
            {
                if (flashTweens[i].tweenGroup != 0)
                {
                    flashTweens.RemoveAt(i);
                    continue;
                }

                i += 1;
            }

            hpEffTweenList = flashTweens.ToArray();


            harmProgressBar = hpEffTrans.GetComponent<UIProgressBar>();
            harmProgressBar.alpha = 1;


            // Without a head there are no death tweeners, and the death loop does nothing.
            deadTweeners = headGameObject == null ? MemoryManage.CreateArray<UITweener>(0) : headGameObject.GetComponents<UITweener>();

            // 初始化将上贴图控制项
            {
                UIWidget[] widgets = panelHpProgressBar.GetComponentsInChildren<UIWidget>();
                // HP bar widgets are measured from the background widget's depth. A background at
                // depth 10 and a child at depth 12 store offset 2.
                int baseDepth = panelHpProgressBar.backgroundWidget.depth;
                foreach (UIWidget widget in widgets)
                {
                    depthKeeper.Add(MemoryManage.Create<KeyValuePair<UIWidget, int>>(new KeyValuePair<UIWidget, int>(widget, widget.depth - baseDepth)));
                }
            }

            if (headGameObject != null)
            {
                UIWidget[] widgets = headGameObject.GetComponentsInChildren<UIWidget>();
                // Head widgets are measured from the circle mask sprite, which is set whenever
                // head exists.
                int baseDepth = spriteCircle.depth;
                foreach (UIWidget widget in widgets)
                {
                    depthKeeper.Add(MemoryManage.Create<KeyValuePair<UIWidget, int>>(new KeyValuePair<UIWidget, int>(widget, widget.depth - baseDepth)));
                }
            }

            {
                UIWidget[] widgets = spelling.GetComponentsInChildren<UIWidget>();
                // Spelling and locked widgets are measured from the depth of their own root
                // widget.
                int baseDepth = spelling.GetComponent<UIWidget>().depth;
                foreach (UIWidget widget in widgets)
                {
                    depthKeeper.Add(MemoryManage.Create<KeyValuePair<UIWidget, int>>(new KeyValuePair<UIWidget, int>(widget, widget.depth - baseDepth)));
                }
            }
            
            {
                UIWidget[] widgets = locked.GetComponentsInChildren<UIWidget>();
                int baseDepth = locked.GetComponent<UIWidget>().depth;
                foreach (UIWidget widget in widgets)
                {
                    depthKeeper.Add(MemoryManage.Create<KeyValuePair<UIWidget, int>>(new KeyValuePair<UIWidget, int>(widget, widget.depth - baseDepth)));
                }
            }

            // The power bar is built last, after the panel's own children are set up.
            tborderRapirs = MemoryManage.Create<OverheadPowerBar>(new OverheadPowerBar(panelObj, _resources.IsAttack, _resources.Cid));
        }

        /// <summary>
        /// This is shared by all panels and increases on every floating number, so each new number
        /// draws above earlier numbers and above every bar depth. Base depths sit around 9,000,000
        /// minus distance×100, above this starting value, so OnUISet3DPos raises it past each bar
        /// depth it sets.
        /// </summary>
        static int max_depth = 5000000;

        public void OnTransformChanged()
        {
        }

        public void Update(float realTime)
        {
            tborderRapirs.Update(realTime);
        }

        public void OnYChanged(float value)
        {
        }

        public void SetBrightness(float val)
        {
            // Spelling appears only above 1.2 while the hero is alive. A value of 1.2 keeps it
            // hidden and 1.25 shows it; once dead, its state is left as it is.
            if (null != spelling && !IsHeroDead)
            {
                spelling.SetActive(val > 1.2f);
            }
        }

        public void OnUISet3DPos(Vector3 v)
        {
            float zdis = v.z;
            float dis = Vector3.Distance(DP_BattlefieldDraw.Single.VisibleMode.BattlefieldCenter3D.transform.position, v);
            // Nearer panels get higher depth. At distance 12.5 with position_depth 100, bdepth is
            // 9,000,000 − 1,250 + 100 = 8,998,850.
            int bdepth = (int)(9000000f - dis * 100 + position_depth);

            for (int i = 0, imax = depthKeeper.Count; i < imax; i++)
            {
                KeyValuePair<UIWidget, int> kp = depthKeeper[i];
                // A widget with offset 2 then gets 8,998,852, and max_depth rises to at least
                // 8,998,853.
                kp.Key.depth = bdepth + kp.Value;
                max_depth = Math.Max(max_depth, kp.Key.depth + 1);
            }
        }

        public void OnKeyChanged(DP_Key key)
        {
            // The power bar sees every key first. Key types not listed below change nothing else.
            tborderRapirs.OnKeyChanged(key);

            switch (key.KeyType)
            {
                case DPKeyType.ShoudongIcon:

                    if (_resources.IsAttack)
                    {
                        wnd_fight.Single.LeftHeroPanel.ShowShoudongIcon(_resources.Cid);
                    }
                    else
                    {
                        wnd_fight.Single.RightHeroPanel.ShowShoudongIcon(_resources.Cid);
                    }
                    // Running count of icons shown for this panel, passed to the event. The third
                    // show sends 3.
                    ShoudongSkillUICount++;
                    // 战报-出手技能 
                    FightEventHub.RaiseShoudongActive(_resources.IsAttack ? ArmyFlag.Attacker : ArmyFlag.Defender, _resources.DataID, ShoudongSkillUICount);
                    break;
                case DPKeyType.HideShoudongIcon:
                    if (_resources.IsAttack)
                    {
                        wnd_fight.Single.LeftHeroPanel.HideShoudongIcon(_resources.Cid);
                    }
                    else
                    {
                        wnd_fight.Single.RightHeroPanel.HideShoudongIcon(_resources.Cid);
                    }
                    break;
                case DPKeyType.StageStart:
                    if (_resources.IsAttack)
                    {
                        //开始回合UI表现
                        if (!wnd_fight.Single.LeftHeroPanel.HasFocus)
                        {
                            wnd_fight.Single.LeftHeroPanel.SetFocus(_resources.Cid, _resources.focusID);
                        }
                    }
                    IsHeroDead = false; //新开一个回合，武将没死，也是有可能activeTrue的。
                    break;
                case DPKeyType.CD:
                    // These `as` casts require the key object to match its KeyType, otherwise the
                    // field reads below throw on null.
                    DPKey_CD keydata = key as DPKey_CD;
                    if (_resources.IsAttack)
                    {
                        wnd_fight.Single.LeftHeroPanel.SetCD(_resources.Cid, keydata.StartBfb, keydata.len);
                    }
                    else
                    {
                        wnd_fight.Single.RightHeroPanel.SetCD(_resources.Cid, keydata.StartBfb, keydata.len);
                    }
                    break;
                case DPKeyType.SoldiersCountChange:

                    //军兵数发生变化

                    DPKey_SoldiersCountChange keydata_soldier = key as DPKey_SoldiersCountChange;
                    if (_resources.IsAttack)
                    {
                        wnd_fight.Single.LeftHeroPanel.SetSoldiers(_resources.Cid, keydata_soldier.num);
                    }
                    else
                    {
                        wnd_fight.Single.RightHeroPanel.SetSoldiers(_resources.Cid, keydata_soldier.num);
                    }

                    break;
                case DPKeyType.HPChange:

                    //血量发生变化

                    DPKey_HPChange keydata_hpchg = key as DPKey_HPChange;

                    //头顶血条上的大数字血量掉落
                    if (keydata_hpchg.lostHP > 0)
                    {
                        ObjUsePool _healthCtrl;

                        if (_resources.IsAttack)
                        {
                            //左边是普攻和技能 颜色会不一样
                            _healthCtrl = keydata_hpchg.isGeneralAttack ? GenAddATKHPCtrl : GenAddSkillHPCtrl;
                        }
                        else
                        {
                            //右边是普攻和技能 颜色会不一样
                            _healthCtrl = keydata_hpchg.isGeneralAttack ? AddSkillHPCtrl : AddATKHPCtrl;
                        }

                        GameObject go = _healthCtrl.GetObj();
                        UILabel text = go.GetComponent<UILabel>();
                        // A char plus a string concatenates, so a lostHP of 350 shows "-350".
                        text.text = '-' + keydata_hpchg.lostHP.ToString();
                        // Post-increment gives this label the current top depth and raises it, so
                        // the next popup from any panel draws above this one.
                        text.depth = max_depth++; //血量弹出来的这个数字 不会被血条覆盖

                        GameObject hpText = _healthCtrl.resource;
                        go.transform.parent = hpText.transform.parent;
                        go.transform.localPosition = hpText.transform.localPosition;
                        go.transform.localRotation = hpText.transform.localRotation;
                        go.transform.localScale = hpText.transform.localScale;
                        go.SetActive(true);

                        Animator texanim = go.GetComponent<Animator>();
                        // Picks which shake animation to play by firing an Animator trigger whose
                        // name is the random number as text.
                        string shake = DP_BattlefieldDraw.Single.RandomInt(1, 3).ToString();
                        texanim.SetTrigger(shake);

                        //血量掉落, 血条补出来一段的闪烁效果
                        for (int i = 0, imax = hpEffTweenList.Length; i < imax; i++)
                        {
                            hpEffTweenList[i].ResetToBeginning();
                            hpEffTweenList[i].PlayForward();
                        }
                    }
                    else if (keydata_hpchg.lostHP < 0)
                    {
                        GameObject go = AddHPCtrl.GetObj();
                        UILabel text = go.GetComponent<UILabel>();
                        // A negative lostHP is healing: −120 shows "+120". Heal labels use a fixed
                        // scale of 0.5 instead of the template's scale.
                        text.text = '+' + (-keydata_hpchg.lostHP).ToString();
                        text.depth = max_depth++;//血量弹出来的这个数字 不会被血条覆盖
                        GameObject hpText = AddHPCtrl.resource;
                        go.transform.parent = hpText.transform.parent;
                        go.transform.localPosition = hpText.transform.localPosition;
                        go.transform.localRotation = hpText.transform.localRotation;
                        go.transform.localScale = MemoryManage.Create<Vector3>(new Vector3(0.5f, 0.5f, 0.5f));
                        go.SetActive(true);

                        // 加血了
                        UITweener[] tweeners = go.GetComponents<UITweener>();
                        foreach (var t in tweeners)
                        {
                            t.ResetToBeginning();
                            t.PlayForward();
                        }
                    }
                    
                    // Updated on every HP key, so a later key with a positive ratio clears it
                    // again.
                    IsHeroDead = keydata_hpchg.hpBfb <= 0f;

                    //数值同步  传整个绿条剩余的百分比
                    if (_resources.IsAttack)
                    {
                        wnd_fight.Single.LeftHeroPanel.SetHpBfb(_resources.Cid, keydata_hpchg.hpBfb);
                    }
                    else
                    {
                        wnd_fight.Single.RightHeroPanel.SetHpBfb(_resources.Cid, keydata_hpchg.hpBfb);
                    }

                    // A ratio below 0.000001 counts as zero, so a tiny float remainder still
                    // triggers the death visuals.
                    if (keydata_hpchg.hpBfb < 0.000001f) // float.Eps不满足条件 故自己构造
                    {
                        panelHpProgressBar.gameObject.SetActive(false);
                        harmProgressBar.gameObject.SetActive(false);

                        spelling.SetActive(false);
                        // Runs after the dead flag is set, so locked is hidden whatever SetLocked
                        // receives.
                        SetLocked(false);

                        // 变灰比例变到0

                        if (hpProgressTween != null)
                        {
                            hpProgressTween.Kill();
                        }

                        hpTime = 0f;

                        dead.SetActive(true);
                        foreach (var t in deadTweeners)
                        {
                            t.PlayForward();
                        }

                        foreach (var t in heroTweeners)
                        {
                            t.PlayForward();
                        }

                       
                        // A kill is recorded only when the defender dies and the fight parameters
                        // enable PlayShadiAudio.
                        if (!_resources.IsAttack && AI_Single.Battlefield.GetFightParameter().PlayShadiAudio)
                        {
                            wnd_fight.Single.AddKillHero(keydata_hpchg.attackerDataID, this._resources.DataID);
                        }

                        MonoEX.Singleton<FightCameraVisible>.Single.Hide(_resources.HeroActorID);
                        FightEventHub.RaiseHeroDie(_resources.DataID, _resources.IsAttack ? ArmyFlag.Attacker : ArmyFlag.Defender);
                    }

                    // 血量滚掉

                    if (harmProgressTween != null)
                    {
                        // The earlier tween is killed first so only one tween writes the bar. This
                        // also runs on death, tweening toward 0.
                        harmProgressTween.Kill();
                    }

                    // Eases the bar from its current value to hpBfb over 0.3 s with OutQuart.
                    // Because of SetAutoKill, finishing also fires OnKill and clears the field.
                    harmProgressTween = DOTween.To(() => { return panelHpProgressBar.value; },
                                                (val) => { panelHpProgressBar.value = val; },
                                                    keydata_hpchg.hpBfb,
                                                    0.3f)
                                            .SetEase(Ease.OutQuart).SetAutoKill(true).OnKill(() =>
                                                {
                                                    harmProgressTween = null;
                                                });
                    break;
                case DPKeyType.PowerChange:

                    //能量变化

                    DPKey_PowerChange keydata_pwrchg = key as DPKey_PowerChange;
                    // Only gains pop a number. A zero or negative Addv just updates the side
                    // panel's power ratio.
                    if (keydata_pwrchg.Addv > 0)
                    {
                        GameObject go = AddPowerCtrl.GetObj();
                        UILabel text = go.GetComponent<UILabel>();
                        text.text = '+' + keydata_pwrchg.Addv.ToString();
                        text.depth = max_depth++;//血量弹出来的这个数字 不会被血条覆盖
                        GameObject hpText = AddPowerCtrl.resource;
                        go.transform.parent = hpText.transform.parent;
                        go.transform.localPosition = hpText.transform.localPosition;
                        go.transform.localRotation = hpText.transform.localRotation;
                        go.transform.localScale = hpText.transform.localScale;
                        go.SetActive(true);

                        // 加能量
                        UITweener[] tweeners = go.GetComponents<UITweener>();
                        foreach (var t in tweeners)
                        {
                            t.ResetToBeginning();
                            t.PlayForward();
                        }
                    }
                    if (_resources.IsAttack)
                    {
                        wnd_fight.Single.LeftHeroPanel.SetPowerBfb(_resources.Cid, keydata_pwrchg.PowerBfb);
                    }
                    else
                    {
                        wnd_fight.Single.RightHeroPanel.SetPowerBfb(_resources.Cid, keydata_pwrchg.PowerBfb);
                    }
                    break;
                case DPKeyType.PopupText:

                    // 闪现文本
                    DPKey_PopupText keydata_txt = key as DPKey_PopupText;

                    GameObject usedGo;
                    UITweener[] usedTweeners;
                    UILabel usedLabel;

                    // Bisha and Texing have their own label. Every other text type uses the
                    // shoudong label.
                    if (keydata_txt.txtType == DPKey_PopupText.textType.Bisha)
                    {
                        usedGo = bishaTxt;
                        usedTweeners = bishatxts;
                        usedLabel = bishaLabel;
                    }
                    else if (keydata_txt.txtType == DPKey_PopupText.textType.Texing)
                    {
                        usedGo = texingTxt;
                        usedTweeners = texingTweenstxts;
                        usedLabel = texingLabel;
                    }
                    else
                    {
                        usedGo = shoudongTxt;
                        usedTweeners = skillUlTweeners;
                        usedLabel = shoudongLabel;
                    }

                    // The text is set before the object is activated and its tweeners restart, so
                    // a repeated popup replays from the start with the new text.
                    usedLabel.text = keydata_txt.text;
                    usedGo.SetActive(true);

                    foreach (var it in usedTweeners)
                    {
                        it.ResetToBeginning();
                        it.PlayForward();
                    }
                    break;
                case DPKeyType.BuffIcon:
                    
                    // buff图标
                    DPKey_BuffIcon buffkey = key as DPKey_BuffIcon;
                    if (_resources.IsAttack)
                    {
                        wnd_fight.Single.LeftHeroPanel.SetBuff(_resources.Cid, buffkey.bid, buffkey.EffectID);
                    }
                    else
                    {
                        wnd_fight.Single.RightHeroPanel.SetBuff(_resources.Cid, buffkey.bid, buffkey.EffectID);
                    }

                    ArmyFlag armyFlag = _resources.IsAttack ? ArmyFlag.Attacker : ArmyFlag.Defender;
                    // A positive EffectID adds the buff. Zero or negative removes it.
                    if (buffkey.EffectID > 0)
                    {
                        OnAddedBuff(armyFlag, buffkey.AttackerFlag, _resources.Cid, buffkey.bid, buffkey.SkillID, buffkey.EffectID);
                    }
                    else
                    {
                        OnRemovedBuff(armyFlag, _resources.Cid, buffkey.bid);
                    }
                    break;
                case DPKeyType.SkillLock:

                    //主动技能的 锁住与没锁住

                    DPKey_SkillLock keydata_skilllock = key as DPKey_SkillLock;

                    SetLocked(keydata_skilllock.IsLock);
                    break;
                case DPKeyType.Yinchang:

                    //吟唱

                    DPKey_Yinchang keydata_yinchang = key as DPKey_Yinchang;
                    // A positive length starts casting. Zero or negative ends it.
                    OnIntonate(keydata_yinchang.len);
                    break;
                case DPKeyType.LinkFightPanel:
                    //连斩数
                    if (_resources.IsAttack)
                    {
                        // On the attacker side a link also moves focus back to this hero. The
                        // defender side only adds the link.
                        wnd_fight.Single.LeftHeroPanel.AddLink(_resources.Cid);
                        wnd_fight.Single.LeftHeroPanel.SetFocus(_resources.Cid, _resources.focusID);
                    }
                    else
                    {
                        wnd_fight.Single.RightHeroPanel.AddLink(_resources.Cid);
                    }
                    break;
            }
        }

        private void OnAddedBuff(ArmyFlag danger, ArmyFlag attackerArmyFlag, int cellID, int bfID, int skillID, int effectID)
        {
            // The add event is always raised. The name text shows only in BingTa fights, for a
            // buff the defender side applies to itself, when the effect is IsZengyi and both
            // lookups succeed.
            FightEventHub.RaiseAddBuff(danger, attackerArmyFlag, cellID, bfID, skillID, effectID);


            FightType fightType = AI_Single.Battlefield.GetFightParameter().fightType;
            bool isPVP = fightType == FightType.BingTa;

            if (isPVP)
            {
                //显示增益buff名字

                SkillEffect effect = MonoEX.Singleton<SData_Skill>.Single.GetEffect(effectID);
                Skill skill = MonoEX.Singleton<SData_Skill>.Single.Get(skillID);

                if (danger == ArmyFlag.Defender && attackerArmyFlag == ArmyFlag.Defender && effect != null && skill != null)
                {
                    if (effect.IsZengyi)
                    {
                        Transform trans = this.panel.transform.Find("buff_txt");
                        if (trans != null)
                        {
                            UILabel label = trans.GetComponent<UILabel>();
                            label.text = skill.SkillNoteMin;
                            // Plays tween group 0 on buff_txt to show the skill's SkillNoteMin.
                            label.gameObject.PlayUITweens(0);
                        }
                    }
                }
            }
        }

        private void OnRemovedBuff(ArmyFlag danger, int cellID, int bfID)
        {
            FightEventHub.RaiseRemoveBuff(danger, cellID, bfID);

            // The hide animation, tween group 2, runs only when the removed buff matches
            // lastBuffSkillID, which is then reset to -1.
            if (bfID == lastBuffSkillID)
            {
                lastBuffSkillID = -1;

                Transform trans = this.panel.transform.Find("buff_txt");
                if (trans != null)
                {
                    trans.gameObject.PlayUITweens(2);
                }
            }
        }

        private void OnIntonate(float len)
        {
            // Only tweens with tweenGroup 1 under the prefab restart.
            if (len > 0)
            {
                //显示吟唱
                herobsPrefab.SetActive(true);
                UITweener[] twes = herobsPrefab.GetComponentsInChildren<UITweener>();
                foreach (var tw in twes)
                {
                    if (tw.tweenGroup != 1)
                        continue;

                    tw.ResetToBeginning();
                    tw.PlayForward();
                }

                Transform burstbase = herobsPrefab.transform.Find("Particle_burst");
                ParticleSystem burst = burstbase.GetComponent<ParticleSystem>();
                // Simulate(0, true) rewinds the burst and its children to time zero, so a repeated
                // cast replays it from the start.
                burst.Simulate(0, true);
                burst.Play(true);
            }
            else
            {
                // 闪显吟唱终掉
                herobsPrefab.SetActive(false);

                //初始化界面
                if (_resources.IsAttack)
                {
                    wnd_fight.Single.LeftHeroPanel.EndCast(_resources.Cid, false);
                }
            }
        }

        public void SetLocked(bool flag)
        {
            if (null != locked)
            {
                // A dead hero always hides the marker. Otherwise it follows flag.
                locked.SetActive(IsHeroDead ? false : flag);
            }
        }

        public void SetAlpha(float value)
        {
            // On the defender side panelHpProgressBar is the hp_enemy bar, so both visible bars
            // and the power bar fade together.
            panelHpProgressBar.alpha = value;
            harmProgressBar.alpha = value;
           
            tborderRapirs.SetAlpha(value);
        }

        public float P3E3C
        {
            get { return 0f; }
        }

        public void Destroy()
        {
            // Kills and nulls both tweens, clears all six pools, destroys the power bar, then
            // immediately destroys the burst prefab.
            if (hpProgressTween != null)
            {
                hpProgressTween.Kill();
                hpProgressTween = null;
            }

            if (harmProgressTween != null)
            {
                harmProgressTween.Kill();
                harmProgressTween = null;
            }

            AddHPCtrl.ClearObj();
            GenAddATKHPCtrl.ClearObj();
            GenAddSkillHPCtrl.ClearObj();
            AddSkillHPCtrl.ClearObj();
            AddATKHPCtrl.ClearObj();
            AddPowerCtrl.ClearObj();

            tborderRapirs.Destroy();

            Object.DestroyImmediate(herobsPrefab);
        }
    }
}
