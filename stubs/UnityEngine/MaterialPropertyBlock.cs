// Stand-in for the Unity engine's MaterialPropertyBlock: keeps the values set per property number.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class MaterialPropertyBlock
    {
        readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();

        public void Clear() { m_Values.Clear(); }

        public void SetFloat(int nameID, float value) { m_Values[nameID] = value; }
        /// <summary>
        /// An empty array is kept here; the engine throws ArgumentException for one.
        /// </summary>
        public void SetFloatArray(int nameID, float[] values) { m_Values[nameID] = (float[])values.Clone(); }
        public void SetFloatArray(string name, float[] values) { SetFloatArray(Shader.PropertyToID(name), values); }
        public void SetVectorArray(int nameID, Vector4[] values) { m_Values[nameID] = (Vector4[])values.Clone(); }
        public void SetVectorArray(string name, Vector4[] values) { SetVectorArray(Shader.PropertyToID(name), values); }
    }
}
