// Stand-in for the Unity engine's Camera: keeps its projection settings and computes its ray and point
// conversions from its transform and those settings; nothing is rendered.
namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4,
    }

    public enum RenderingPath
    {
        UsePlayerSettings = -1,
        VertexLit = 0,
        Forward = 1,
        DeferredLighting = 2,
        DeferredShading = 3,
    }

    public partial class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);

        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float depth;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
        public RenderTexture targetTexture;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        float m_Aspect = -1f;

        // The width over the height of what the camera draws to, unless one was set.
        public float aspect
        {
            get { return m_Aspect > 0f ? m_Aspect : (pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight); }
            set { m_Aspect = value; }
        }

        int TargetWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        int TargetHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        public int pixelWidth { get { return (int)(rect.width * TargetWidth); } }
        public int pixelHeight { get { return (int)(rect.height * TargetHeight); } }

        // Nothing is drawn.
        public void Render() { }

        // Half the width and height of the view at distance 1 (perspective) or at any distance (orthographic).
        void HalfExtents(out float halfW, out float halfH)
        {
            halfH = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            halfW = halfH * aspect;
        }

        // A point in the camera's own space (x right, y up, z forward) from a viewport point.
        Vector3 ViewportToLocal(Vector3 v)
        {
            float halfW, halfH;
            HalfExtents(out halfW, out halfH);
            float scale = orthographic ? 1f : v.z;
            return new Vector3((v.x * 2f - 1f) * halfW * scale, (v.y * 2f - 1f) * halfH * scale, v.z);
        }

        Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * ViewportToLocal(position);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfW, halfH;
            HalfExtents(out halfW, out halfH);
            float scale = orthographic ? 1f : local.z;
            if (scale == 0f)
                scale = 1e-6f;
            return new Vector3((local.x / (halfW * scale) + 1f) * 0.5f, (local.y / (halfH * scale) + 1f) * 0.5f, local.z);
        }

        Vector3 ScreenToViewportPoint(Vector3 position)
        {
            float w = pixelWidth, h = pixelHeight;
            return new Vector3(w == 0f ? 0f : (position.x - rect.x * TargetWidth) / w,
                h == 0f ? 0f : (position.y - rect.y * TargetHeight) / h, position.z);
        }

        Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * pixelWidth + rect.x * TargetWidth, position.y * pixelHeight + rect.y * TargetHeight, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        // The ray starts on the near plane; a perspective ray points away from the camera's position,
        // an orthographic one straight ahead.
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 onNear = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 dir = orthographic ? transform.rotation * Vector3.forward : (onNear - transform.position).normalized;
            return new Ray(onNear, dir);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(ScreenToViewportPoint(position));
        }
    }
}
