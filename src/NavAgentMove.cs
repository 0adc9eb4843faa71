/*
 * Starting from Start, a coroutine sets the NavMeshAgent destination to goal's position and moves
 * this object onto its parent's position, repeating every 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class NavAgentMove : MonoBehaviour
{
    private NavMeshAgent agent;
    public Transform goal;

	// Use this for initialization
	void Start () 
    {
        agent = GetComponent<NavMeshAgent>();
        StartCoroutine(CheckTarget());
	}

    IEnumerator CheckTarget()
    {

        while(true)
        {

            agent.destination = goal.position;
            agent.transform.position = transform.parent.transform.position;


            yield return new WaitForSeconds(0.1f);

        }
    }
	
	
}
