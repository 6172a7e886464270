/*
 * A display part whose callbacks all do nothing; it stores the audio effect and the effect
 * resources it is given. P3E3C returns the direction value taken from the resources, which is the
 * only data it hands back.
 */
using DG.Tweening;
using UnityEngine;

namespace MelneLor
{
	internal class AudioFxInMirror : IDisplayPart
	{
		public AudioFxInMirror(YQ2AudioFx audioFx, EffectResources effectResources)
		{
			mAudioFx = audioFx;
			mEffectResources = effectResources;

			// Copied once at construction; later changes in the resources are not seen by P3E3C.
			dirx = mEffectResources.dirx;
		}

		public void Update(float deltaTime)
		{
		}

		public void OnYChanged(float y)
		{
		}

		public void OnTransformChanged()
		{
		}

		public void OnKeyChanged(DP_Key key)
		{
		}

		public void SetAlpha(float alpha)
		{
		}

		public void SetBrightness(float brightness)
		{
		}

		public void Destroy()
		{
		}

		public float P3E3C
		{
			get
			{
				return dirx;
			}
		}

		public void OnUISet3DPos(Vector3 pos)
		{

		}

		YQ2AudioFx mAudioFx;
		EffectResources mEffectResources;
		float dirx;
	}

}
