/*
 * Each frame puts the camera at its parent's origin in LandscapeLeft, or cameraZoom units back
 * along local z in Portrait; other orientations keep the last position.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraOrientation : MonoBehaviour 
{
    private ScreenOrientation orientation;

    public float cameraZoom = 30f;

	void Update () 
    {
        orientation = Screen.orientation;

	    //Landscape (Left)//
        if(orientation == ScreenOrientation.LandscapeLeft)
        {
            transform.localPosition = Vector3.zero; 
        }
	    //Portrait//
        else if(orientation == ScreenOrientation.Portrait)
        {
            transform.localPosition = new Vector3(0, 0, -cameraZoom);
        }
	}
}
