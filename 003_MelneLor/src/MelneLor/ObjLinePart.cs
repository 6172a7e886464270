using UnityEngine;

namespace MelneLor
{
    /// <summary>
    /// A line drawn between two drawn actors (an ObjLine actor): each update it is laid from the
    /// first actor's position to the second's.
    /// </summary>
    internal class ObjLinePart : IDisplayPart
    {
        GameObject m_Obj;
        ObjLineEvInfo m_Data;
        LineRenderer m_Line;

        public ObjLinePart(GameObject obj, ObjLineEvInfo data)
        {
            m_Obj = obj;
            m_Data = data;
            m_Line = obj.AddComponent<LineRenderer>();
        }

        public void Update(float deltaTime)
        {
            Transform from, to;
            float h;
            DP_BattlefieldDraw.Single.VisibleMode.GetActorTransform(m_Data.Resources.SelfActID, out from, out h);
            DP_BattlefieldDraw.Single.VisibleMode.GetActorTransform(m_Data.Resources.TargetActID, out to, out h);
            // The line shows only while both ends are drawn.
            bool shown = from != null && to != null;
            m_Line.enabled = shown;
            if (shown)
            {
                m_Line.SetPosition(0, from.position);
                m_Line.SetPosition(1, to.position);
            }
        }
        public void OnKeyChanged(DP_Key key) { }
        public void SetAlpha(float alpha)
        {
            Color c = m_Line.material.color;
            c.a = alpha;
            m_Line.material.color = c;
        }
        public void SetBrightness(float brightness) { }
        public void Destroy() { }
        public void OnUISet3DPos(Vector3 pos) { }
        public void OnYChanged(float y) { }
        public float P3E3C { get { return 0f; } }
        public void OnTransformChanged() { }
    }
}
