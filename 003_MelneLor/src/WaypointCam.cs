/*
 * Collects the Transforms under this object into a shared static array and draws each one as a
 * solid sphere and a wire sphere.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour
{
	public static Transform[] waypoints;

	public Color WaypointsColor = new Color (1, 0, 0, 1);		

	public bool draw = true;

	void Awake ()
	{
		// GetComponentsInChildren also returns this object's own Transform, so it becomes the
		// first waypoint.
		waypoints = gameObject.GetComponentsInChildren<Transform>();
	}

	void OnDrawGizmos ()
	{
		if (draw)
		{
			waypoints = gameObject.GetComponentsInChildren<Transform>();
			for (int i = 0; i < waypoints.Length; i++)
			{
				Gizmos.color = WaypointsColor;
				Gizmos.DrawSphere (waypoints [i].position, 1f);
				Gizmos.color = WaypointsColor;
				Gizmos.DrawWireSphere (waypoints[i].position, 6f);
			}
		}
	}
}
