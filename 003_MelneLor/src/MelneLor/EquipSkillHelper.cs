/*
 * Static helpers over equipment and hero data. Two of them walk an equipment array and pass each
 * skill found in SData_Skill to a callback, skipping ids the table does not return. The third
 * picks a direction-guide scheme from a hero's type.
 */
using System;

namespace MelneLor
{
    public class EquipSkillHelper
    {
        public EquipSkillHelper()
        {
        }

        public static void ForEachExSkill(Equip[] equips, Action<Skill> onSkill)
        {
            int i = equips.Length;
            int j = 0;
            while (j < i)
            {
                Equip equip = equips[j];
                // An equipment item can contribute several extra skills, each looked up and
                // reported separately.
                foreach (int id in equip.ExSkillIDs)
                {
                    Skill skill = MonoEX.Singleton<SData_Skill>.Single.Get(id);
                    if (skill != null)
                    {
                        onSkill(skill);
                    }
                }
                j++;
            }
        }
        public static void ForEachZhuanwuSkill(Equip[] equips, Action<Skill, short> onSkill)
        {
            int i = equips.Length;
            int j = 0;
            while (j < i)
            {
                Equip equip = equips[j];
                // Both the skill id and the level must differ from -1; if either is -1 the item is
                // skipped.
                if (equip.ZhuanwuSkillId != -1 && equip.ZhuanwuSkillLevel != -1)
                {
                    Skill skill = MonoEX.Singleton<SData_Skill>.Single.Get(equip.ZhuanwuSkillId);
                    if (skill != null)
                    {
                        onSkill(skill, equip.ZhuanwuSkillLevel);
                    }
                }
                j++;
            }
        }
        public static void Reset()
        {
        }
        /// <summary>
        /// Gong and Moushi heroes share the GongJiang scheme, Yong uses YongJiang, and every other
        /// type falls back to MengJiang.
        /// </summary>
        public static DirectionGuideSchemeType GetDirectionGuideScheme(IHeroInfo heroInfo)
        {
            switch (heroInfo.Type)
            {
                case HeroType.Gong:
                case HeroType.Moushi:
                    return DirectionGuideSchemeType.GongJiang;
                case HeroType.Yong:
                    return DirectionGuideSchemeType.YongJiang;
            }
            return DirectionGuideSchemeType.MengJiang;
        }
    }
}
