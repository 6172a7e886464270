using DG.Tweening;
using UnityEngine;

namespace MelneLor
{
	/// <summary>
	/// Every callback does nothing; the only state read back is the direction.
	/// </summary>
	internal class AudioFxInMirror : IDisplayPart
	{
		public AudioFxInMirror(YQ2AudioFx audioFx, EffectResources effectResources)
		{
			mAudioFx = audioFx;
			mEffectResources = effectResources;

			// Copied once at construction; later changes in the resources are not seen by P3E3C.
			dirx = mEffectResources.dirx;
		}

		public void Update(float A_0)
		{
		}

		public void OnYChanged(float A_0)
		{
		}

		public void OnTransformChanged()
		{
		}

		public void OnKeyChanged(DP_Key A_0)
		{
		}

		public void SetAlpha(float A_0)
		{
		}

		public void SetBrightness(float A_0)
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

		public void OnUISet3DPos(Vector3 A_0)
		{

		}

		YQ2AudioFx mAudioFx;
		EffectResources mEffectResources;
		float dirx;
	}

}
