/*
 * One row in a tab's list. It wires its drag item's events and its own tk2dUIItem to selection and
 * hover handling, and tells the parent tab when its drag item lands in an area. The background
 * sprite follows a small state machine: a clicked row ignores hover changes until Unselect forces
 * it back. SetParentTab must run before any click, because OnClick calls the tab without a null
 * check.
 */
using GMReloaded;
using UnityEngine;

namespace GMReloaded.UI
{
public class TabItemBase : MonoBehaviourTO
{
    /// <summary>
    /// Background states; each maps to a sprite suffix in SetBackgroundState.
    /// </summary>
    protected enum State
    {
        HoverOut,
        HoverOver,
        Click
    }

    [SerializeField] public DragItemBase dragItem;
    /// <summary>
    /// Row extent, used by tabs to stack rows and drawn as a gizmo.
    /// </summary>
    [SerializeField] public Vector2 size;
    [SerializeField] tk2dBaseSprite backgroundSprite;
    
    protected TabBase parentTab;
    tk2dUIItem uiItem;
    State state;

    #region Unity

    void Awake()
    {
        Assert.IsAssigned(dragItem);
        dragItem.OnDragStart += OnDragStart;
        dragItem.OnDragEnd += OnDragEnd;
        // After this subscription dragItem.OnItemParented is non-null, which ParentItem below
        // checks to avoid telling the tab twice.
        dragItem.OnItemParented += OnItemParented;

        this.uiItem = GetComponent<tk2dUIItem>();
        Assert.IsAssigned(this.uiItem);
        this.uiItem.OnDown += OnClick;
        this.uiItem.OnHoverOver += OnHoverOver;
        this.uiItem.OnHoverOut += OnHoverOut;
    }
    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(position, size);
    }

    #endregion


    #region Methods

    public virtual void SetDragItemActive(bool enabled)
    {
        dragItem.SetDragActive(enabled);
    }

    public void SetYPosition(float y)
    {
        // The drag item's base is its parent (this row) and its local position there, so resets
        // follow the row to its new position.
        if(dragItem != null)
            dragItem.SetBasePosition();

        var pos = localPosition;
        pos.y = y;
        localPosition = pos;
    }

    public T GetDragItemComponent<T>() where T : DragItemBase
    {
        if(dragItem == null) return null;
        return dragItem.GetComponent<T> ();
    }

    /// <summary>
    /// The tab is told once: through the drag item's event once this row is awake, else directly.
    /// </summary>
    public void ParentItem(DragAreaBase area)
    {
        if(dragItem != null)
            dragItem.ParentItem(area);
        
        if(dragItem == null || dragItem.OnItemParented == null)
            OnItemParented();
    }

    protected virtual void OnItemParented()
    {
        if(parentTab != null)
            parentTab.OnTabItemParented(this);
    }

    public void ResetItemToParent()
    {
        if(dragItem != null)
            dragItem.ResetToParent();
        OnItemParentReseted();
    }

    protected virtual void OnItemParentReseted()
    {
    }

    public void SetParentTab (TabBase parentTab)
    {
        this.parentTab = parentTab;
    }

    protected virtual void SetBackgroundState(State state, bool forced = false)
    {
        // Once clicked, hovering in or out cannot change the background until a forced call, so a
        // selected row stays highlighted.
        if(this.state == State.Click && !forced) return;

        this.state = state;
        if(backgroundSprite != null)
        {
            string suffix = null;

            switch(state)
            {
                // HoverOut leaves the suffix null, which concatenates as empty and gives the plain
                // shop_item_background sprite.
                case State.HoverOut: break;
                case State.HoverOver: suffix = "_hover"; break;
                case State.Click: suffix = "_active"; break;
            }

            backgroundSprite.SetSprite("shop_item_background" + suffix);
        }
    }

    public virtual void Select()
    {
        SetBackgroundState(State.Click);
    }

    public void Unselect()
    {
        SetBackgroundState(State.HoverOut, true);
    }

    #endregion

    #region Events

    void OnDragStart()
    {
        // Starting a drag selects the row just as a click does.
        OnClick();
    }

    void OnDragEnd()
    {
    }

    protected virtual void OnClick()
    {
        // Clears the highlight on every row of the tab before selecting this one.
        parentTab.UnselectAllItems();
        Select();
    }

    protected virtual void OnHoverOver()
    {
        SetBackgroundState(State.HoverOver);
    }

    protected virtual void OnHoverOut()
    {
        SetBackgroundState(State.HoverOut);
    }

    #endregion
}
}
