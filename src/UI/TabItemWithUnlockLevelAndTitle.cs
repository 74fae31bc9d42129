/*
 * Tab row gated by player level. The drag item is usable only when the local player's level
 * reaches unlockLevel; otherwise it is dimmed and the level label shows. The lock is rechecked
 * each time the row is enabled, so level changes appear when the row is shown again.
 */
using UnityEngine;

namespace GMReloaded.UI
{
public class TabItemWithUnlockLevelAndTitle : TabItemWithTitle
{
    [SerializeField] tk2dTextMesh unlockLevelTextMesh;

    protected int unlockLevel;
    protected bool unlocked;

    void OnEnable()
    {
        UpdateDragItemLock();
    }

    public bool SetUnlockLevel(int level)
    {
        unlockLevel = level;

        if(unlockLevelTextMesh != null)
            unlockLevelTextMesh.text = localization.GetValue("UnlockLevel") + level;

        return UpdateDragItemLock();
    }

    bool UpdateDragItemLock()
    {
        // unlockLevel is zero until set, so a new row counts as unlocked for any level of zero or
        // more.
        unlocked = LocalClientRobotEmil.level >= unlockLevel;
        SetDragItemActive(unlocked);

        return unlocked;
    }

    public override void SetDragItemActive(bool enabled)
    {
        base.SetDragItemActive(enabled);

        if(unlockLevelTextMesh != null)
            unlockLevelTextMesh.SetActive(!enabled);
    }
}
}
