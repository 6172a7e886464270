// Stand-in for NGUI's UIRoot: marks the top object of a UI tree (found with NGUITools.FindInParents).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
}
