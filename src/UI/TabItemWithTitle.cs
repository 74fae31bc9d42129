/*
 * Tab row that shows a title looked up in localization from the given id.
 */
using UnityEngine;

namespace GMReloaded.UI
{
public class TabItemWithTitle : TabItemBase
{
    [SerializeField] tk2dTextMesh titleTextMesh;

    protected void SetTitle (string id)
    {
        if(titleTextMesh != null)
            titleTextMesh.text = localization.GetValue(id);
    }
}
}
