/*
 * Opens a URL by passing it straight to Application.OpenURL.
 */
namespace GMReloaded
{
	public static class Utils
	{
		public static void OpenURL(string url)
		{
			UnityEngine.Application.OpenURL(url);
		}
	}
}
