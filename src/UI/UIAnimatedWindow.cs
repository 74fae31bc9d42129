/*
 * Windows slide between an offset spot and the position they had at Awake, over 0.25 s of unscaled
 * time. Show and Hide set the status, run the start hook and call Move(0). Update then advances
 * Move until progress reaches 1, when the status becomes Shown or Hidden and the end hook runs.
 * Showing a window first hides the last shown window of any type.
 */
using UnityEngine;

namespace GMReloaded.UI
{
	public enum UITransition
	{
		None,
		FromRightToCenter,
		FromBottomToTop
	}

	public enum UIWindowStatus
	{
		Hidden,
		Showing,
		Shown,
		Hiding
	}

	/// <summary>
	/// The last shown animated window, whatever its type.
	/// </summary>
	static class UILastWindow
	{
		/// <summary>
		/// This class is not generic, so the one delegate is shared by every
		/// UIAnimatedWindow&lt;T&gt;, unlike _instance, which each closed type keeps for itself.
		/// </summary>
		public static System.Action hide;
	}

	/// <summary>
	/// Window that slides in from its transition's side and out again; only one is open at a time.
	/// </summary>
	public class UIAnimatedWindow<T> : UIFlatWindowImpl<T> where T : UIAnimatedWindow<T>
	{
		const float transitionTime = 0.25f;

		private UITransition transition;
		private Vector3 shownPosition;
		private float progress;

		public UIWindowStatus status { get; private set; }

		protected GlobalStateController stateController
		{
			get { return MonoSingletonPersistent<GlobalStateController>.Instance; }
		}

		/// <summary>
		/// Loads the window's scene when no instance exists, then hands it the transition.
		/// </summary>
		protected static void LoadScene(string sceneName, UITransition transition)
		{
			// Only a missing instance triggers the load; the two calls below rely on the loaded
			// window's Awake having set _instance.
			if (_instance == null)
				Application.LoadLevelAdditive(sceneName);

			_instance.SetTransition(transition);
			_instance.OnLoaded(sceneName);
		}

		public virtual void OnLoaded(string _sceneID)
		{
		}

		public void SetTransition(UITransition transition)
		{
			this.transition = transition;
		}

		protected override void Awake()
		{
			base.Awake();
			shownPosition = localPosition;
			// The status starts at Hidden, so a freshly woken window deactivates its GameObject at
			// once and stays that way until Show.
			if (status == UIWindowStatus.Hidden)
				base.Hide();
		}

		public override void Show()
		{
			if (status == UIWindowStatus.Shown || status == UIWindowStatus.Showing)
				return;

			// The previous window must be hidden before this one registers; otherwise
			// UILastWindow.hide would already point at this window and hide nothing else.
			OnHideLastWindow();
			RegisterWindow();
			status = UIWindowStatus.Showing;
			base.Show();
			_OnShow();
			Move(0);
		}

		public override void Hide()
		{
			if (status == UIWindowStatus.Hidden || status == UIWindowStatus.Hiding)
				return;

			status = UIWindowStatus.Hiding;
			_OnHide();
			Move(0);
		}

		protected virtual void RegisterWindow()
		{
			UILastWindow.hide = Hide;
		}

		protected virtual void OnHideLastWindow()
		{
			// The cast makes the check use UnityEngine.Object equality, so a window that was
			// destroyed counts as null and is skipped.
			if (UILastWindow.hide != null && (Object)UILastWindow.hide.Target != null)
				UILastWindow.hide();
		}

		private void Update()
		{
			if (status == UIWindowStatus.Showing || status == UIWindowStatus.Hiding)
				Move(progress + Time.unscaledDeltaTime / transitionTime);
		}

		private void Move(float progress)
		{
			this.progress = transition == UITransition.None ? 1 : Mathf.Clamp01(progress);

			Vector3 offset = transition == UITransition.FromRightToCenter ? new Vector3(2, 0, 0) : transition == UITransition.FromBottomToTop ? new Vector3(0, -2, 0) : Vector3.zero;
			// When showing, t runs from 0 to 1, and when hiding from 1 to 0; with
			// FromRightToCenter at progress 0.5, either case gives shownPosition + (1, 0, 0).
			float t = status == UIWindowStatus.Showing ? this.progress : 1 - this.progress;
			localPosition = Vector3.Lerp(shownPosition + offset, shownPosition, t);

			if (this.progress < 1)
				return;

			if (status == UIWindowStatus.Showing)
			{
				status = UIWindowStatus.Shown;
				_OnShown();
			}
			else
			{
				status = UIWindowStatus.Hidden;
				base.Hide();
				_OnHidden();
			}
		}

		protected virtual void _OnShow()
		{
		}

		protected virtual void _OnShown()
		{
		}

		protected virtual void _OnHide()
		{
		}

		protected virtual void _OnHidden()
		{
		}
	}
}
