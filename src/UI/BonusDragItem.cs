/*
 * Drag icon that holds a bonus behaviour and shows the sprite named after it.
 */
using UnityEngine;

namespace GMReloaded.UI
{
public class BonusDragItem : DragItemBase
{
    public Bonus.Behaviour bonusBehaviour;

    public void SetBonus(Bonus.Behaviour type)
    {
        bonusBehaviour = type;

        // The sprite id is Bonus_ followed by the enum member's name.
        var iconName = type.ToString();
        SetIcon("Bonus_" +  iconName);
    }
}
}
