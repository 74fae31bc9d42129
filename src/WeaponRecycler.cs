using System.Collections.Generic;
using UnityEngine;

namespace GMReloaded
{
	/// <summary>
	/// Pools the weapon objects made from the scene's weapon prefabs.
	/// </summary>
	public class WeaponRecycler : MonoSingleton<WeaponRecycler>
	{
		[SerializeField] private IHandWeaponObject[] prefabs;

		private Dictionary<WeaponType, Queue<IHandWeaponObject>> pools = new Dictionary<WeaponType, Queue<IHandWeaponObject>>();

		/// <summary>
		/// A pooled copy, else a new copy of the weapon's prefab; null for a type with no prefab.
		/// </summary>
		public T GetPrefab<T>(WeaponType weaponType) where T : IHandWeaponObject
		{
			Queue<IHandWeaponObject> pool;
			if (pools.TryGetValue(weaponType, out pool) && pool.Count > 0)
			{
				IHandWeaponObject pooled = pool.Dequeue();
				pooled.SetActive(true);
				return (T)pooled;
			}

			foreach (IHandWeaponObject prefab in prefabs)
			{
				if (prefab != null && prefab.weaponType == weaponType)
				{
					var weapon = (T)Instantiate(prefab);
					weapon.SetActive(true);
					return weapon;
				}
			}

			return null;
		}

		public void EnqueuePrefab(IHandWeaponObject weapon)
		{
			weapon.SetActive(false);
			weapon.parent = transform;

			Queue<IHandWeaponObject> pool;
			if (!pools.TryGetValue(weapon.weaponType, out pool))
				pools[weapon.weaponType] = pool = new Queue<IHandWeaponObject>();
			pool.Enqueue(weapon);
		}
	}
}
