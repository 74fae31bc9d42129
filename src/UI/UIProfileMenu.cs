/*
 * Profile window that binds a nickname input and a skin dropdown to the static nick and skin on
 * LocalClientRobotEmil, writing back on every change. Binding happens on the first Show rather
 * than in Awake, guarded by the initialized flag so the dropdown list is filled once. The
 * ResetGame button deletes all PlayerPrefs, saves and quits.
 */
using System;
using UnityEngine;

namespace GMReloaded.UI
{
	public class UIProfileMenu : UIAnimatedWindow<UIProfileMenu>
	{
		[SerializeField] private tk2dUITextInput nickInput;
		[SerializeField] private tk2dUIDropDownMenu skinDropdown;
		private bool initialized = false;

		public override void Show()
		{
			base.Show();

			if(!initialized)
			{
				nickInput.Text = LocalClientRobotEmil.nick;
				nickInput.OnTextChange = OnNickChanged;
				SetupSkinDropdown();
				initialized = true;
			}
		}

		protected override void Awake()
		{
			SetTransition(UITransition.FromRightToCenter);
			base.Awake();
			Assert.IsAssigned(nickInput);
			Assert.IsAssigned(skinDropdown);
		}

		public override void OnClickButton(tk2dUIItem item)
		{
			base.OnClickButton(item);
			switch (item.name)
			{
			case "ResetGame":
				Debug.LogWarning("Reseting game...");
				PlayerPrefs.DeleteAll();
				PlayerPrefs.Save();
				Application.Quit();
				break;
			}
		}

		private void SetupSkinDropdown()
		{
			foreach (RobotEmil.Skin skin in Enum.GetValues(typeof(RobotEmil.Skin)))
			{
				skinDropdown.ItemList.Add(localization.GetValue("SK_" + skin.ToString()));
			}

			skinDropdown.UpdateList();	
			// Index and skin are cast directly, so list position n must hold the skin whose value
			// is n; Enum.GetValues lists the values in ascending order.
			skinDropdown.Index = (int)LocalClientRobotEmil.skin;
			skinDropdown.OnSelectedItemChange = OnSkinDropdownSelected;
		}

		private void OnNickChanged(tk2dUITextInput input)
		{
			LocalClientRobotEmil.nick = input.Text;
		}

		private void OnSkinDropdownSelected()
		{
			LocalClientRobotEmil.skin = (RobotEmil.Skin)skinDropdown.Index;
		}

		protected override void _OnShown()
		{
			base._OnShown();
			stateController.SetState(GlobalStateController.State.Profile);
		}

	}
}
