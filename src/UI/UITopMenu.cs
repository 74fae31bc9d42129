namespace GMReloaded.UI
{
	/// <summary>
	/// Only shown and hidden here; its contents are not in this code.
	/// </summary>
	public class UITopMenu : UIFlatWindowImpl<UITopMenu>
	{
	}
}
