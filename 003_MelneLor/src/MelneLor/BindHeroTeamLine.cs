/*
 * Draws a scrolling line between the self and target actors named by a BFArmy's consulData, using
 * a LineRenderer added to the given object. Each Update looks up both actors through
 * DP_BattlefieldDraw's VisibleMode and lays the line between them, or hides it when either actor
 * is not found. A SetOwnerHero key registers the line with the left hero panel under its owner's
 * cid, and Destroy unregisters it from that panel. Most other display calls do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Object = UnityEngine.Object;


namespace MelneLor
{
    class BindHeroTeamLine : ISelectableHeroObj, IDynamicObj
    {
        GameObject m_obj;
        BFArmy m_consulBfArmy;
        LineRenderer m_lineRenderer;
        UICircularEagleEyeMap.ObjInfo m_objInfo;

        /// <summary>
        /// Kept across updates, so the texture scroll accumulates from frame to frame.
        /// </summary>
        Vector2 m_uvOffset = MemoryManage.Create<Vector2>(default(Vector2));
        Vector2 m_uvScale = MemoryManage.Create<Vector2>(default(Vector2));

        public BindHeroTeamLine(GameObject obj, BFArmy consulBfArmy)
        {
            m_obj = obj;
            m_consulBfArmy = consulBfArmy;
            m_obj.layer = 12;

            m_lineRenderer = obj.AddComponent<LineRenderer>();
            m_lineRenderer.material = BattlefieldSharedRes.Mtr_BindHeroLine;
            m_lineRenderer.SetColors(Color.white, Color.white);
            m_lineRenderer.SetWidth(1f, 1f);
            m_lineRenderer.useWorldSpace = true;
        }

        public void OnTransformChanged() { }
        public float alpha { set { } }
        public bool active { set { } }
        public void OnYChanged(float y) { }
        public void Update(float deltaTime)
        {
            // The passed deltaTime is replaced by unscaled time, so the scroll keeps moving when
            // Time.timeScale slows or stops the game.
            deltaTime = Time.unscaledDeltaTime;
            Transform selfTr, targetTr;
            float selfHeight, targetHeight;
            DP_BattlefieldDraw.Single.VisibleMode.TryGetActorLoc(m_consulBfArmy.consulData.SelfActID, out selfTr, out selfHeight);
            DP_BattlefieldDraw.Single.VisibleMode.TryGetActorLoc(m_consulBfArmy.consulData.TargetActID, out targetTr, out targetHeight);
            if (selfTr != null && targetTr != null)
            {	
                m_lineRenderer.SetVertexCount(2);
                Vector3 selfPos = selfTr.position;
                Vector3 targetPos = targetTr.position;
            	// Both ends are raised by 10 units before the line is drawn.
            	selfPos.y += 10;
            	targetPos.y += 10;
                m_lineRenderer.SetPosition(0, selfPos);
                m_lineRenderer.SetPosition(1, targetPos);
                float length = Vector3.Distance(selfPos, targetPos);
            	// The texture repeats once per 10 units of length: ends 50 apart give a scale of
            	// 5.
            	m_uvScale.x = length / 10f;
            	m_uvScale.y = 1;
            	m_lineRenderer.material.SetTextureScale("_MainTex", m_uvScale);
            	// The offset falls by 0.8 each second, which is about 0.0133 per frame at 60
            	// frames a second.
            	m_uvOffset.x -= 0.8f * deltaTime;
            	m_lineRenderer.material.SetTextureOffset("_MainTex", m_uvOffset);
            }	
            else
            {	
            	// With zero vertices, nothing is drawn until both actors are found again.
            	m_lineRenderer.SetVertexCount(0);
            }
        }
        public void OnKeyChanged(DP_Key key)
        {
            switch (key.KeyType)
            {
                case DPKeyType.SetOwnerHero:
                    {
                        DPKey_SetOwnerHero k = key as DPKey_SetOwnerHero;
                        // Selecting the same line again overwrites its cid in the panel.
                        wnd_fight.Single.LeftHeroPanel.SetSelectHero(k.OwnerCid, this);
                    }
                    break;
            }
        }
        public void SetAlpha(float alpha) { }
        public void SetBrightness(float brightness) { }
        public void Destroy()
        {
            // The map entry is removed only when one is held, and clearing it makes a repeated
            // Destroy skip this step.
            if (m_objInfo != null)
            {
                wnd_fight.Single.EagleEyeMap.RemoveObj(m_objInfo.id);
                m_objInfo = null;
            }
            wnd_fight.Single.LeftHeroPanel.RemoveSelected(this);
        }
        public float heroEffectBright
        {
        	set
        	{
        		m_lineRenderer.material.SetFloat("_HotWeight", value);
        	}
        }
        public void OnUISet3DPos(Vector3 pos)
        {
        }
        public float SelfSortingOrder
        {
            get { return 1; }
        }
    }
}
