// Stand-in for Camera Path Animator's CameraPathPoint: one point of a camera path, placed by its transform.
using UnityEngine;

public class CameraPathPoint : MonoBehaviour
{
}
