/*
 * Credits window that slides in from the right, opens an external link for each button name it
 * recognizes, and sets the global state to Credits once shown.
 */
using GMReloaded;
using GMReloaded.UI;

namespace GMReloaded.UI
{
public class UICredits : UIAnimatedWindow<UICredits>
{
	protected override void Awake()
	{
		// The transition is set before base.Awake runs.
		SetTransition(UITransition.FromRightToCenter);
		base.Awake();
	}

	public override void OnClickButton(tk2dUIItem item)
	{
		base.OnClickButton(item);
		
		// Buttons are matched by GameObject name; names not listed here do nothing.
		switch(item.name)
		{
		case "MJ":
			UnityEngine.Application.OpenURL("http://fb.me/team.member.one");
			break;
		case "PH":
			UnityEngine.Application.OpenURL("http://fb.me/team.member.two");
			break;
		case "About":
			UnityEngine.Application.OpenURL(Config.landingPageURL);
			break;
		case "Feedback":
			UnityEngine.Application.OpenURL(Config.feedbackURL);
			break;
		case "Facebook":
			UnityEngine.Application.OpenURL(Config.FacebookFanpageURL);
			break;
		case "Donate":
			UnityEngine.Application.OpenURL(Config.donateURL);
			break;
		}
	}

	protected override void _OnShown()
	{
		base._OnShown();
		stateController.SetState(GlobalStateController.State.Credits);
	}
}
}
