using UnityEngine;

namespace Draterex
{
	/// <summary>
	/// Holds the prefabs that scripts spawn by reference; reached through Instance.
	/// </summary>
	public class PrefabManager : MonoBehaviour
	{
		public Transform UIDynamicTextPrefab;

		public static PrefabManager Instance
		{
			get; private set;
		}

		private void Awake()
		{
			Instance = this;
		}
	}
}
