/*
 * Persistent main menu that owns the top menu, the left sidebar and the right-hand windows for
 * server list, profile, equip, settings and credits. Awake keeps only the first instance across
 * scene loads, sets a 1280x720 windowed resolution, touches the easing, sound and analytics
 * singletons, logs an app start event and routes sidebar clicks to OnClickButton. Button names
 * pick which window opens or which action runs, and Play and Quit behave differently depending on
 * whether the global state says the player is in game.
 */
using GMReloaded.Analytics;
using RalveNia;
using UnityEngine;

namespace GMReloaded.UI
{
	public class UIMainMenu : UIFlatWindowImpl<UIMainMenu>
	{
		[SerializeField] private UITopMenu topMenu;
		[SerializeField] private UIServerList serverList;
		[SerializeField] private UIProfileMenu profileMenu;
		[SerializeField] private UISettingsMenu settingsMenu;

		[SerializeField] public LeftSidebarMenu leftSidebarMenu;
		[SerializeField] private UIEquipMenu equipMenu;
		[SerializeField] private UICredits creditsMenu;

		private static UIMainMenuRenderer mainMenuRenderer
		{
			get { return MonoSingletonPersistent<UIMainMenuRenderer>.Instance; }
		}

		private static GlobalStateController gsc
		{
			get { return MonoSingletonPersistent<GlobalStateController>.Instance; }
		}

		private GameStateController gameStateController
		{
			get { return MonoSingleton<GameStateController>.Instance; }
		}

		/// <summary>
		/// Handed to the sidebar on every Show; UIMainMenuRenderer changes it through
		/// OpenDefaultMenu on state transitions.
		/// </summary>
		private bool openDefaultMenu = true;

		protected override void Awake()
		{
			Assert.IsAssigned(leftSidebarMenu);
			Screen.SetResolution(1280, 720, false);
			DontDestroyOnLoad(gameObject);

			// A second copy destroys itself and returns before base.Awake, so it never subscribes
			// to the sidebar or logs another start event.
			if (_instance == null)
				_instance = this;
			else
			{
				Destroy(gameObject);
				return;
			}
			
			base.Awake();
			Ease.GetInstance();
			SoundManager.GetInstance();
			GAI analytics = GAI.GetInstance();

			analytics.LogEvent("App", "Started", Application.absoluteURL, 1);

			leftSidebarMenu.OnClick += OnClickButton;
		}

		public override void Hide()
		{
			HideAllRightWindows();
			topMenu.Hide();
			leftSidebarMenu.Hide();
		}

		private void HideAllRightWindows()
		{
			serverList.Hide();
			profileMenu.Hide();
			equipMenu.Hide();
			settingsMenu.Hide();
			creditsMenu.Hide();
		}

		public override void Show()
		{
			topMenu.Show();
			leftSidebarMenu.Show(openDefaultMenu);

			if(gsc.isInMenu)
				UIDonate.LoadScene();
		}

		public override void OnClickButton(tk2dUIItem item)
		{
			base.OnClickButton(item);
			switch (item.name)
			{
				case "Play":
					// Play while in game resumes: the renderer and the global state both switch to
					// InGame instead of opening the server list.
					if(gsc.isInGame)
					{
						mainMenuRenderer.SetState(UIMainMenuRenderer.State.InGame);
						gsc.SetState(GlobalStateController.State.InGame);
					}
					else
						serverList.Show();
					break;
				case "Equip":
					equipMenu.Show();
					break;
				case "Account":
					profileMenu.Show();
					break;
				case "Settings":
					settingsMenu.Show();
					break;
				case "Credits":
					creditsMenu.Show();
					break;
				case "Donate":
					Utils.OpenURL(Config.donateURL);
					break;
				case "Facebook":
					Utils.OpenURL(Config.FacebookFanpageURL);
					break;
				case "Quit":
					// Quit while in game leaves the room rather than exiting the application.
					if (gsc.isInGame)
					{
						if(gameStateController != null)
							gameStateController.LeaveRoom();
					}
					else
						Application.Quit();
					break;
			}
		}

		public void OpenDefaultMenu(bool openDefaultMenu)
		{
			this.openDefaultMenu = openDefaultMenu;
		}



		public override void Destroy()
		{
			base.Destroy();
			if (gameObject != null)
				Destroy(gameObject);
		}
	}
}
