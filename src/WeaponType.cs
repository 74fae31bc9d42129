/*
 * Enumerates the weapon kinds, with None first, and the Melee or Launcher subtypes.
 */
namespace GMReloaded
{
	public enum WeaponType
	{
		None,
		Wrench,
		Axe,
		Hammer,
		Chainsaw,
		GrenadeLauncher,
		MineLauncher,
		RocketLauncher
	}

	public enum WeaponSubType
	{
		Melee,
		Launcher
	}
}
