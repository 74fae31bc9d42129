namespace GMReloaded
{
	public class GameStateController : MonoSingleton<GameStateController>
	{
		public void LeaveRoom()
		{
			LevelLoader.Instance.LoadServerListMenu();
		}
	}
}
