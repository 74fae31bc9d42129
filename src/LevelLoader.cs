using GMReloaded.UI;
using UnityEngine;

namespace GMReloaded
{
	public class LevelLoader : MonoSingletonPersistent<LevelLoader>
	{
		[SerializeField] private UIServerList serverList;

		/// <summary>
		/// Ends the match and opens the server list in the main menu.
		/// </summary>
		public void LoadServerListMenu()
		{
			MonoSingletonPersistent<GlobalStateController>.Instance.SetState(GlobalStateController.State.MainMenu);

			if (LocalClientRobotEmil.Instance != null)
				Destroy(LocalClientRobotEmil.Instance.gameObject);

			MonoSingletonPersistent<UIMainMenuRenderer>.Instance.SetState(UIMainMenuRenderer.State.MainMenu);
			serverList.Show();
		}
	}
}
