// Stand-in for the MovementMotor base of Unity's "AngryBots" sample motors.
using UnityEngine;

public class MovementMotor : MonoBehaviour
{
}
