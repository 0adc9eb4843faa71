using UnityEngine;

//Script to auto-rotate an object.
//Attach it to the desired object or, if it's a particle system, to the main Transform.

public class CFX_AutoRotate : MonoBehaviour
{
    public Vector3 rotation;
    public Space space = Space.Self;

    void Update()
    {
        // Rotate takes degrees, so rotation is degrees per second; scaling by deltaTime keeps the
        // speed independent of frame rate.
        transform.Rotate(rotation * Time.deltaTime, space);
    }
}
