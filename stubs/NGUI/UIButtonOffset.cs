// Stand-in for NGUI's UIButtonOffset: a button effect that the game only switches on and off.
using UnityEngine;

public class UIButtonOffset : MonoBehaviour
{
}
