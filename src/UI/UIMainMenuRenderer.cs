/*
 * Persistent singleton that switches the UI between init loading, main menu, game loading, in-game
 * and paused states by showing or hiding the main menu, loading menu, background and HUD. It
 * enters InitLoading in Awake and is forced to MainMenu in Start; until then any unforced request
 * is ignored. Each transition records the previous state, hides the loading menu and enables its
 * back button only for GameLoading.
 */
using UnityEngine;

namespace GMReloaded.UI
{
	public class UIMainMenuRenderer : MonoSingletonPersistent<UIMainMenuRenderer>
	{
		public enum State
		{
			InitLoading,
			MainMenu,
			GameLoading,
			InGame,
			GamePaused
		}

		[SerializeField] private State state;
		[SerializeField] private State lastState;
		[SerializeField] private UIMainMenu mainMenu;
		[SerializeField] private UILoadingMenu loadingMenu;
		[SerializeField] private GameObject background;
		public Camera anchorCamera;

		private HUD hud
		{
			get { return MonoSingletonFromScene<HUD>.Instance; }
		}

		protected override void Awake()
		{
			base.Awake();

			Shader.WarmupAllShaders();
			Assert.IsAssigned(mainMenu);
			Assert.IsAssigned(loadingMenu);
			Assert.IsAssigned(background);
			SetState(State.InitLoading);
			SetLoadingGameInfoText(null); // resetting previous request title
		}

		protected virtual void Start()
		{
			SetState(State.MainMenu, true);
		}

		public void SetState(State state, bool forced = false)
		{

			if (this.state == state)
				return;
			
			Debug.Log(this.name + ".SetState " + state);
			
			if (this.state == State.InitLoading && !forced)//cannot set any others states if in init stage
				return;

			lastState = this.state;
			this.state = state;

			loadingMenu.Hide();
			loadingMenu.SetBackToMenuButtonActive(state == State.GameLoading);
			background.SetActive(true);

			switch (state)
			{
				case State.MainMenu:
					mainMenu.Show();
					// The default menu opens unless the menu is reached straight from a loading
					// state; e.g. Start's forced InitLoading to MainMenu passes false, while
					// returning from InGame or GamePaused passes true.
					OpenDefaultMenu(!(lastState == State.GameLoading || lastState == State.InitLoading));
					break;

				case State.InitLoading:
				case State.GameLoading:
					this.SetLoadingGameInfoText(null); //resetting game info title
					this.SetLoadingHintText(null);
					loadingMenu.Show();
					mainMenu.Hide();
					break;

				case State.GamePaused:
					if (hud != null)
						hud.Hide();

					mainMenu.Show();
					// Paused shows the menu over the live scene, so the background is switched
					// off.
					background.SetActive(false);
					break;

				case State.InGame:
					if (hud != null)
						hud.Show();
					
					mainMenu.Hide();
					background.SetActive(false);
					OpenDefaultMenu(true);
					break;
			}
		}

		public void SetLoadingGameInfoText(string text)
		{
			if (loadingMenu != null)
				loadingMenu.SetGameInfoText(text);
		}

		public void SetLoadingHintText(string id)
		{
			if (loadingMenu != null)
				loadingMenu.SetHint(id);
		}

		public void OpenDefaultMenu(bool b) 
		{
			mainMenu.OpenDefaultMenu(b);
		}
	}
}
