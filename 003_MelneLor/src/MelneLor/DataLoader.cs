/*
 * Collects the names of asset bundles and sounds a battle needs into a HashSet, so each name is
 * kept once. AssetBundleDependJasonCollecter walks each square's audio, commander data and army
 * data. It hands skills, skill effects, boxes and audio fx to the smaller collectors, which skip
 * null inputs and audio whose m2Dor3D is 2. CollectPackList runs it over both pre-join lists, NPC
 * events and fixed names, then stores the set on the battlefield. DependFileCompare diffs two such
 * sets into names to unload and names to load.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelneLor
{
    public static class DataLoader
    {
        /// <summary>
        /// Gathers every bundle and sound name the listed squares need into packs. The set removes
        /// duplicates.
        /// </summary>
        public static void AssetBundleDependJasonCollecter(List<ArmySquare> squares, HashSet<string> packs)
        {
            for (int i = squares.Count, j = 0; j < i; j++)
            {
                ArmySquare _data = squares[j];
                // A positive PFEA7 value is looked up as an audio-fx id, while 0 or below adds
                // nothing.
                int _audioID = _data.PFEA7;
                if (_audioID > 0)
                {
                    AudioDependFileCollecter(MonoEX.Singleton<SData_AudioFx>.Single.Get(_audioID), packs);
                }

                if (_data.Hero != null)
                {
                    IHeroInfo _cmdData = _data.Hero.Data;
                    // Each bundle name is added together with its "_t" variant; a mount bundle is
                    // added only when its name is non-empty.
                    packs.Add(_cmdData.ZiyuanBaoming);
                    packs.Add(_cmdData.ZiyuanBaoming + "_t");
                    if (!string.IsNullOrEmpty(_cmdData.ZiyuanBaomingZuoqi))
                    {
                        packs.Add(_cmdData.ZiyuanBaomingZuoqi);
                    }

                    // Cast, death and run-trail audio fx of the commander are looked up by id. A
                    // missing entry is skipped, because the single-fx collector returns on null.
                    AudioDependFileCollecter(MonoEX.Singleton<SData_AudioFx>.Single.Get(_cmdData.YinchangAudioFx), packs);

                    // Skills missing from the skill table are skipped before their level is read.
                    for (int _skIDLen = _cmdData.Skills.Length, _skI = 0; _skI < _skIDLen; _skI++)
                    {
                        var _skill = MonoEX.Singleton<SData_Skill>.Single.Get(_cmdData.Skills[_skI]);
                        if (_skill == null)
                        {
                            continue;
                        }


                        // Skills the commander has at level below 1 are skipped, so their assets
                        // are never loaded.
                        // The square's info keeps the levels in the order of the hero's Skills.
                        short _skilllv = _data.Soldier_OrigData.sklv[_skI];

                        if (_skilllv < 1)
                        {
                            continue;
                        }
                        SkillDependFileCollecter(_skill, packs);
                    }

                    AudioDependFileCollecter(MonoEX.Singleton<SData_AudioFx>.Single.Get(_cmdData.HeroDeadAudioFx), packs);


                    AudioDependFileCollecter(MonoEX.Singleton<SData_AudioFx>.Single.Get(_cmdData.RunTuoweiTX), packs);
                }


                ArmyInfo _ydata = _data.Args;
                packs.Add(_ydata.ZiyuanBaoming);
                packs.Add(_ydata.ZiyuanBaoming + "_t");
                if (!string.IsNullOrEmpty(_ydata.ZiyuanBaomingZuoqi))
                {
                    packs.Add(_ydata.ZiyuanBaomingZuoqi);
                }

                // Army skills are all collected with no level check, unlike the commander's
                // skills, and the JinshenSkillObj is added as well.
                for (int _skIDLen = _ydata.SkillObjs.Length, _skI = 0; _skI < _skIDLen; _skI++)
                {
                    SkillDependFileCollecter(_ydata.SkillObjs[_skI], packs);
                }

                SkillDependFileCollecter(_ydata.JinshenSkillObj, packs);


                for (int _skEventCount = _ydata.DeadAudios.Length, _skI = 0; _skI < _skEventCount; _skI++)
                {
                    AudioDependFileCollecter(_ydata.DeadAudios[_skI], packs);
                }




            }
        }
        /// <summary>
        /// Gathers a skill's cast and trigger audio, then every add-effect, effect and box entry; a
        /// null skill adds nothing.
        /// </summary>
        public static void SkillDependFileCollecter(Skill skill, HashSet<string> packs)
        {
            if (skill == null)
            {
                return;
            }

            AudioDependFileCollecter(skill.ShifaAudioFxObj, packs);
            AudioDependFileCollecter(skill.ChufaAudioFxObj, packs);

            for (int _skEventCount = skill.AddTakeEffects.Length, _skI = 0; _skI < _skEventCount; _skI++)
            {
                SkillEffectDependFileCollecter(skill.AddTakeEffects[_skI], packs);
            }


            for (int _skEventCount = skill.TakeEffects.Length, _skI = 0; _skI < _skEventCount; _skI++)
            {
                SkillEffectDependFileCollecter(skill.TakeEffects[_skI], packs);
            }


            for (int _skEventCount = skill.TakeBoxObjs.Length, _skI = 0; _skI < _skEventCount; _skI++)
            {
                SkillBoxEffectDependFileCollecter(skill.TakeBoxObjs[_skI], packs);
            }




        }

        public static void SkillEffectDependFileCollecter(SkillEffect effect, HashSet<string> packs)
        {
            if (effect == null)
            {
                return;
            }


            AudioDependFileCollecter(effect.ShengcunAudioFxObj, packs);


            if (effect.SkillArriveObj != null)
            {
                AudioDependFileCollecter(effect.SkillArriveObj.FeixingwuAudioFxObj, packs);
            }

            if (effect.EffectYinchangAudioFxObj != null)
            {
                AudioDependFileCollecter(effect.EffectYinchangAudioFxObj, packs);
            }

            AudioDependFileCollecter(effect.BeijiAudioFxObj, packs);
        }

        public static void SkillBoxEffectDependFileCollecter(SkillBoxInfo box, HashSet<string> packs)
        {
            if (box == null)
            {
                return;
            }

            AudioDependFileCollecter(box.ShengcunAudioFxObj, packs);
            AudioDependFileCollecter(box.DiaoyongAudioFxObj, packs);
            AudioDependFileCollecter(box.SiwangAudioFxObj, packs);
            if (box.SkillArriveObj != null)
            {
                AudioDependFileCollecter(box.SkillArriveObj.FeixingwuAudioFxObj, packs);
            }
        }


        /// <summary>
        /// Array overloads pass each entry to the single-item collector, which skips nulls.
        /// </summary>
        public static void AudioDependFileCollecter(AudioInfo[] audios, HashSet<string> packs)
        {
            for (int _skEventCount = audios.Length, _skI = 0; _skI < _skEventCount; _skI++)
            {
                AudioDependFileCollecter(audios[_skI], packs);
            }
        }

        public static void AudioDependFileCollecter(AudioInfo audio, HashSet<string> packs)
        {
            // Audio whose m2Dor3D is 2 contributes no sound name.
            if (audio == null || audio.m2Dor3D == 2)
            {
                return;

            }
            packs.Add(audio.Sound);

        }

        public static void AudioDependFileCollecter(AudioFxInfo[] audioFxs, HashSet<string> packs)
        {
            for (int _skEventCount = audioFxs.Length, _skI = 0; _skI < _skEventCount; _skI++)
            {
                AudioDependFileCollecter(audioFxs[_skI], packs);
            }
        }
        public static void AudioDependFileCollecter(AudioFxInfo audioFx, HashSet<string> packs)
        {
            if (audioFx == null)
            {
                return;
            }
            for (int i = 0; i < audioFx.Audios.Length; i++)
            {
                if (audioFx.Audios[i].m2Dor3D == 2)
                {
                    continue;
                }
                packs.Add(audioFx.Audios[i].Sound);
            }
            // Effects of type Jianyu all share the fixed "gongjian" pack; Lizi effects add each of
            // their TexiaoName entries; any other type adds nothing.
            for (int i = 0; i < audioFx.Texiaos.Length; i++)
            {
                TexiaoInfo texiaoInfomation = audioFx.Texiaos[i];
                if (texiaoInfomation.ZiyuanType == ZiyuanTypeEnum.Jianyu)
                {
                    packs.Add("gongjian");
                }
                else if (texiaoInfomation.ZiyuanType == ZiyuanTypeEnum.Lizi)
                {
                    for (int _skI = texiaoInfomation.TexiaoName.Length, _si = 0; _si < _skI; _si++)
                    {
                        packs.Add(texiaoInfomation.TexiaoName[_si]);
                    }
                }
            }
        }

        /// <summary>
        /// 返回[应改变的] 与 [应当移除的]
        /// </summary>
        public static void DependFileCompare(HashSet<string> oldPackList, HashSet<string> newPackList, out List<string> needUnload, out List<string> needLoad)
        {
            // Computes the set difference both ways. Example: old {a, b} and new {b, c} give
            // needUnload [a] and needLoad [c].
            needUnload = PrivaLix.Create<List<string>>(new List<string>());
            needLoad = PrivaLix.Create<List<string>>(new List<string>());

            foreach (var item in oldPackList)
            {
                if (!newPackList.Contains(item))
                {
                    needUnload.Add(item);
                }
            }

            foreach (var item in newPackList)
            {
                if (!oldPackList.Contains(item))
                {
                    needLoad.Add(item);
                }
            }

        }

        public static List<string> CollectPackList(this AI_Battlefield battlefield)
        {
            HashSet<string> _dfc = new HashSet<string>();
            AssetBundleDependJasonCollecter(battlefield.m_LeftPreList, _dfc);
            AssetBundleDependJasonCollecter(battlefield.m_RightPreList, _dfc);
            battlefield.NpcEventManage.CollectDependFiles(_dfc);
            // Fixed packs are always loaded for a battle, whatever the squares need.
            _dfc.Add("guangzhu_zl_001");
            _dfc.Add("guangquan_zl_001");
            _dfc.Add("tx_materials");

            _dfc.Add("spotlight");

            _dfc.Add("fenshi");
            _dfc.Add("fenshi_t");
            _dfc.Add("qizi");
            _dfc.Add("qizi_t");
            _dfc.Add("scenecommon");
            _dfc.Add("fangp_zl_001");

            _dfc.Add("yuanbo_zl_025");
            _dfc.Add("yuanbo_zl_026");


            AudioDependFileCollecter(MonoEX.Singleton<SData_FightKeyValue>.Single.LianzhanAudioFxObj, _dfc);
            AudioDependFileCollecter(MonoEX.Singleton<SData_FightKeyValue>.Single.ShadiAudioFxObj, _dfc);
            AudioDependFileCollecter(MonoEX.Singleton<SData_FightKeyValue>.Single.ZhanhouAudioFxObj, _dfc);
            AudioDependFileCollecter(MonoEX.Singleton<SData_FightKeyValue>.Single.ZhanqianAllAudioFxObj, _dfc);
            AudioDependFileCollecter(MonoEX.Singleton<SData_FightKeyValue>.Single.ZhanqianRoleAudioFxObj, _dfc);

            // Any empty name put in by the Add calls above is dropped before the set is stored on
            // the battlefield and copied into the returned list.
            _dfc.Remove(string.Empty);
            battlefield.m_PackList = _dfc;

            return new List<string>(_dfc);
        }
    }


}
