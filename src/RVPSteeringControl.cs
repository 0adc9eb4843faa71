/*
 * Serializable bundle of steering settings for a target SteeringControl; it holds values only and
 * defines no behavior.
 */
using UnityEngine;

[System.Serializable]
public class RVPSteeringControl
{
	public SteeringControl targetSteering;

	[Header( "Visual" )]
	public bool rotate;
	public float maxDegreesRotation;
	public float rotationOffset;
	public float steerRate = 0.1f;

	[Tooltip( "Curve for limiting steer range based on speed, x-axis = speed, y-axis = multiplier" )]
	public AnimationCurve steerCurve = AnimationCurve.Linear( 0, 1, 30, 0.1f );
	public bool limitSteer = true;
	[Tooltip( "Horizontal stretch of the steer curve" )]
	public float steerCurveStretch = 1;
	public bool applyInReverse = true;
}
