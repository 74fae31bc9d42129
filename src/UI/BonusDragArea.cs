/*
 * Drop zone that copies the bonus parented into it onto the equipped-bonus slots in Config. The
 * GameObject's name picks the slot: Bonus0, Bonus1 or Bonus2. Any other name leaves the config
 * untouched, while the base class still tracks the item.
 */
using UnityEngine;

namespace GMReloaded.UI
{
public class BonusDragArea : DragAreaBase
{
    protected override void OnItemParented(DragItemBase item)
    {
        base.OnItemParented(item);

        // The cast requires that only BonusDragItem instances are dropped here; any other
        // DragItemBase subtype throws at this line.
        var bonusItem = (BonusDragItem)item;

        switch(name) {
            case "Bonus0":
                Config.Bonuses.equipedBonuses.SetBonusAtSlot(0, bonusItem.bonusBehaviour);
                break;
            case "Bonus1":
                Config.Bonuses.equipedBonuses.SetBonusAtSlot(1, bonusItem.bonusBehaviour);
                break;
            case "Bonus2":
                Config.Bonuses.equipedBonuses.SetBonusAtSlot(2, bonusItem.bonusBehaviour);
                break;
        }
    }

    public override void OnItemUnparented(DragItemBase item)
    {
        base.OnItemUnparented(item);

        // The same name-to-slot mapping as above, but it calls SetBonusUsedAtSlot and passes no
        // behaviour.
        switch(name) {
            case "Bonus0":
                Config.Bonuses.equipedBonuses.SetBonusUsedAtSlot(0);
                break;
            case "Bonus1":
                Config.Bonuses.equipedBonuses.SetBonusUsedAtSlot(1);
                break;
            case "Bonus2":
                Config.Bonuses.equipedBonuses.SetBonusUsedAtSlot(2);
                break;
        }
    }
}
}
