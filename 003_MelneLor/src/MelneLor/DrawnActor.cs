/*
 * Holds one actor's draw data, its GameObject visual and display part, position, offset, and panel
 * and event flags.
 */
using UnityEngine;
namespace MelneLor
{
	internal class DrawnActor
	{
		public DrawActorBase Data;

		public bool HasParent;

		public GameObject Visual;

		public bool IsUIPanel;

		public bool NeedPostMoveEvent;

		public Vector3 Position = Vector3.zero;

		public Vector3 Offset = Vector3.zero;

		public IDisplayPart Part;
	}
}
