/*
 * Holds the weapon shown in the equip preview: each grab returns the currently held weapons to the
 * recycler, takes a pooled prefab for the new type, attaches it to the grip bone and moves it to
 * the equip thumbnail layer. OnShow grabs the weapon in the primary slot.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GMReloaded
{
	public class WeaponChanger : IAnimatorMonoBehaviour
	{
		[SerializeField] private Transform weaponGripBone;

		private HashSet<IHandWeaponObject> grabbedWeapons = new HashSet<IHandWeaponObject>();

		protected WeaponRecycler weaponRecycler
		{
			get { return WeaponRecycler.Instance; }
		}

		public void OnShow()
		{
			GrabNewWeapon(Config.Weapons.equipedWeapons.GetWeaponAt(Config.Weapons.WeaponSlot.Primary));
		}

		public virtual IHandWeaponObject GrabNewWeapon(WeaponType weaponType)
		{
			// Flushing happens before the lookup, so a type with no prefab leaves the hand empty
			// and returns null.
			FlushAllGrabbedWeapons();

			IHandWeaponObject handWeaponObj = weaponRecycler.GetPrefab<IHandWeaponObject>(weaponType);
			if (handWeaponObj == null)
				return null;
			
			ResetAnimatorLayerWeights();
			grabbedWeapons.Add(handWeaponObj);

			handWeaponObj.GrabToHand(this, weaponGripBone);
			handWeaponObj.SetLayerRecursively(Layer.EquipThumbRenderer);

			return handWeaponObj;
		}

		public void FlushAllGrabbedWeapons(bool recycle = true)
		{
			if (recycle)
			{
				foreach (IHandWeaponObject grabbedWeapon in grabbedWeapons)
				{
					if (grabbedWeapon != null)
					{
						grabbedWeapon.OnRemoveFromHand(this);
						grabbedWeapon.SetLayerRecursively(Layer.Default);
						weaponRecycler.EnqueuePrefab(grabbedWeapon);
					}
				}
			}

			grabbedWeapons.Clear();
		}
	}
}
