// Stand-in for the FreeMovementMotor of Unity's "AngryBots" sample motors: the tuning fields that Lua reads and sets.
public class FreeMovementMotor : MovementMotor
{
    public float walkingSpeed;
    public float walkingSnappyness;
    public float truningSmoothing;
}
