// Stand-in for NGUI's UIDrawCall: one batch of a panel's widgets that share a material, with its render queue. Its widgets'
// onRender callbacks fire when it is rendered (the panel's frame step stands for rendering here).
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall
{
    public delegate void OnRenderCallback(Material mat);

    public enum Clipping { None, SoftClip }

    public int renderQueue;
    public Material baseMaterial;
    public UIPanel panel;
    public readonly List<UIWidget> widgets = new List<UIWidget>();
    public readonly BetterList<Vector3> verts = new BetterList<Vector3>();
    public readonly BetterList<Vector2> uvs = new BetterList<Vector2>();
    public readonly BetterList<Color> cols = new BetterList<Color>();
}
