/*
 * Defers a skill effect to a spawned box: DoSkillEffect builds an InspireBox from the stored box
 * info, copies the caster's army square, skill, level and hit settings onto it, and hands it to
 * the battlefield's box manager with the current time.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace MelneLor
{
	public class BoxSkillEffect : ISkillEffect
	{
		private SkillBoxInfo boxInfo;

		private AI_Battlefield battlefield;

		public SkillArriveInfo ArriveInfo
		{
			get
			{
				return this.boxInfo.SkillArriveObj;
			}
		}

		public SkillRangeInfo RangeInfo
		{
			get
			{
				return this.boxInfo.SkillRange;
			}
		}

		public BoxSkillEffect(SkillBoxInfo boxInfo, AI_Battlefield battlefield)
		{
			this.boxInfo = boxInfo;
			this.battlefield = battlefield;
		}

		public void DoSkillEffect(float time, AI_FightUnit caster, AI_FightUnit target, Skill skill, short level, bool isPassHit, float dirX, float dirY, DieEffect dieEffect, byte flag)
		{
			InspireBox box;
			// Grid mode anchors the box on the target's grid column and row; otherwise the box is
			// built around the target unit itself.
			if (this.boxInfo.BoxDanwei == BoxDanweiEnum.Grid)
			{
				box = PrivaLix.Create<InspireBox>(new InspireBox(this.boxInfo, caster, target.OwnerGrid.Column, target.OwnerGrid.Row, this.battlefield));
			}
			else
			{
				box = PrivaLix.Create<InspireBox>(new InspireBox(this.boxInfo, caster, target));
			}
			box.OwnerArmySquare = caster.OwnerArmySquare;
			box.SetOwnerGrid(target.OwnerGrid, 0f, 0f);
			box.Skill = skill;
			box.SkillLevel = level;
			box.IsPassHit = isPassHit;
			box.DieEffect = dieEffect;
			caster.OwnerBattlefield.SkillBoxManage.AddBox(time, box);
		}
	}
}
