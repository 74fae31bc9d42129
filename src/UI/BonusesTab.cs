/*
 * Bonus equip tab. In Awake it builds one row per configured bonus, stacked downward, and snaps
 * each unlocked row whose bonus is already equipped into the matching slot area. Each time the
 * window shows, it sends back rows whose bonus is no longer in any slot. The dragArea list is
 * indexed by slot, so its order must match equipedBonuses.bonuses. Parenting a row is reported to
 * the equip menu through OnTabItemParented.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace GMReloaded.UI
{
public class BonusesTab : TabBase
{
    #region SerializeFields
    [SerializeField]
    List<DragAreaBase> dragArea;

    #endregion

    #region TabBase
    protected override void Awake ()
    {
        base.Awake ();

        var yPos = 0f;

        // Entries without config data are skipped. Rows are ordered by price, and ties are ordered
        // by minimum level.
        foreach(var bonus in Config.Bonuses.equipableBonuses.Where(b=>b.Value != null).OrderBy(b=>b.Value.price).ThenBy(b=>b.Value.minLevel)) 
        {
            var item = CloneTabItem<BonusTabItem>();

            if(item != null)
            {
                item.SetYPosition(yPos);
                item.SetBonusType(bonus.Key);

                // Locked rows still appear in the list but are never placed into a slot.
                var unlocked = item.SetUnlockLevel(bonus.Value.minLevel);
                if(unlocked)
                {
                    // Slot i maps to dragArea[i]. If a bonus sits in several slots, it is parented
                    // to each in turn, and the last match keeps it.
                    for(int i = 0; i < Config.Bonuses.equipedBonuses.bonuses.Length; i++)
                    {
                        var equipedBonus = Config.Bonuses.equipedBonuses.bonuses[i];
                        if(equipedBonus == bonus.Key)
                        {
                            var area = dragArea[i];
                            if(area != null)
                            {
                                item.ParentItem(area);
                            }
                        }
                    }
                } // if unlocked;

                // Each row moves the cursor down by its height plus a 0.025 gap. Three rows of
                // height 0.2 end at yPos -0.675, so the content length passed is 0.675.
                yPos -= item.size.y + 0.025f;            
            }
        }   //  for each bonus

        SetContentLength(Mathf.Abs(yPos));
    }

    public override void OnShowWindow ()
    {
        base.OnShowWindow ();

        foreach(var tabItem in tabItems)
        {
            // Awake clones only BonusTabItem rows, so every entry is expected to be one.
            var tabItemBonus = (tabItem as BonusTabItem);

            var type = tabItemBonus.bonusBehaviour;
            if(type != Bonus.Behaviour.None)
            {
                var isEquiped = false;

                foreach(var bonus in Config.Bonuses.equipedBonuses.bonuses)
                {
                    if(bonus == tabItemBonus.bonusBehaviour)
                    {
                        isEquiped = true;
                        break;
                    }
                }

                // Rows whose bonus is not in any equipped slot return to their list position.
                if(isEquiped == false)
                    tabItemBonus.ResetItemToParent();
            }
        }
    }

    public override void OnTabItemParented(TabItemBase tabItem)
    {
        base.OnTabItemParented(tabItem);
        if(equipMenu != null)
        {
            // Only BonusTabItem rows exist in this tab, so the cast holds for items parented here.
            equipMenu.OnBonusReequiped((BonusTabItem)tabItem);
        }
    }
    #endregion
}
}
