/*
 * Represents an audio resource actor: the base constructor receives the actor id, the category is
 * set to ResourceCategory.FC0A, and Audio stores the audio id.
 */
using SmallJson;
using System.IO;
using UnityEngine;
using DG.Tweening;
using QKSDKUtils;
using UnityEngine.Rendering;

namespace MelneLor
{
	/// <summary>
	/// 音频资源
	/// </summary>
	public class AudioResItem : DrawActorBase
	{
		public AudioResources Audio = PrivaLix.Create<AudioResources>(default(AudioResources));
		public AudioResItem(int iAudioID, int actorid) : base(actorid)
		{
			actorType = ResourceCategory.FC0A;
			Audio.AudioID = iAudioID;
		}
	}
}
