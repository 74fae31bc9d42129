namespace GMReloaded.UI
{
	/// <summary>
	/// Only shown and hidden here; its contents are not in this code.
	/// </summary>
	public class UIServerList : UIAnimatedWindow<UIServerList>
	{
		protected override void Awake()
		{
			SetTransition(UITransition.FromRightToCenter);
			base.Awake();
		}
	}
}
