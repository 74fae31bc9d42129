namespace GMReloaded
{
	public class HUD : MonoBehaviourTO
	{
		public void Show()
		{
			SetActive(true);
		}

		public void Hide()
		{
			SetActive(false);
		}
	}
}
