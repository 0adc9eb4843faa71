using UnityEngine;

namespace Draterex
{
	/// <summary>
	/// The girl or an actor of the chase: receives GameManager's messages, heads for the actor or
	/// waypoint it is given, scores while it is the target and claims the target on a collision.
	/// </summary>
	public class Actor : MonoBehaviour
	{
		public Color actorColor = Color.white;

		float scoreTime;
		Transform heading;
		Transform girl;
		NavMeshAgent agent;

		private void Awake()
		{
			agent = GetComponent<NavMeshAgent>();
			girl = GameObject.Find( "Girl" ).transform;
		}

		private void Update()
		{
			// An actor moves while chased, so the destination follows what it heads for.
			if ( heading != null )
			{
				agent.destination = heading.position;
			}
		}

		public void SetInitialPosition( Vector3 position )
		{
			transform.position = position;
		}

		public void ChangeTarget( Transform target )
		{
			heading = target;
		}

		public void ChangeWayPoint( Transform wayPoint )
		{
			heading = wayPoint;
		}

		public void UpdateScore()
		{
			scoreTime += Time.deltaTime;

			if ( scoreTime >= GameManager.Instance.GetMaximumScoreTime() )
			{
				GameManager.Instance.EndGame( actorColor, name + " wins!" );
			}
		}

		private void OnCollisionEnter( Collision collision )
		{
			// Touching the girl, or ramming the target it chases, makes it the target; GameManager's
			// immunity time decides whether the change takes.
			if ( collision.transform == girl || collision.transform == heading )
			{
				GameManager.Instance.ChangeEnemyTarget( transform, actorColor );
			}
		}
	}
}
