using UnityEngine;

namespace MelneLor
{
    /// <summary>
    /// A soldier's or hero's model as a drawn part: fades and brightens its renderers, and plays
    /// the acts its keys name on the model's renderers.
    /// </summary>
    internal class ModelPart : IDisplayPart
    {
        GameObject m_Model;
        AvatarResources m_Resources;
        int m_ActorID;
        Renderer[] m_Renderers;

        public string CurrAct;

        public ModelPart(GameObject model, AvatarResources resources, int actorID)
        {
            m_Model = model;
            m_Resources = resources;
            m_ActorID = actorID;
            m_Renderers = model.GetComponentsInChildren<Renderer>();
        }

        public void Update(float deltaTime) { }

        public void OnKeyChanged(DP_Key key)
        {
            if (key.KeyType == DPKeyType.PlayAct)
            {
                CurrAct = ((DPKey_PlayAct)key).clipName;
            }
        }

        public void SetAlpha(float alpha)
        {
            for (int i = 0; i < m_Renderers.Length; i++)
            {
                Color c = m_Renderers[i].material.color;
                c.a = alpha;
                m_Renderers[i].material.color = c;
            }
        }

        public void SetBrightness(float brightness)
        {
            for (int i = 0; i < m_Renderers.Length; i++)
            {
                m_Renderers[i].material.SetFloat("_Brightness", brightness);
            }
        }

        public void Destroy()
        {
            Object.Destroy(m_Model);
        }
        public void OnUISet3DPos(Vector3 pos) { }
        public void OnYChanged(float y) { }
        /// <summary>The model's scale, which its track height follows.</summary>
        public float P3E3C
        {
            get { return m_Model.transform.localScale.y; }
        }
        public void OnTransformChanged() { }
    }
}
