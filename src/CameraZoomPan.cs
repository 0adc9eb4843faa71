/*
 * Runs an intro camera move. StartPanZoom enables the game core camera, moves the parent to the
 * end target plus the tracking camera's follow offset, and starts PanZoom. PanZoom places the
 * camera above and behind the start, waits, tweens local position and rotation to zero, and polls
 * until the camera is within 1 unit of the parent. After one more second it sets finished, resumes
 * tracking and starts the game. gameCore is found in Start, so StartPanZoom must be called after
 * that.
 */
using UnityEngine;
using System.Collections;
using Draterex;

public class CameraZoomPan : MonoBehaviour 
{
    private Transform startTransform;
    private Transform endTransform;

	public AnimationCurve yCurve;

	public Vector3 cameraDistance;
	public float waitTime;
	public float tweenTime;
	private float startTime;

	Vector3 setPosition;

    TrackingCameraView gameCamera;

    private bool finished;

    public PRallyGameCoreView gameCore;

    void Start()
    {
        gameCore = FindObjectOfType<PRallyGameCoreView>();
    }

    void Update()
    {
        
    }

    public void StartPanZoom(Transform start, Transform end)
    {
        gameCore.cameraEnabled = true;
        
        finished = false;

        startTransform = start;
        // The end is the parent, not the end argument; the next move places the parent, so the
        // tween toward local zero lands at end plus the offset.
        endTransform = transform.parent.transform;

        gameCamera = GetComponentInParent<TrackingCameraView>();
        cameraDistance = gameCamera._followOffset;

        transform.parent.position = end.position + cameraDistance;

        StartCoroutine(PanZoom());
    }

    public bool ReturnFinished()
    { return finished; }

	IEnumerator PanZoom () 
    {
		// Begin 20 above and 10 behind start, tilted -22 degrees, and hold for waitTime scaled
		// seconds.
		transform.position = startTransform.position + new Vector3(0, 20f, -10f);
        transform.localRotation = Quaternion.Euler(-22f, 0f, 0f);

        yield return new WaitForSeconds(waitTime);

		LeanTween.moveLocal(gameObject, Vector3.zero, tweenTime);
		LeanTween.rotateLocal(gameObject, Vector3.zero, tweenTime * 0.7f);

		startTime = Time.realtimeSinceStartup;

        // The exit check polls once per frame, so the tween length decides how long this takes.
        while(Vector3.Distance(transform.position, endTransform.position) > 1f)
        {
            yield return null;
        }

        yield return new WaitForSeconds(1f);

        finished = true;
        gameCamera._tracking = true;
        gameCore.ExecuteStartGame();
	}
}
