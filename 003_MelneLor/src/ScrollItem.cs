/*
 * Scrollable item with a read-only pos and size and a Scroll vector that can be set.
 */
using UnityEngine;

internal interface ScrollItem
{
	Vector2 pos { get; }

	Vector2 size { get; }

	Vector2 Scroll { get; set; }
}
