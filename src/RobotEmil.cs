/*
 * Declares RobotEmil, a MonoBehaviourTO that holds only a three-value Skin enum.
 */
namespace GMReloaded
{
	public class RobotEmil : MonoBehaviourTO
	{
		public enum Skin
		{
			Classic,
			Rusty,
			Golden
		}
	}
}
