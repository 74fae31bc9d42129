/*
 * Drag area with a localized title label that is blanked whenever its item leaves.
 */
using UnityEngine;

namespace GMReloaded.UI
{
public class DragAreaWithTitle : DragAreaBase
{
    #region SerializeFields

    [SerializeField] tk2dTextMesh titleTextMesh;

    #endregion

    #region DragAreaBase super

    public override void OnItemUnparented (DragItemBase item) {
        base.OnItemUnparented (item);
        SetTitle(null);
    }

    #endregion

    /// <summary>
    /// A null or empty id writes an empty string instead of looking up a localization key.
    /// </summary>
    protected virtual void SetTitle(string id)
    {
        if(titleTextMesh != null)
            titleTextMesh.text = string.IsNullOrEmpty(id) ? string.Empty : localization.GetValue(id);
    }
}
}
