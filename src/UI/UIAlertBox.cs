/*
 * Two-button alert window loaded as its own scene. Callers set the title, description, button
 * texts and the left and right callbacks. Buttons named Yes and No fire the right and left
 * callback and, by default, hide the box. Hiding clears both callbacks. A static one-shot callback
 * runs once the scene has loaded.
 */
using UnityEngine;
using System;
using GMReloaded;
using GMReloaded.Analytics;

namespace GMReloaded.UI
{
public class UIAlertBox : GMReloaded.UI.UIAnimatedWindow<UIAlertBox>
{
    /// <summary>
    /// Static so that it can be set before the scene's instance exists; it is cleared after one
    /// call.
    /// </summary>
    static Action OnLoadedEvent;

	public tk2dTextMesh title;
	public tk2dTextMesh description;
	public tk2dTextMesh buttonLeftText;
	public tk2dTextMesh buttonRightText;
	
	public Action OnButtonRightClicked;
	public Action OnButtonLeftClicked;
	
	bool hideAfterButtonClick = true;
	
	public static void LoadScene(Action OnLoadedEvent = null)
	{
        // A second call before loading finishes replaces the pending callback.
        UIAlertBox.OnLoadedEvent = OnLoadedEvent;
        LoadScene("UIAlertBox", UI.UITransition.FromBottomToTop);
	}
    
    public override void OnLoaded(string _sceneID)
    {
        base.OnLoaded(_sceneID);
        if (OnLoadedEvent != null)
        {
            OnLoadedEvent();
            OnLoadedEvent = null;
        }
    }

	protected override void Awake()
	{
		base.Awake();

		Assert.IsAssigned(description);
		Assert.IsAssigned(buttonLeftText);
		Assert.IsAssigned(buttonRightText);
	}
	
	public override void OnClickButton(tk2dUIItem item)
	{
		base.OnClickButton(item);

		switch(item.name)
		{
		// Yes maps to the right button and No to the left.
		case "Yes":
			_OnButtonRightClicked();
			break;
		case "No":
			_OnButtonLeftClicked();
			break;
		}
	}
	
	void _OnButtonLeftClicked()
	{
		if(OnButtonLeftClicked != null) {
			OnButtonLeftClicked();
		}
		
		if(hideAfterButtonClick)
		{
			Hide();
		}
	}
	
	void _OnButtonRightClicked()
	{
		if(OnButtonRightClicked != null) {
			OnButtonRightClicked();
		}
		
		if(hideAfterButtonClick)
		{
			Hide();
		}
	}
	
	public void SetHideAfterButtonClick(bool hide)
	{
		hideAfterButtonClick = hide;
	}
	
	public void SetButtonLeftText(string localizationID)
	{
		if(buttonLeftText == null) return;
		buttonLeftText.text = localization.GetValue(localizationID);
	}
	
	public void SetButtonRightText(string localizationID)
	{
		if(buttonRightText == null) return;
		buttonRightText.text = localization.GetValue(localizationID);
	}
	
	public override void Show()
	{
		// Shows only from the Hidden state, so repeated Show calls during a transition are
		// ignored.
		if(status != UI.UIWindowStatus.Hidden) return;
		base.Show();
	}
	
	public override void Hide()
	{
		// Hides only from the Shown state; a Hide during the show animation does nothing and keeps
		// the callbacks.
		if(status != UI.UIWindowStatus.Shown) return;
		base.Hide();
		// Clearing after base.Hide limits each set of handlers to one showing.
		OnButtonRightClicked = OnButtonLeftClicked = null;
	}
	
	protected override void _OnShown()
	{
		base._OnShown();
	}
	
	protected override void _OnHidden()
	{
		base._OnHidden();
	}
	
	public void SetTitle(string _localizationID)
	{
		// A null or empty id keeps the current text.
		if(string.IsNullOrEmpty(_localizationID)) return; 
		
		title.text = localization.GetValue(_localizationID);
	}
	
	public void SetDescription(string _localizationID)
	{
		if(string.IsNullOrEmpty(_localizationID)) return; 
		
		description.text = localization.GetValue(_localizationID);
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		OnButtonRightClicked = null;
		OnButtonLeftClicked = null;
	}
}
}
