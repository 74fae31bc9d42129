/*
 * Tab that lists weapons of one subtype as cloned tab items and shows a selected weapon's stats as
 * a row of property icons. GenerateItems sorts configured weapons by price then minimum level,
 * stacks items downward, fills stats only for unlocked weapons and parents each equipped weapon
 * into the drag area of its slot index. Parenting an item reports back to the equip menu; property
 * icons are found by GameObject name and packed left to right by RecalculatePropertyIcons.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GMReloaded.UI
{
	public class WeaponsTab : TabBase
	{
		[SerializeField] private List<DragAreaBase> dragArea;
		[SerializeField] protected WeaponPropertyIcon[] weaponPropertyIcons;

		protected override void Awake()
		{
			base.Awake();
			HidePropertyIcons();
		}

		protected virtual void GenerateItems(WeaponSubType weaponSubtype)
		{
			float yPos = 0;

			foreach (KeyValuePair<WeaponType, Config.Weapons.WeaponConfig> kvp in Config.Weapons.weaponConfig.Where(w => w.Value != null).OrderBy(w => w.Value.price).ThenBy(w => w.Value.minLevel))
			{
				Config.Weapons.WeaponConfig config = kvp.Value;
				if (config.weaponSubType != weaponSubtype) continue;

				WeaponTabItem item = CloneTabItem<WeaponTabItem>();
				if (item == null) continue;

				item.SetYPosition(yPos);
				item.SetWeaponType(kvp.Key);
				bool isUnlocked = item.SetUnlockLevel(config.minLevel);
				
				if(isUnlocked)
				{
					item.SetDamage(config.damage);
					item.SetWeight(config.weight);

					if(config.use != Config.Weapons.WeaponConfig.Use.Forever)
					{
						item.SetReloadTime(config.reloadTime);
						item.SetAmmo(config.initProjectileCount);
					}

					for (int i = 0; i < Config.Weapons.equipedWeapons.weapons.Length; i++)
					{
						WeaponType equippedWeapon = Config.Weapons.equipedWeapons.weapons[i];
						if (equippedWeapon == kvp.Key)
						{
							// Slot i of the equipped array maps to dragArea[i], so the list must
							// follow slot order and be at least as long as the array.
							DragAreaBase dragArea = this.dragArea[i];
							if (dragArea != null)
								item.ParentItem(dragArea);
						}
					}
				}
				// Each row, locked or not, steps down by its height plus a 0.025 gap; e.g. three
				// rows of height 0.2 end at -0.675, which becomes the content length.
				yPos -= item.size.y + 0.025f;
			}

			SetContentLength(Mathf.Abs(yPos));
		}

		public override void OnTabItemParented(TabItemBase tabItem)
		{
			base.OnTabItemParented(tabItem);

			if(equipMenu != null)
				equipMenu.OnWeaponReequiped((WeaponTabItem)tabItem);
		}

		public virtual void HidePropertyIcons() 
		{
			if (weaponPropertyIcons.Length < 1)
				return;

			foreach(WeaponPropertyIcon icon in weaponPropertyIcons)
			{
				if(icon != null)
					icon.SetValue(-1);
			}
		}

		public virtual void RecalculatePropertyIcons()
		{
			float xPos = 0;

			foreach(WeaponPropertyIcon icon in weaponPropertyIcons)
			{
				if (icon != null && icon.isUsed)
				{
					icon.SetXLocalPosition(xPos);
					// Only used icons take space; e.g. a used icon of width 1, a hidden one, then
					// a used one of width 0.5 land at x 0 and x 1.
					xPos += icon.size.x;
				}
			}
		}

		public virtual void SetWeaponTabInfo(string info)
		{
			SetTabInfo(info);
		}

		public override void SetDefaultTabInfo()
		{
			base.SetDefaultTabInfo();
			HidePropertyIcons();
		}

		public override void SetTabLockedInfo()
		{
			base.SetTabLockedInfo();
			HidePropertyIcons();
		}

		public void SetDamage(float damage)
		{
			WeaponPropertyIcon icon = GetWeaponPropertyIcon("Damage");
			if (icon != null)
				icon.SetValue(damage);
		}

		public void SetWeight(int weight)
		{
			WeaponPropertyIcon icon = GetWeaponPropertyIcon("Weight");
			if (icon != null)
				icon.SetValue(weight);
		}

		public void SetReloadTime(float reloadTime)
		{
			WeaponPropertyIcon icon = GetWeaponPropertyIcon("Reload");
			if (icon != null)
				icon.SetValue(reloadTime);
		}

		public void SetAmmo(float ammo)
		{
			WeaponPropertyIcon icon = GetWeaponPropertyIcon("Ammo");
			if (icon != null)
				icon.SetValue(ammo);
		}

		private WeaponPropertyIcon GetWeaponPropertyIcon(string name)
		{
			// Returns the first icon with that name, or null so the setters above skip silently.
			foreach (WeaponPropertyIcon icon in weaponPropertyIcons)
			{
				if (icon != null && icon.name == name)
					return icon;
			}

			return null;
		}
	}
	
	
}
