/*
 * Declares Ease and SoundManager, empty classes each deriving from Singleton of itself.
 */
namespace RalveNia
{
	public class Ease : Singleton<Ease>
	{
	}

	public class SoundManager : Singleton<SoundManager>
	{
	}
}
