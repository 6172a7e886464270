using System;
using System.Collections.Generic;
using System.Linq;

namespace MelneLor
{
    public static class DataLoader
    {
        /// <summary>
        /// Gathers every bundle and sound name the listed squares need into A_1. The set removes
        /// duplicates.
        /// </summary>
        public static void AssetBundleDependJasonCollecter(List<ArmySquare> A_0, HashSet<string> A_1)
        {
            for (int i = A_0.Count, j = 0; j < i; j++)
            {
                ArmySquare _data = A_0[j];
                int _audioID = _data.PFEA7;
                if (_audioID > 0)
                {
                    AudioDependFileCollecter(MonoEX.Singleton<SData_AudioFx>.Single.Get(_audioID), A_1);
                }

                if (_data.Hero != null)
                {
                    IHeroInfo _cmdData = _data.Hero.Data;
                    A_1.Add(_cmdData.ZiyuanBaoming);
                    // Each resource bundle is paired with a "_t" companion bundle.
                    A_1.Add(_cmdData.ZiyuanBaoming + "_t");
                    if (!string.IsNullOrEmpty(_cmdData.ZiyuanBaomingZuoqi))
                    {
                        A_1.Add(_cmdData.ZiyuanBaomingZuoqi);
                    }

                    AudioDependFileCollecter(MonoEX.Singleton<SData_AudioFx>.Single.Get(_cmdData.YinchangAudioFx), A_1);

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
                        short _skilllv = _data.F6CDC.sklv[_skI];

                        if (_skilllv < 1)
                        {
                            continue;
                        }
                        SkillDependFileCollecter(_skill, A_1);
                    }

                    AudioDependFileCollecter(MonoEX.Singleton<SData_AudioFx>.Single.Get(_cmdData.HeroDeadAudioFx), A_1);


                    AudioDependFileCollecter(MonoEX.Singleton<SData_AudioFx>.Single.Get(_cmdData.RunTuoweiTX), A_1);
                }


                ArmyInfo _ydata = _data.Args;
                A_1.Add(_ydata.ZiyuanBaoming);
                A_1.Add(_ydata.ZiyuanBaoming + "_t");
                if (!string.IsNullOrEmpty(_ydata.ZiyuanBaomingZuoqi))
                {
                    A_1.Add(_ydata.ZiyuanBaomingZuoqi);
                }

                for (int _skIDLen = _ydata.SkillObjs.Length, _skI = 0; _skI < _skIDLen; _skI++)
                {
                    SkillDependFileCollecter(_ydata.SkillObjs[_skI], A_1);
                }

                SkillDependFileCollecter(_ydata.JinshenSkillObj, A_1);


                for (int _skEventCount = _ydata.DeadAudios.Length, _skI = 0; _skI < _skEventCount; _skI++)
                {
                    AudioDependFileCollecter(_ydata.DeadAudios[_skI], A_1);
                }




            }
        }
        /// <summary>
        /// A null skill adds nothing; the same null check is used by each collector below.
        /// </summary>
        public static void SkillDependFileCollecter(Skill A_0, HashSet<string> A_1)
        {
            if (A_0 == null)
            {
                return;
            }

            AudioDependFileCollecter(A_0.ShifaAudioFxObj, A_1);
            AudioDependFileCollecter(A_0.ChufaAudioFxObj, A_1);

            for (int _skEventCount = A_0.AddTakeEffects.Length, _skI = 0; _skI < _skEventCount; _skI++)
            {
                SkillEffectDependFileCollecter(A_0.AddTakeEffects[_skI], A_1);
            }


            for (int _skEventCount = A_0.TakeEffects.Length, _skI = 0; _skI < _skEventCount; _skI++)
            {
                SkillEffectDependFileCollecter(A_0.TakeEffects[_skI], A_1);
            }


            for (int _skEventCount = A_0.TakeBoxObjs.Length, _skI = 0; _skI < _skEventCount; _skI++)
            {
                SkillBoxEffectDependFileCollecter(A_0.TakeBoxObjs[_skI], A_1);
            }




        }

        public static void SkillEffectDependFileCollecter(SkillEffect A_0, HashSet<string> A_1)
        {
            if (A_0 == null)
            {
                return;
            }


            AudioDependFileCollecter(A_0.ShengcunAudioFxObj, A_1);


            if (A_0.SkillArriveObj != null)
            {
                AudioDependFileCollecter(A_0.SkillArriveObj.FeixingwuAudioFxObj, A_1);
            }

            if (A_0.EffectYinchangAudioFxObj != null)
            {
                AudioDependFileCollecter(A_0.EffectYinchangAudioFxObj, A_1);
            }

            AudioDependFileCollecter(A_0.BeijiAudioFxObj, A_1);
        }

        public static void SkillBoxEffectDependFileCollecter(SkillBoxInfo A_0, HashSet<string> A_1)
        {
            if (A_0 == null)
            {
                return;
            }

            AudioDependFileCollecter(A_0.ShengcunAudioFxObj, A_1);
            AudioDependFileCollecter(A_0.DiaoyongAudioFxObj, A_1);
            AudioDependFileCollecter(A_0.SiwangAudioFxObj, A_1);
            if (A_0.SkillArriveObj != null)
            {
                AudioDependFileCollecter(A_0.SkillArriveObj.FeixingwuAudioFxObj, A_1);
            }
        }


        public static void AudioDependFileCollecter(AudioInfo[] A_0, HashSet<string> A_1)
        {
            for (int _skEventCount = A_0.Length, _skI = 0; _skI < _skEventCount; _skI++)
            {
                AudioDependFileCollecter(A_0[_skI], A_1);
            }
        }

        public static void AudioDependFileCollecter(AudioInfo A_0, HashSet<string> A_1)
        {
            // Entries with m2Dor3D == 2 are left out of the bundle set.
            if (A_0 == null || A_0.m2Dor3D == 2)
            {
                return;

            }
            A_1.Add(A_0.Sound);

        }

        public static void AudioDependFileCollecter(AudioFxInfo[] A_0, HashSet<string> A_1)
        {
            for (int _skEventCount = A_0.Length, _skI = 0; _skI < _skEventCount; _skI++)
            {
                AudioDependFileCollecter(A_0[_skI], A_1);
            }
        }
        public static void AudioDependFileCollecter(AudioFxInfo A_0, HashSet<string> A_1)
        {
            if (A_0 == null)
            {
                return;
            }
            for (int i = 0; i < A_0.Audios.Length; i++)
            {
                if (A_0.Audios[i].m2Dor3D == 2)
                {
                    continue;
                }
                A_1.Add(A_0.Audios[i].Sound);
            }
            for (int i = 0; i < A_0.Texiaos.Length; i++)
            {
                TexiaoInfo texiaoInfomation = A_0.Texiaos[i];
                // Arrow-type effects all share the single "gongjian" bundle; particle effects add
                // each named bundle.
                if (texiaoInfomation.ZiyuanType == ZiyuanTypeEnum.Jianyu)
                {
                    A_1.Add("gongjian");
                }
                else if (texiaoInfomation.ZiyuanType == ZiyuanTypeEnum.Lizi)
                {
                    for (int _skI = texiaoInfomation.TexiaoName.Length, _si = 0; _si < _skI; _si++)
                    {
                        A_1.Add(texiaoInfomation.TexiaoName[_si]);
                    }
                }
            }
        }

        /// <summary>
        /// 返回[应改变的] 与 [应当移除的]
        /// </summary>
        public static void DependFileCompare(HashSet<string> A_0, HashSet<string> A_1, out List<string> A_2, out List<string> A_3)
        {
            A_2 = PrivaLix.Create<List<string>>(new List<string>());
            A_3 = PrivaLix.Create<List<string>>(new List<string>());

            foreach (var item in A_0)
            {
                if (!A_1.Contains(item))
                {
                    A_2.Add(item);
                }
            }

            foreach (var item in A_1)
            {
                if (!A_0.Contains(item))
                {
                    A_3.Add(item);
                }
            }

        }

        public static List<string> CollectPackList(this AI_Battlefield A_0)
        {
            HashSet<string> _dfc = new HashSet<string>();
            AssetBundleDependJasonCollecter(A_0.m_LeftPreList, _dfc);
            AssetBundleDependJasonCollecter(A_0.m_RightPreList, _dfc);
            A_0.NpcEventManage.CollectDependFiles(_dfc);
            // Fixed bundles every battle needs, regardless of the squares involved.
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

            // Empty names from blank config fields are dropped before the set is stored and
            // returned.
            _dfc.Remove(string.Empty);
            A_0.m_PackList = _dfc;

            return new List<string>(_dfc);
        }
    }


}
