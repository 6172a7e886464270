/*
 * Adapts a 3D GameObject to the display-part and selectable-hero interfaces. Its renderers are
 * gathered once, at construction, so children added later are not affected. SetAlpha and
 * HeroEffectBright write to each cached renderer's material. A SetOwnerHero key registers this
 * part with the fight window's left hero panel, and Destroy removes it from there. Most other
 * members do nothing.
 */
using System;
using UnityEngine;
namespace MelneLor
{
	internal class Obj3DPart : ISelectableHeroObj, IDisplayPart
	{
		private GameObject root;

		private Renderer[] renderers;
		public Obj3DPart(GameObject target)
		{
			this.root = target;
			this.renderers = this.root.GetComponentsInChildren<Renderer>();
		}
		public void Update(float dt)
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
			DPKeyType keyType = key.KeyType;
			if (keyType != DPKeyType.SetOwnerHero)
			{
				return;
			}
			DPKey_SetOwnerHero dPKey_SetOwnerHero = (DPKey_SetOwnerHero)key;
			wnd_fight.Single.LeftHeroPanel.SetSelectHero(dPKey_SetOwnerHero.OwnerCid, this);
		}
		public void SetAlpha(float alpha)
		{
			int num = this.renderers.Length;
			for (int i = 0; i < num; i++)
			{
				// Alpha goes into all four colour channels, so 0.5 gives mid grey at half opacity.
				this.renderers[i].material.color = MemoryManage.Create<Color>(new Color(alpha, alpha, alpha, alpha));
			}
		}
		public float P2845565
		{
			set
			{
			}
		}
		public bool P285B336
		{
			set
			{
			}
		}
		public void SetBrightness(float brightness)
		{
		}
		public void Destroy()
		{
			wnd_fight.Single.LeftHeroPanel.RemoveSelected(this);
		}
		public void OnUISet3DPos(Vector3 position)
		{
		}
		public float P3E3C
		{
			get
			{
				return 1f;
			}
		}
		public float HeroEffectBright
		{
			set
			{
				int num = this.renderers.Length;
				for (int i = 0; i < num; i++)
				{
					// The value is passed straight to the shader's _HotWeight float on every
					// renderer.
					this.renderers[i].material.SetFloat("_HotWeight", value);
				}
			}
		}
	}
}
