using UnityEngine;

namespace GMReloaded
{
	/// <summary>
	/// Where the player is. Entering InGame starts a match and entering MainMenu ends it; the menu
	/// pages leave that as it is, so a paused match stays a match.
	/// </summary>
	public class GlobalStateController : MonoSingletonPersistent<GlobalStateController>
	{
		public enum State
		{
			MainMenu,
			Profile,
			Equip,
			Credits,
			InGame
		}

		public bool hasStoppedGameLoading;

		public bool isInGame { get; private set; }

		public bool isInMenu
		{
			get { return !isInGame; }
		}

		public void SetState(State state)
		{
			Debug.Log(name + ".SetState " + state);

			if (state == State.InGame)
				isInGame = true;
			else if (state == State.MainMenu)
				isInGame = false;
		}
	}
}
