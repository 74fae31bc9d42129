/*
 * Donation prompt window that shows itself once loaded and closes after any button. LoadScene does
 * nothing once the prompt has been seen more than twice, or while playedTime is below 500. Each
 * Show increments a counter stored in PlayerPrefs.
 */
using GMReloaded;
using GMReloaded.UI;
using GMReloaded.Analytics;

namespace GMReloaded
{
public class UIDonate : GMReloaded.UI.UIAnimatedWindow<UIDonate>
{
    const string seenCountKey = "UIDonate.SeenCount";

    static int seenCount
    {
        // GetInt returns 0 when the key is missing, so the count starts at zero.
        get { return UnityEngine.PlayerPrefs.GetInt(seenCountKey); }
        set { UnityEngine.PlayerPrefs.SetInt(seenCountKey, value); }
    }

    public static void LoadScene()
    {
        // Counts 0, 1 and 2 pass this check, so the prompt can be loaded at most three times.
        if (UIDonate.seenCount > 2 || LocalClientRobotEmil.playedTime < 500f)
        {
            return;
        }

        LoadScene("UIDonate", GMReloaded.UI.UITransition.FromBottomToTop);
    }

    public override void OnLoaded(string _sceneID)
    {
        base.OnLoaded(_sceneID);
        Show();
    }


    public override void OnClickButton(tk2dUIItem item)
    {
        base.OnClickButton(item);
        switch (item.name)
        {
            case "Donate":
                Utils.OpenURL(Config.donateURL);
                break;
            case "Feedback":
                Utils.OpenURL(Config.feedbackURL);
                break;
            case "Facebook":
                Utils.OpenURL(Config.FacebookFanpageURL);
                break;
            case "Background":
            case "Close":
                break;
        }
        // Every button, including names not listed above, closes the window.
        Hide();
    }

    public override void Show()
    {
        base.Show();
        seenCount++;
    }

    /// <summary>
    /// Empty, so the base RegisterWindow behaviour does not run for this window.
    /// </summary>
    protected override void RegisterWindow()
    {
    }

    protected override void OnHideLastWindow()
    {
    }
}
}
