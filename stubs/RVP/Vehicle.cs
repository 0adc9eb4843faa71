// Stand-in for the RVP vehicle physics types (no physics is simulated here): the vehicle keeps the
// ignition, accelerator, brake and steering it is given, the gearbox its gears.
using UnityEngine;

public class SteeringControl : MonoBehaviour
{
}

public class VehicleParent : MonoBehaviour
{
    public class Engine
    {
        public bool ignition;
    }

    public Engine engine = new Engine();
    public float accelInput, brakeInput, steerInput;

    public void SetAccel(float f) { accelInput = f; }
    public void SetBrake(float f) { brakeInput = f; }
    public void SetSteer(float f) { steerInput = f; }
}

public class GearboxTransmission : MonoBehaviour
{
    public Gear[] gears = new Gear[0];
}

[System.Serializable]
public class Gear
{
    public float ratio;
    public float maxRPM;
}

public class Wheel : MonoBehaviour
{
    public enum SlipDependenceMode { Dependent, Forward, Sideways, Independent, ForceCircle }
}
