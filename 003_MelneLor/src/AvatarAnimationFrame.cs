/*
 * Marks one frame's cell position in a sprite grid.
 */
using UnityEngine;

[AddComponentMenu("QK/Animation/AvatarAnimationFrame")]
public class AvatarAnimationFrame : MonoBehaviour
{
    public int xIndex;
    public int yIndex;
}
