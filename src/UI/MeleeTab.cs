/*
 * Weapons tab that fills its list with melee weapons after the base Awake setup.
 */
using UnityEngine;

namespace GMReloaded.UI
{
public class MeleeTab : WeaponsTab
{
    protected override void Awake ()
    {
        base.Awake ();

        GenerateItems(WeaponSubType.Melee);
    }
}
}
