/*
 * Camera component that renders an actor into its own 512x512 render texture, created on each
 * enable and released on disable. Every frame it aims along the actor's yaw turned by -90 degrees,
 * then by cameraRotation. It sits Distance back from the actor's position plus offset, and moves
 * the actor onto layer 13.
 */
using UnityEngine;
using YQ2Common;

public class YQ2PhotoStudio : MonoBehaviour {

    public GameObject actor;

    public Vector3 offset;

    public Vector3 cameraRotation;

    public float Distance;

    private RenderTexture _TargetTexture;
    public RenderTexture TargetTexture { get { return _TargetTexture; } }

    const int PhotoStudioLayer = 13;
	// Use this for initialization
	void OnEnable () {
        RenderTexture texture = MemoryManage.Create<RenderTexture>(new RenderTexture(512, 512, 24, RenderTextureFormat.ARGB32));
        this.GetComponent<Camera>().targetTexture = texture;
        _TargetTexture = texture;
	}

    void OnDisable () {
        if (_TargetTexture == null)
            return;
        Camera cam = this.GetComponent<Camera>();
        // The camera's target is cleared only if it still points at this texture, so a texture
        // assigned elsewhere is kept.
        if (cam != null && cam.targetTexture == _TargetTexture)
            cam.targetTexture = null;
        // Release frees the GPU memory before the texture object itself is destroyed.
        _TargetTexture.Release();
        Destroy(_TargetTexture);
        _TargetTexture = null;
    }
	
	// Update is called once per frame
	public void Update () {
        SetDirty();	
	}

    public void SetDirty()
    {
        if (actor == null)
            return;
        Vector3 eular = actor.transform.eulerAngles;
        eular.y -= 90;
        // eulerAngles.y is in [0,360), so subtracting 90 can go negative. For example, a yaw of 30
        // becomes -60, which wraps to 300.
        if (eular.y < 0)
            eular.y = 360 + eular.y;
        transform.rotation = Quaternion.Euler(eular) * Quaternion.Euler(cameraRotation);
        Vector3 CameraDirection = Vector3.Normalize(transform.rotation * Vector3.forward);
        // Stepping back along the camera's forward direction leaves it looking straight at actor
        // position plus offset, from Distance away.
        Vector3 direction = actor.transform.position + offset + -CameraDirection * Distance;
        transform.position = direction;

        actor.layer = PhotoStudioLayer;
    }
}
