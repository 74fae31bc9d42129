/*
 * Weapons tab that fills its list with launcher weapons after the base Awake setup.
 */
using UnityEngine;

namespace GMReloaded.UI
{
public class LaunchersTab : WeaponsTab
{
    protected override void Awake ()
    {
        base.Awake ();

        GenerateItems(WeaponSubType.Launcher);
    }
}
}
