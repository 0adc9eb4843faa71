namespace Draterex
{
	using uFrame.IOC;
	using uFrame.Kernel;
	using UnityEngine;
	public class CarFactory : CarFactoryBase
	{
		[Inject]
		[HideInInspector]
		public ValueLoaderService ValueLoaderService;
		/// <summary>
		/// A car view model with the values of its "Vehicles" entry; its PrefabName is the entry's
		/// name, the prefab the "Vehicles" pool spawns for it.
		/// </summary>
		public CarViewModel CreateCar(string carName)
		{
			var values = ValueLoaderService.GetObject("Vehicles:" + carName);
			var car = this.CreateViewModel<CarViewModel>();
			car.PrefabName = carName;
			car.MaxHealth = values["health"].AsFloat;
			car.Health = car.MaxHealth;
			car.Acceleration = values["acceleration"].AsFloat;
			car.TopSpeed = values["top_speed"].AsFloat;
			return car;
		}
	}
}
