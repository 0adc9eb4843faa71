/*
 * Serializable container of gearbox settings linked to a target GearboxTransmission. It defines no
 * methods, so each field takes effect only where other code reads it. Only driveDividePower has a
 * set default; the other fields start at C# defaults, such as 0 for shiftDelay and shiftThreshold
 * and false for automatic.
 */
using UnityEngine;

[System.Serializable]
public class RVPTransmission
{
	public GearboxTransmission targetTransmission;

	public bool automatic;

	[Tooltip( "Apply special drive to wheels for skid steering" )]
	public bool skidSteerDrive;

	[Tooltip( "Use old multiplier with torque curve" )]
	public bool legacyTorqueMultiplier;

	public Gear[] gears;
	public int startGear;
	public bool skipNeutral;

	[Tooltip( "Calculate the RPM ranges of the gears in play mode.  This will overwrite the current values" )]
	public bool autoCalculateRpmRanges;

	[Tooltip( "Number of physics steps a shift should last" )]
	public float shiftDelay;

	[Tooltip( "Multiplier for comparisons in automatic shifting calculations, should be 2 in most cases" )]
	public float shiftThreshold;

	[Tooltip( "Exponent for torque output on each wheel" )]
	public float driveDividePower = 3;
}
