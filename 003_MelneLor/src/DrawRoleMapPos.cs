/*
 * Each frame, places a marker object at a mini-map point computed from a world position. Banner
 * roles use the flag object's position, and every other role uses this object's own position. On
 * destroy, the marker is removed only for roles other than nothing and banner.
 */
using UnityEngine;

public class DrawRoleMapPos : MonoBehaviour {
    public GameObject FlagPlayer = null;                                            // 旗子的位置
    public ERoleType RoleTag = ERoleType.ERT_Nothing;                   // 角色类型
    public GameObject ImgObj = null;

    void Start()
    {
    }

    void Update()
    {
        // Skips the frame while the mini-map singleton or the marker is missing, so the marker
        // keeps its last position.
        if (MiniMapCameraManager.Single != null && ImgObj != null)
        {
            if (RoleTag == ERoleType.ERT_Banner && FlagPlayer != null)
            {
                ImgObj.transform.localPosition = MiniMapCameraManager.Single.GetMinMapPosByEntity(FlagPlayer.transform.position);
            }
            else
            {
                ImgObj.transform.localPosition = MiniMapCameraManager.Single.GetMinMapPosByEntity(transform.position);
            }
        }
    }

    void OnDestroy()
    {
        // Nothing and banner roles leave the marker alive when this component goes away.
        if (RoleTag != ERoleType.ERT_Nothing && RoleTag != ERoleType.ERT_Banner && ImgObj != null)
        {
            GameObject.Destroy(ImgObj);
            ImgObj = null;
        }
    }
}
