/*
 * Draggable icon. On release it asks DragAreaManager for an area under it, then either parents
 * itself there or snaps back to its base position. It keeps a link to its current area so that
 * area is told before the item leaves. It raises OnDragStart, OnDragEnd and OnItemParented for the
 * row that owns it.
 */
using UnityEngine;
using System;

namespace GMReloaded.UI
{
public class DragItemBase : tk2dUIDragItem {
    #region Properties

    [SerializeField] tk2dBaseSprite iconSprite;

    #endregion

    #region Resources

    /// <summary>
    /// The area holding this item, or null when the item sits at its base position.
    /// </summary>
    DragAreaBase parentedArea;
    DragAreaManager dam { get { return MonoSingleton<DragAreaManager>.Instance; } }

    #endregion

    #region Fields

    public Action OnDragStart;
    public Action OnDragEnd;
    public Action OnItemParented;
    /// <summary>
    /// The small default makes the item act almost as a point in DragAreaManager.Intersects.
    /// </summary>
    public float radius = 0.001f;

    #endregion

    #region MonoBehaviour

    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(this.position, this.radius);
    }

    #endregion

    #region tk2dUIDragItem super

    public override void ButtonDown ()
    {
        base.ButtonDown();
        if(OnDragStart != null)
            OnDragStart();
    }

    public override void ButtonRelease ()
    {
        base.ButtonRelease ();
        var intersectedArea = dam.Intersects(this);

        if(intersectedArea != null)
            ParentItem(intersectedArea);
        else
            ResetToParent();

        // Fires after parenting or reset, so listeners see the final placement.
        if(OnDragEnd != null)
            OnDragEnd();
    }

    #endregion

    #region Methods

    public void ParentItem(DragAreaBase area)
    {
        // The old area is released first, so its parentedItem is already cleared when it is reused
        // or left.
        if(parentedArea != null)
            parentedArea.OnItemUnparented(this);
        parentedArea = area;
        // area must not be null; this call has no guard.
        area.ParentItem(this);
        if(OnItemParented != null)
            OnItemParented();
    }

    public void ResetToParent()
    {
        if(parentedArea != null)
            parentedArea.OnItemUnparented(this);
        parentedArea = null;
        ResetOnBasePosition();
    }

    protected void SetIcon(string id)
    {
        if(iconSprite != null)
            iconSprite.SetSpriteByID(id);
    }

    public void SetIconColor(Color color)
    {
        if(iconSprite != null)
            iconSprite.color = color;
    }

    public void SetDragActive(bool enabled)
    {
        // Turns this component off and dims the icon to half alpha while it is inactive.
        this.enabled = enabled;
        SetIconColor(enabled ? Color.white : new Color(1, 1, 1, 0.5f));
    }

    #endregion
}
}
