/*
 * Serializable group of wheel settings with no methods, arranged under inspector headers for
 * rotation, size, friction and tire.
 */
using UnityEngine;

[System.Serializable]
public class RVPWheel
{
	[Header( "Rotation" )]
	[Tooltip( "Bias for feedback RPM lerp between target RPM and raw RPM" )]
	[Range( 0, 1 )]
	public float feedbackRpmBias;

	[Range( 0, 10 )]
	public float axleFriction;

	[Header( "Size" )]
	public float tireRadius;

	public float rimRadius;
	public float tireWidth;
	public float rimWidth;

	[Tooltip( "Apply friction forces at ground point" )]
	public bool applyForceAtGroundContact;

	[Tooltip( "Generate a sphere collider to represent the wheel for side collisions" )]
	public bool generateHardCollider = true;

	[Tooltip( "As the RPM of the wheel approaches this value, the RPM bias curve is interpolated with the default linear curve" )]
	public float rpmBiasCurveLimit = float.PositiveInfinity;

	/// <summary>
	/// By default the tire grips at 1 both forward and sideways, and the rim grips at half that,
	/// 0.5.
	/// </summary>
	[Header( "Friction" )]
	public float forwardFriction = 1;
	public float sidewaysFriction = 1;
	public float forwardRimFriction = 0.5f;
	public float sidewaysRimFriction = 0.5f;
	public float forwardCurveStretch = 1;
	public float sidewaysCurveStretch = 1;
	public Wheel.SlipDependenceMode slipDependence = Wheel.SlipDependenceMode.ForceCircle;


	[Header( "Tire" )]
	[Range( 0, 1 )]
	public float tirePressure = 1;
}
