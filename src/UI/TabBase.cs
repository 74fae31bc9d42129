/*
 * Base for the scrollable equip tabs. Awake hides the row prefab, registers the tab with its
 * TabController, and hooks up the head button and scroll analytics. Subclasses build rows with
 * CloneTabItem, which parents each clone under the items container and records it in tabItems for
 * selection and refresh. Show hides every registered tab through the controller before
 * reactivating this one. SetActive toggles only the content object.
 */
using UnityEngine;
using System.Collections.Generic;
using GMReloaded;

namespace GMReloaded.UI
{
public class TabBase : MonoBehaviourTO, ITab
{
    #region SerializeFields

    [SerializeField] protected TabItemBase tabItemPrefab;
    [SerializeField] protected GameObject content;
    [SerializeField] protected TabController tabController;
    [SerializeField] protected Transform itemsContainer;
    [SerializeField] protected tk2dUIItem headButton;
    [SerializeField] protected tk2dUIScrollableArea scrollableArea;
    [SerializeField] protected tk2dTextMesh infoTextMesh;
    #endregion

    #region Properties

    protected HashSet<TabItemBase> tabItems = new HashSet<TabItemBase>();
    /// <summary>
    /// Resolved through the scene singleton on each access.
    /// </summary>
    protected UIEquipMenu equipMenu { get { return MonoSingletonFromScene<UIEquipMenu>.Instance; } }

    #endregion

    #region MonoBehaviour

    protected virtual void Awake()
    {
        Assert.IsAssigned(tabController);
        Assert.IsAssigned(tabItemPrefab);
        Assert.IsAssigned(itemsContainer);
        Assert.IsAssigned(scrollableArea);
        // The prefab serves only as a template; clones are switched on in CloneTabItem.
        tabItemPrefab.SetActive(false);
        tabController.Register(this);

        scrollableArea.OnScroll += (area)=>
        {
            // Logs the scroll position as a whole percentage; a value of 0.376 is sent as 37
            // because the cast truncates.
            MonoSingletonPersistent<GMReloaded.Analytics.GAI>.Instance.LogEvent("Game", "Equip " + name, "Scroll", (long)(area.Value * 100));
        };

        if(headButton != null)
            headButton.OnClick += OnHeadClicked;

        SetDefaultTabInfo();
    }

    #endregion

    #region Methods

    protected virtual void OnHeadClicked()
    {
        Show();
    }

    public virtual void OnTabItemParented(TabItemBase tabItem)
    {
    }

    protected T CloneTabItem<T>() where T : TabItemBase
    {
        // The as cast yields null when the clone is not a T, and the method then returns null
        // without recording anything.
        var newItem = Instantiate(tabItemPrefab) as T;

        if(newItem == null) return null;

        // Removes Unity's (Clone) suffix so the row keeps the prefab's name.
        newItem.name = newItem.name.Replace("(Clone)", string.Empty);
        newItem.transform.parent = itemsContainer;
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localRotation = Quaternion.identity;
        newItem.transform.localScale = Vector3.one;
        newItem.SetActive(true);
        newItem.SetParentTab(this);

        tabItems.Add(newItem);
        return newItem;
    }

    public void Show()
    {
        // HideLastTabs hides every registered tab, including this one, which is then shown again
        // here.
        tabController.HideLastTabs();
        SetActive(true);
    }

    public void Hide()
    {
        SetActive(false);
    }

    public virtual void OnShowWindow()
    {
    }

    public virtual void OnHideWindow()
    {
    }

    public virtual void SetTabInfo(string info)
    {
        if(infoTextMesh != null)
            infoTextMesh.text = localization.GetValue(info);
    }

    public virtual void SetDefaultTabInfo()
    {
        SetTabInfo("Item_Default_Info");
    }

    public virtual void SetTabLockedInfo()
    {
        SetTabInfo("Item_Locked_Info");
    }

    public override void SetActive (bool active)
    {
        // Only the content object toggles; the tab's own GameObject stays active, so its handlers
        // keep running.
        if(content != null)
            content.SetActive(active);
    }

    protected virtual void SetContentLength(float l)
    {
        if(scrollableArea != null)
            scrollableArea.ContentLength = l + 0.05f;
    }

    public void UnselectAllItems()
    {
        foreach(var item in tabItems)
        {
            if(item != null)
                item.Unselect();
        }
    }

    #endregion
}
}
