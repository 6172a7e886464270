using UnityEngine;

/// <summary>
/// The fight's camera rig (/PTZCamera, with its SceneryCamera child).
/// </summary>
public static class CameraManage
{
    public static GameObject MainCamera
    {
        get { return GameObject.Find("/PTZCamera"); }
    }

    /// <summary>
    /// Puts the view on the battle field: the rig on, placed by the camera control's mixed transform.
    /// </summary>
    public static void SwitchToLingYu()
    {
        MainCamera.SetActive(true);
        YQ2CameraCtrl.Single.MixerTransform();
    }
}
