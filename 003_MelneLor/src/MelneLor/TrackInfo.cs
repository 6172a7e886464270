/*
 * Throttles soldier death audio for one skill use: PlayArmyDeadAudio plays through the
 * battlefield's AudioPool only inside the skill's configured window after startTime, below
 * MaxPlay, and after a randomized gap since the last play.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace MelneLor
{
	public class TrackInfo
	{
		public readonly Skill Skill;

		public readonly short Level;

		private float startTime;

		private float lastPlayTime;

		private int playCount;

		private AI_Battlefield battlefield;

		public TrackInfo(AI_Battlefield battlefield, float startTime, Skill skill, short level)
		{
			this.Skill = skill;
			this.Level = level;
			this.startTime = startTime;
			this.battlefield = battlefield;
		}

		public void PlayArmyDeadAudio(AI_Soldier army, float time)
		{
			if (army == null)
			{
				return;
			}
			DeadAudioInfo armyDeadAudioObj = this.Skill.ArmyDeadAudioObj;
			if (armyDeadAudioObj == null || time < this.startTime + armyDeadAudioObj.StartTime || time > this.startTime + armyDeadAudioObj.EndTime || time < this.lastPlayTime || this.playCount >= armyDeadAudioObj.MaxPlay)
			{
				return;
			}
			float intervalRandom = this.battlefield.RandomInt(0, 1000) / 1000f;
			// The gap is rerolled on each call between MinTimePlay and MaxTimePlay: min 0.5, max
			// 1.5 and a roll of 500 give 1.0 seconds.
			float interval = AIExtension.Lerp(armyDeadAudioObj.MinTimePlay, armyDeadAudioObj.MaxTimePlay, intervalRandom);
			if (time - this.lastPlayTime < interval)
			{
				return;
			}
			AudioInfo[] deadAudios = army.ArmyInfo.DeadAudios;
			if (deadAudios.Length > 0)
			{
				AudioInfo audio;
				// order mode always plays the first dead audio; other modes pick one at random.
				if (armyDeadAudioObj.PlayMod == DeadAudioPlayMod.order)
				{
					audio = deadAudios[0];
				}
				else
				{
					audio = deadAudios[this.battlefield.RandomInt(0, deadAudios.Length - 1)];
				}
				float delayRandom = this.battlefield.RandomInt(0, 1000) / 1000f;
				float delay = AIExtension.Lerp(0f, armyDeadAudioObj.YanchiTime, delayRandom);
				int actorId;
				// The sound is parented to the first present of the hero fx, fx and shadow fx
				// world actors.
				if (army.Shape.heroFxWorldActor != null)
				{
					actorId = army.Shape.heroFxWorldActor.ActorID;
				}
				else if (army.Shape.fxWorldActor != null)
				{
					actorId = army.Shape.fxWorldActor.ActorID;
				}
				else
				{
					actorId = army.Shape.shadowFxWorldActor.ActorID;
				}
				this.battlefield.AudioPool.Play(time + delay, audio, army.OwnerBattlefield, actorId);
			}
			// Counted even when the soldier has no dead audios.
			this.playCount++;
			this.lastPlayTime = time;
		}
	}
}
