/*
 * Drop target for drag items. While enabled it registers with DragAreaManager, so released items
 * can find it by distance. It holds at most one item and shows a reset button on hover while it
 * holds one. Parenting a new item first sends the previous one back to its base position.
 * Subclasses react through OnItemParented and OnItemUnparented.
 */
using UnityEngine;

namespace GMReloaded.UI
{
public class DragAreaBase : MonoBehaviourTO
{
    #region Resources

    /// <summary>
    /// Looked up through the singleton on each use, not cached.
    /// </summary>
    DragAreaManager dam { get { return MonoSingleton<DragAreaManager>.Instance; } }

    #endregion

    #region SerializeFields

    [SerializeField] tk2dUIItem uiItem;
    [SerializeField] tk2dUIItem resetButton;

    #endregion

    #region Properties

    /// <summary>
    /// The single item currently dropped here, or null.
    /// </summary>
    protected DragItemBase parentedItem;

    #endregion

    #region Fields
    
    /// <summary>
    /// Catch radius. An item counts as over this area when the centre distance is at most this
    /// value plus the item's own radius.
    /// </summary>
    [SerializeField] public float radius = 0.15f;

    #endregion

    #region MonoBehaviour

    void OnEnable()
    {
        dam.Register(this);
    }

    void OnDisable()
    {
        // Does not touch the singleton once it no longer exists.
        if (!MonoSingleton<DragAreaManager>.IsNull)
            dam.Unregister(this);
    }

    protected virtual void Awake()
    {
        Assert.IsAssigned(uiItem);
        uiItem.OnHoverOver += OnHoverOver;
        uiItem.OnHoverOut += OnHoverOut;

        Assert.IsAssigned(resetButton);
        resetButton.OnDown += OnReset;
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(this.position, this.radius);
    }

    #endregion

    #region Methods

    public virtual void ParentItem(DragItemBase item)
    {
        if(item == null) return;

        // Resetting the old item calls back OnItemUnparented, which clears parentedItem before it
        // is replaced below.
        if(parentedItem != null)
            parentedItem.ResetToParent();

        parentedItem = item;
        item.parent = transform;

        var pos = position;
        // Offsets the item one unit along z from the area, keeping x and y centred on it.
        pos.z -= 1;
        item.position = pos;
        
        OnItemParented(item);
    }

    protected virtual void OnItemParented(DragItemBase item)
    {
    }

    public virtual void OnItemUnparented(DragItemBase item)
    {
        parentedItem = null;
    }

    protected virtual void OnHoverOver()
    {
        if(parentedItem != null)
            SetResetButtonActive(true);
    }

    protected virtual void OnHoverOut()
    {
        if(parentedItem != null)
            SetResetButtonActive(false);
    }

    void SetResetButtonActive(bool active)
    {
        if(resetButton != null)
            resetButton.SetActive(active);
    }

    protected virtual void OnReset()
    {
        Debug.Log("OnReset " + parentedItem);
        // The reset clears parentedItem through OnItemUnparented, so the area no longer counts as
        // holding an item.
        if(parentedItem != null)
            parentedItem.ResetToParent();

        SetResetButtonActive(false);
    }

    #endregion
}
}
