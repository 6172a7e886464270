using UnityEngine;
namespace MelneLor
{
	/// <summary>
	/// Per-actor data bundle; all fields are public and set externally.
	/// </summary>
	internal class DrawnActor
	{
		public DrawActorBase F306E;

		public bool FA509;

		public GameObject F19C3;

		public bool FD2BC;

		public bool F4757;

		public Vector3 FE986 = Vector3.zero;

		public Vector3 F5E21 = Vector3.zero;

		public IDisplayPart F60CA;
	}
}
