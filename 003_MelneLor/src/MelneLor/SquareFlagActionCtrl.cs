/*
 * Drives a square's flag object: it makes the flag turn about Y toward the scenery camera of the
 * visible mode, starting at 180 degrees for colour index 1. SetAlpha fades the renderers found at
 * construction; the other callbacks do nothing.
 */
using UnityEngine;

namespace MelneLor
{
    class SquareFlagActionCtrl : IDynamicObj
    {
        GameObject go;
        Renderer[] renders;

        public SquareFlagActionCtrl(GameObject obj, SquareFlagResources squareFlagResources)
        {
            go = obj;
            renders = go.GetComponentsInChildren<Renderer>();
            CM_BillboardOnlyRotY sbY = go.AutoInstance<CM_BillboardOnlyRotY>();
            sbY.EyeCamera = DP_BattlefieldDraw.Single.VisibleMode.SceneryCamera;

            if (squareFlagResources.FlogColorIndex == 1)
            {
                sbY.InitialRotY = 180;
            }
        }

        public void OnTransformChanged() { }
        public void Update(float deltaTime) { }
        public void OnKeyChanged(DP_Key key) { }
        public void SetAlpha(float alpha)
        {
            for (int i = 0, imax = renders.Length; i < imax; i++)
            {
                // Reading .material gives each renderer its own material instance, so fading this
                // flag leaves other objects that share the material unchanged.
                Color c = renders[i].material.color;
                c.a = alpha;
                renders[i].material.color = c;
            }
        }
        public void OnYChanged(float y) { }
        public void SetBrightness(float brightness) { }
        public void Destroy() { }
        public void OnUISet3DPos(Vector3 pos) { }
        public float P3E3C
        {
            get { return 1; }
        }
    }
}
