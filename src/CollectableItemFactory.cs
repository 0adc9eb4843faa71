namespace Draterex
{
	using System;
	using System.Collections.Generic;
	using UniRx;
	using UnityEngine;
	public class CollectableItemFactory : CollectableItemFactoryBase
	{
		private readonly Dictionary<PRallyPowerupViewModel, Transform> _spawned = new Dictionary<PRallyPowerupViewModel, Transform>();
		/// <summary>
		/// A powerup of the named PowerupType. Each time it is spawned, a "Powerup" from the
		/// "Powerups" pool shows it at its Position; spawnNow spawns it at once.
		/// </summary>
		public PRallyPowerupViewModel CreatePowerup(string type, bool spawnNow)
		{
			var powerup = this.CreateViewModel<PRallyPowerupViewModel>();
			powerup.Type = (PowerupType)Enum.Parse(typeof(PowerupType), type);
			powerup.SpawnItem.Subscribe(_ =>
			{
				var item = PathologicalGames.PoolManager.Pools["Powerups"].Spawn("Powerup", powerup.Position, Quaternion.identity);
				item.GetComponent<PRallyPowerupView>().ViewModelObject = powerup;
				_spawned[powerup] = item;
			});
			if (spawnNow)
				powerup.ExecuteSpawnItem();
			return powerup;
		}
		/// <summary>
		/// Takes the powerup's item out of the world, back to its pool.
		/// </summary>
		public void ReturnPowerup(PRallyPowerupViewModel powerup)
		{
			Transform item;
			if (powerup == null || !_spawned.TryGetValue(powerup, out item))
				return;
			_spawned.Remove(powerup);
			PathologicalGames.PoolManager.Pools["Powerups"].Despawn(item);
		}
	}
}
