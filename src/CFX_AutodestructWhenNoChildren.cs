using UnityEngine;

/*  This script is meant for groups of particles that have child objects that autodestruct (like the particle groups in the demo folder).
 *  You don't need this script for simple objects that don't have children, in those objects use the default "Auto-Destruct" script.
 *  
 *  This script destroys the GameObject it's attached to when all its children were destroyed by the "Auto-Destruct" script (or any script), 
 *  useful for particle groups composed of separate child particles with auto-destruction and that should not leave an empty object in the Hierarchy after they are done.
 *  
 *  It checks if it has any children in the Update loop.
 */

public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{
	void Update ()
	{
		// A group that has no children yet is destroyed on its first Update, so children must be
		// attached before then.
		if(transform.childCount == 0)
		{
			Destroy(gameObject);  
		}
	}
}
