/*
 * Runs the round as a single scene-wide instance. On Awake it caches scene objects by name, places
 * the object named Girl at a random waypoint and starts a coroutine that picks a new random
 * waypoint every five seconds. ChangeEnemyTarget switches the current target, with a cooldown
 * between switches, and tells each other active actor to chase it. If the target is one of the
 * actors, it is told to head for the current waypoint instead. Each frame, Update feeds the
 * player-to-target distance to the heart UI and asks any target other than the girl to update its
 * score.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Draterex
{
	public class GameManager : MonoBehaviour
	{
		public float maximumScoreTime = 30;
		public float immunityTimeAfterCollision = 1;


		Transform[] wayPointsArray;
		int score = 0;
		int collected = 0;
		int destroyed = 0;
		Transform UIDynamic;
		Transform UIStatic;
		Transform UIScore;
		Transform UIDestroyed;
		Transform UICollected;
		Transform UIHeart;
		Transform UIVictory;
		Transform actors;
		Transform currentWayPoint;
		Transform currentTarget;
		Transform wayPoints;
		Transform player;
		Transform girl;
		UIHeart UIHeartComponent;
		float immunityTimer;

		public static GameManager Instance
		{
			get; private set;
		}

		private void Awake()
		{
			// A second copy destroys its own GameObject and returns before touching Instance, so
			// the first copy stays the singleton.
			if ( Instance != null && Instance != this )
			{
				Destroy( gameObject );
				return;
			}

			Instance = this;
			// Because the timer starts at the full cooldown, the first target switch is accepted
			// only because currentTarget is still null.
			immunityTimer = immunityTimeAfterCollision;

			player = GameObject.Find( "Player" ).transform;
			UIDynamic = GameObject.Find( "UIDynamic" ).transform;
			UIStatic = GameObject.Find( "UIStatic" ).transform;
			UIHeart = UIDynamic.FindChild( "Icons/UIHeart" );
			UIHeartComponent = UIHeart.GetComponent<UIHeart>();
			UIVictory = UIDynamic.FindChild( "Victory" );
			actors = GameObject.Find( "Actors" ).transform;
			wayPoints = GameObject.Find( "WayPoints" ).transform;
			girl = GameObject.Find( "Girl" ).transform;

			wayPointsArray = new Transform[wayPoints.childCount];

			for ( int i = 0; i < wayPoints.childCount; i++ )
			{
				wayPointsArray[i] = wayPoints.GetChild( i );
			}

			// Random.Range with int arguments excludes the maximum, so the index always falls
			// inside the array.
			int randomStart = UnityEngine.Random.Range( 0, wayPointsArray.Length );
			girl.SendMessage( "SetInitialPosition", wayPointsArray[randomStart].position );

			StartCoroutine( ChangeWayPoint() );
		}

		private void Update()
		{
			// The timer keeps falling past zero, and any negative value lets ChangeEnemyTarget
			// accept a new target.
			immunityTimer -= Time.deltaTime;

			if ( currentTarget != null )
			{
				UIHeartComponent.UpdateDistance( Vector3.Distance( player.position, currentTarget.position ) );

				if ( currentTarget != girl )
				{
					currentTarget.SendMessage( "UpdateScore" );
				}
			}
		}


		//	UI

		public void GetPoints( Vector3 spawnPosition, int points, Color textColor, int fontSize )
		{
			Transform popup = PathologicalGames.PoolManager.Pools["UI"].Spawn( PrefabManager.Instance.UIDynamicTextPrefab, spawnPosition, Quaternion.identity, UIDynamic );
			popup.GetComponentInChildren<Text>().text = points.ToString();
			popup.GetComponentInChildren<Text>().fontSize = fontSize;
			popup.GetComponentInChildren<Text>().color = textColor;
			popup.SendMessage( "DamageAnimation" );
		}

		public float GetMaximumScoreTime()
		{
			return maximumScoreTime;
		}

		public void EndGame( Color textColor, string endText)
		{
			UIVictory.gameObject.SetActive( true );
			UIVictory.GetComponent<Text>().text = endText;
			UIVictory.GetComponent<Text>().color = textColor;
		}

		public void QuitGame()
		{
			Application.Quit();
		}

		public void RestartGame()
		{
			Application.LoadLevel( 0 );
		}


		//	Logic

		public void ChangeEnemyTarget( Transform target, Color actorColor )
		{
			// Example: with immunityTimeAfterCollision at 1, a call made less than one second
			// after the last accepted switch is ignored.
			if ( currentTarget == null || immunityTimer < 0 )
			{
				currentTarget = target;

				foreach ( Transform actor in actors )
				{
					if ( !actor.gameObject.activeInHierarchy )
					{
						continue;
					}

					if ( actor != currentTarget )
					{
						actor.SendMessage( "ChangeTarget", currentTarget );
					}
					else
					{
						actor.SendMessage( "ChangeWayPoint", currentWayPoint );
					}
				}

				UIHeartComponent.ChangeTarget( currentTarget, actorColor );
				immunityTimer = immunityTimeAfterCollision;

				if ( currentTarget == player )
				{
					UIHeartComponent.DistanceTextActive( true );
				}
				else
				{
					UIHeartComponent.DistanceTextActive( false );
				}
			}
		}

		IEnumerator ChangeWayPoint()
		{
			while ( true )
			{
				int randomWayPoint = UnityEngine.Random.Range( 0, wayPointsArray.Length );
				currentWayPoint = wayPointsArray[randomWayPoint];

				if ( currentTarget != null )
				{
					currentTarget.SendMessage( "ChangeWayPoint", currentWayPoint );
				}

				yield return new WaitForSeconds( 5 );
			}
		}
	}
}
