/*
 * While a shake runs, the camera jitters around its parent's position; once it ends, the camera
 * eases back to its local origin.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour 
{
	public float shakeTime = 0.7f;
	public float startShakeAmount = 0.5f;
	public float decreaseFactor = 1.0f;

	float shakeTimer;
	float shakeAmount;

    bool isShaking = false;

	float x, y;
	Vector3 originalPos;

	void Awake () 
	{
		shakeTimer = shakeTime;
		isShaking = false;
	}

    void FixedUpdate () 
	{
		if(isShaking)
		{
			originalPos = transform.parent.transform.position;
			if(shakeTimer > 0)
			{
				x = Random.insideUnitSphere.x * shakeAmount;
				y = Random.insideUnitSphere.z * shakeAmount;
				transform.position = originalPos + new Vector3(x,y,0);
				shakeTimer -= Time.deltaTime * decreaseFactor;
				// Amplitude decays 5% per physics step, so 0.5 becomes about 0.45 after two steps.
				shakeAmount *= 0.95f;
			}
			else
			{
				isShaking = false;
				shakeTimer = 0f;
			}
		}
		else
		{
			// Each step closes 10% of the remaining gap to the local origin.
			transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, 0.1f);
		}
	}

	/// <summary>
	/// Shakes the camera with default settings.
	/// </summary>
	public void ShakeCamera()
	{
		shakeAmount = startShakeAmount;
        isShaking = true;
		// With the defaults, the shake lasts about 0.7 seconds of scaled time.
		shakeTimer = shakeTime;
	} 
}
