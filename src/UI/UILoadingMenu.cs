/*
 * Loading screen window that spins a loading sprite every frame, shows an upper-cased game info
 * line and a localized hint, and offers a back-to-menu button. Show(onShown) first switches the
 * main menu renderer to its GameLoading state, then shows the window and runs the callback. The
 * back button loads the server list when already in game, otherwise it flags the global state
 * controller that game loading was stopped.
 */
using UnityEngine;

namespace GMReloaded.UI
{
	public class UILoadingMenu : UIFlatWindowImpl<UILoadingMenu>
	{
		[SerializeField] private tk2dTextMesh gameInfo;
		[SerializeField] private tk2dTextMesh hintTextMesh;
		[SerializeField] private tk2dSprite loadingSprite;
		[SerializeField] private tk2dUIItem backToMenuButton;

		private float loadingRotation;
		[SerializeField] private float loadingRotationSpeed = 1f;

		private UIMainMenuRenderer mainMenuRenderer
		{
			get { return MonoSingletonPersistent<UIMainMenuRenderer>.Instance; }
		}

		private GlobalStateController gsc
		{
			get { return MonoSingletonPersistent<GlobalStateController>.Instance; }
		}

		protected override void Awake()
		{
			base.Awake();
			Assert.IsAssigned(backToMenuButton);
			backToMenuButton.OnClick += OnBackToMenu;
		}

		private void Update()
		{
			if(loadingSprite != null)
			{
				Quaternion newRotation = loadingSprite.localRotation;
				// Only the Z angle is set from the accumulated angle, which keeps growing without
				// wrapping; with the default speed of 1 the sprite turns one degree per second.
				newRotation.eulerAngles = new Vector3(0, 0, loadingRotation);
				loadingSprite.localRotation = newRotation;

				loadingRotation += Time.deltaTime * loadingRotationSpeed;
			}
		}

		public override void Show()
		{
			base.Show();
		}

		public override void Hide()
		{
			base.Hide();
		}

		public virtual void Show(System.Action onShown)
		{
			if (mainMenuRenderer != null)
				mainMenuRenderer.SetState(UIMainMenuRenderer.State.GameLoading);
			
			Show();
			// The callback runs synchronously right after Show() returns.
			if (onShown != null)
				onShown();
		}

		public void SetBackToMenuButtonActive(bool active)
		{
			if (backToMenuButton != null)
				backToMenuButton.SetActive(active);
		}

		private void OnBackToMenu()
		{
			if(gsc.isInGame)
				LevelLoader.Instance.LoadServerListMenu();
			else
				gsc.hasStoppedGameLoading = true;
		}

		public void SetGameInfoText(string text)
		{
			if (gameInfo == null)
				return;

			// A null text hides the label; any other text, even an empty one, shows it
			// upper-cased.
			gameInfo.SetActive(text != null);

			if(text != null)
				gameInfo.text = text.ToUpper();
		}

		public void SetHint(string id)
		{
			if (hintTextMesh != null)
				hintTextMesh.text = (id != null) ? this.localization.GetValue(id) : string.Empty;
		}
	}
}
