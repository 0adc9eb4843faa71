// Stand-in for the RVP vehicle physics types (no physics is simulated here).
using UnityEngine;

public class SteeringControl : MonoBehaviour
{
}

public class GearboxTransmission : MonoBehaviour
{
}

[System.Serializable]
public class Gear
{
    public float ratio;
}

public class Wheel : MonoBehaviour
{
    public enum SlipDependenceMode { Dependent, Forward, Sideways, Independent, ForceCircle }
}
