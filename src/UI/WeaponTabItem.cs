/*
 * Tab row for one weapon that stores its stats and, when selected, fills the parent WeaponsTab's
 * info panel. A locked row shows the locked text instead. An unlocked row shows the description
 * keyed by the weapon name plus _Desc, shows each stat above zero, and then asks the tab to lay
 * out the property icons.
 */
using GMReloaded;
using UnityEngine;

namespace GMReloaded.UI
{
public class WeaponTabItem : TabItemWithUnlockLevelAndTitle
{
    public WeaponType weaponType;

    float damage;
    int weight;
    float reloadTime;
    float ammo;

    public void SetWeaponType(WeaponType weaponType)
    {
        this.weaponType = weaponType;

        var dragItem = GetDragItemComponent<WeaponDragItem>();
        if(dragItem != null)
            dragItem.SetWeapon(weaponType);

        // The title key is the bare weapon type name.
        SetTitle(weaponType.ToString());
    }

    public void SetDamage(float damage)
    {
        this.damage = damage;
    }

    public void SetWeight(int weight)
    {
        this.weight = weight;
    }

    public void SetReloadTime(float reloadTime)
    {
        this.reloadTime = reloadTime;
    }

    public void SetAmmo(float ammo)
    {
        this.ammo = ammo;
    }

    public override void Select()
    {
        base.Select();

        var weaponsTab = (parentTab as WeaponsTab);
        if(weaponsTab != null)
        {            
            // Icons are hidden first, so a stat that is zero for this weapon does not keep the
            // previous row's value on screen.
            weaponsTab.HidePropertyIcons();

            if(this.unlocked)
            {
                weaponsTab.SetWeaponTabInfo(this.weaponType + "_Desc");

                // Zero or negative stats count as absent; a weapon with weight 0 shows no weight
                // entry.
                if(damage > 0)
                    weaponsTab.SetDamage(damage);
                
                if(weight > 0)
                    weaponsTab.SetWeight(weight);

                if(reloadTime > 0)
                    weaponsTab.SetReloadTime(reloadTime);

                if(ammo > 0)
                    weaponsTab.SetAmmo(ammo);

                weaponsTab.RecalculatePropertyIcons();
            }
            else
            {
                weaponsTab.SetTabLockedInfo();
            }
        }
    }
}
}
