using UnityEngine;

namespace GMReloaded.UI
{
	/// <summary>
	/// The sidebar's buttons send OnClickButton here and it hands each click on through OnClick.
	/// </summary>
	public class LeftSidebarMenu : MonoBehaviourTO
	{
		[SerializeField] private tk2dUIItem defaultMenuButton;

		public event System.Action<tk2dUIItem> OnClick;

		public void OnClickButton(tk2dUIItem item)
		{
			if (OnClick != null)
				OnClick(item);
		}

		/// <summary>
		/// When asked, opens the default page; otherwise the open page stays as it is.
		/// </summary>
		public void Show(bool openDefaultMenu)
		{
			SetActive(true);

			if (openDefaultMenu && defaultMenuButton != null)
				OnClickButton(defaultMenuButton);
		}

		public void Hide()
		{
			SetActive(false);
		}
	}
}
