using UnityEngine;

namespace GMReloaded.Analytics
{
	/// <summary>
	/// Stand-in for the analytics service, which is outside this code: each event is written to
	/// the log.
	/// </summary>
	public class GAI : MonoSingletonPersistent<GAI>
	{
		public void LogEvent(string category, string action, string label, long value)
		{
			Debug.Log("GAI " + category + " " + action + " " + label + " " + value);
		}
	}
}
