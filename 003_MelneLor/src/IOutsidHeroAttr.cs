/*
 * Read-only view of an actor: its ID plus two UI GameObjects, an icon and an arrow.
 */
using UnityEngine;

internal interface IOutsidHeroAttr
{
	int ActorID { get; }

	GameObject UIOutsideIco { get; }

	GameObject UIOutsideArrow { get; }
}
