/*
 * Drag item that remembers its weapon type and uses the type's name as its icon name.
 */
using UnityEngine;

namespace GMReloaded.UI
{
	public class WeaponDragItem : DragItemBase
	{
		public WeaponType weaponType;

		public void SetWeapon(WeaponType type)
		{
			weaponType = type;
			string weaponName = type.ToString();
			SetIcon(weaponName);
		}
	}
}
