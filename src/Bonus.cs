namespace GMReloaded
{
	public class Bonus
	{
		public enum Behaviour
		{
			None,
			Shield,
			SpeedUp,
			DoubleDamage,
			Magnet,
			Invisibility
		}
	}
}
