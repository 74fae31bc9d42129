/*
 * Groups tabs so that showing one hides all the others; tabs register themselves in TabBase.Awake.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GMReloaded.UI
{
public interface ITab
{
    void Hide();
    void Show();
}

public class TabController : MonoBehaviourTO
{
    #region Resources

    HashSet<ITab> tabs = new HashSet<ITab>();

    #endregion

    #region Methods

    public bool Register(ITab tab)
    {
        // Returns false when the tab is already registered.
        return tabs.Add(tab);
    }

    public void HideLastTabs()
    {
        foreach(var tab in tabs)
            if(tab != null)
                tab.Hide();
    }

    #endregion
}
}
