using UnityEngine;

public class CameraFollow : MonoBehaviour 
{
    public Transform target;
    

	bool isOrbiting = false;					//Determines whether or not the camera is orbiting
	public float height = 45;							//Height of camera above the center of target
	public float distance = 30;							//Distance away from target

	void Start () 
    {
		transform.position = new Vector3(target.position.x, target.position.y + height, target.position.z - distance);	
		transform.LookAt(target.position);
	}
	
	void Update () 
    {
	    // Following only moves the camera, keeping the rotation from Start. Orbiting is one-way
	    // and turns 20 degrees a second on unscaled time.
	    if(!isOrbiting)
            transform.position = new Vector3(target.position.x, target.position.y + height, target.position.z - distance);
        else
            transform.RotateAround(target.position, Vector3.up, 20 * Time.unscaledDeltaTime);
	}

    public void SetOrbiting()
    {
        this.isOrbiting = true;
    }
}
