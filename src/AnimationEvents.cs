/*
 * Public parameterless methods that hide this object or its parent, despawn either into the "UI"
 * pool, or pass restart and quit requests to the GameManager singleton.
 */
using UnityEngine;

using PathologicalGames;

using Draterex;

public class AnimationEvents : MonoBehaviour 
{
	public void Deactivate()
	{
		this.gameObject.SetActive (false);
	}

	public void DeactivateParent()
	{
		transform.parent.gameObject.SetActive (false);
	}

	public void DespawnUI()
	{
		PoolManager.Pools ["UI"].Despawn (transform);
	}

	public void DespawnUIParent()
	{
		PoolManager.Pools ["UI"].Despawn (transform.parent.transform);
	}

	public void RestartGame()
	{
		GameManager.Instance.RestartGame ();
	}

	public void QuitGame()
	{
		GameManager.Instance.QuitGame ();
	}
}
