/*
 * A MonoBehaviour holding one public Texture2D reference, with no behavior of its own.
 */
using UnityEngine;

public class MFATextureExport : MonoBehaviour
{
    public Texture2D Textures;
}
