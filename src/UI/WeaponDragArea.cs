/*
 * Drop slot that titles itself with the dropped weapon's type and, when named Weapon0, Weapon1 or
 * Weapon2, stores that weapon in the primary, secondary or throwable equipped slot.
 */
using UnityEngine;

namespace GMReloaded.UI
{
	public class WeaponDragArea : DragAreaWithTitle
	{
		public void SetWeaponType(WeaponType weaponType)
		{
			SetTitle(weaponType.ToString());
		}

		protected override void OnItemParented(DragItemBase item)
		{
			base.OnItemParented(item);
			// The direct cast throws if an item of another type is parented here.
			WeaponDragItem weaponDragItem = (WeaponDragItem) item;
			SetWeaponType(weaponDragItem.weaponType);

			// Areas with any other name still get the title but change no equipped slot.
			switch(this.name)
			{
			case "Weapon0":
				Config.Weapons.equipedWeapons.SetWeaponAtSlot(Config.Weapons.WeaponSlot.Primary, weaponDragItem.weaponType, true);
				break;
			case "Weapon1":
				Config.Weapons.equipedWeapons.SetWeaponAtSlot(Config.Weapons.WeaponSlot.Secondary, weaponDragItem.weaponType, true);
				break;
			case "Weapon2":
				Config.Weapons.equipedWeapons.SetWeaponAtSlot(Config.Weapons.WeaponSlot.Throwable, weaponDragItem.weaponType, true);
				break;
			}
		}
	}
}
