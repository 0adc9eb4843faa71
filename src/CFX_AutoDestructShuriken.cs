/*
 * Each time the object is enabled, its ParticleSystem is checked every half second. Once no
 * particles remain in it or its children, the object is either deactivated or destroyed, depending
 * on OnlyDeactivate.
 */
using UnityEngine;
using System.Collections;

// Auto-Destruct script for use with Shuriken particle systems.

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;
    void OnEnable()
    {
        // Started on every enable, so an object that was only deactivated restarts the check when
        // it is reused.
        StartCoroutine("CheckIfAlive");
    }
    IEnumerator CheckIfAlive ()
    {
        ParticleSystem ps = GetComponent<ParticleSystem>();
        while(ps != null)
        {
            yield return new WaitForSeconds(0.5f); 
            
            // Passing true makes IsAlive also count child particle systems, so the object ends
            // only after all of them have finished.
            if(!ps.IsAlive(true))
            {
                // Deactivating keeps the object for reuse, while Destroy removes it; either way
                // the loop then stops.
                if(OnlyDeactivate)
				{ 
					gameObject.SetActive(false);
				}
				else
				{
					Destroy(gameObject);
				}
                break;
            }
        }
    }
}
