/*
 * List row for one bonus. It passes the behaviour to its drag item for the icon, uses the same
 * Bonus_ key for the localized title, and keeps the behaviour for lookups by BonusesTab.
 */
using UnityEngine;

namespace GMReloaded.UI
{
public class BonusTabItem : TabItemWithUnlockLevelAndTitle
{
    public Bonus.Behaviour bonusBehaviour;

    public void SetBonusType(Bonus.Behaviour bonusBehaviour)
    {
        var dragItem = GetDragItemComponent<BonusDragItem>();
        // A row whose drag item has no BonusDragItem component still gets its title and stored
        // behaviour.
        if(dragItem != null)
            dragItem.SetBonus(bonusBehaviour);

        SetTitle("Bonus_" + bonusBehaviour.ToString());

        this.bonusBehaviour = bonusBehaviour;
    }
}
}
