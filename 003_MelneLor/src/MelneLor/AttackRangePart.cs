/*
 * Keeps a range-indicator object in step with an actor on the battlefield. Each Update copies that
 * actor's local position onto the object and recomputes its yaw. The actor id comes from a
 * SetOwner key and stays -1 until one arrives. A SetOwnerHero key registers this part as selected
 * in the left hero panel. Destroy removes that registration, and also the eagle-eye map entry if
 * one is held.
 */
namespace MelneLor
{
    using MonoEX;
    using System;
    using UnityEngine;

    internal class AttackRangePart : ISelectableHeroObj, IDisplayPart
    {
        private GameObject rangeObject;
        private AttackRangeResources resources;
        private UICircularEagleEyeMap.ObjInfo eagleEyeObj;
        /// <summary>
        /// Collected once in the constructor, so renderers added under rangeObject later are not
        /// reached by HeroEffectBright.
        /// </summary>
        private UnityEngine.Renderer[] renderers;
        private float angle;
        private bool useAngle;
        /// <summary>
        /// Read by Update and UpdateRotation to look up the owner actor's transform; it stays -1
        /// until a SetOwner key sets it.
        /// </summary>
        private int ownerId = -1;

        public AttackRangePart(GameObject rangeObject, AttackRangeResources resources)
        {
            this.rangeObject = rangeObject;
            this.resources = resources;
            this.renderers = this.rangeObject.GetComponentsInChildren<UnityEngine.Renderer>();
        }

        public void Destroy()
        {
            if (this.eagleEyeObj != null)
            {
                wnd_fight.Single.EagleEyeMap.RemoveObj(this.eagleEyeObj.id);
                this.eagleEyeObj = null;
            }
            wnd_fight.Single.LeftHeroPanel.RemoveSelected(this);
        }

        /// <summary>
        /// Has two modes. Without UseAngle, the object takes the owner actor's local rotation and
        /// adds resources.rotY to its yaw. With UseAngle, the yaw comes from the stored angle alone
        /// as 360 - angle + 90 + rotY. For example, angle 30 and rotY 0 give 420, the same facing
        /// as 60 degrees.
        /// </summary>
        private void UpdateRotation()
        {
            if (!this.useAngle)
            {
                Transform position;
                float scale;
                DP_BattlefieldDraw.Single.VisibleMode.GetActorTransform(this.ownerId, out position, out scale);
                // If no transform is found for ownerId, the previous rotation is left unchanged.
                if (position != null)
                {
                    Vector3 euler = position.localRotation.eulerAngles;
                    euler.y += this.resources.rotY;
                    this.rangeObject.transform.localRotation = Quaternion.Euler(euler);
                }
            }
            else
            {
                float y = ((360f - this.angle) + 90f) + this.resources.rotY;
                this.rangeObject.transform.localRotation = Quaternion.Euler(0f, y, 0f);
            }
        }

        public void OnKeyChanged(DP_Key key)
        {
            // Only SetOwnerHero and SetOwner keys are acted on; any other key type is ignored.
            if (key.KeyType == DPKeyType.SetOwnerHero)
            {
                DPKey_SetOwnerHero ownerHeroKey = key as DPKey_SetOwnerHero;
                wnd_fight.Single.LeftHeroPanel.SetSelectHero(ownerHeroKey.OwnerCid, this);
            }
            else if (key.KeyType == DPKeyType.SetOwner)
            {
                DPKey_SetOwner ownerKey = key as DPKey_SetOwner;
                this.ownerId = ownerKey.OwnerID;
            }
        }

        public void OnTransformChanged()
        {
        }

        public void OnUISet3DPos(Vector3 pos)
        {
        }

        public void OnYChanged(float y)
        {
        }

        public void SetAlpha(float alpha)
        {
        }

        public void SetBrightness(float brightness)
        {
        }

        public void Update(float deltaTime)
        {
            Transform position;
            float scale;
            DP_BattlefieldDraw.Single.VisibleMode.GetActorTransform(this.ownerId, out position, out scale);
            if (position != null)
            {
                // Only the position is copied; the scale returned by GetActorTransform is not
                // applied.
                this.rangeObject.transform.localPosition = position.localPosition;
            }
            // Runs on every Update, so in non-angle mode the indicator follows the actor's turns.
            this.UpdateRotation();
        }

        public float P3E3C =>
            1f;

        public float HeroEffectBright
        {
            set
            {
                int length = this.renderers.Length;
                for (int i = 0; i < length; i++)
                {
                    // Unity's Renderer.material gives a per-renderer material instance, so the
                    // value affects only this object.
                    this.renderers[i].material.SetFloat("_HotWeight", value);
                }
            }
        }

        public float Angle
        {
            set
            {
                this.angle = value;
                // Applies the new facing at once instead of waiting for the next Update.
                this.UpdateRotation();
            }
        }

        public bool UseAngle
        {
            set
            {
                this.useAngle = value;
                this.UpdateRotation();
            }
        }
    }
}
