using UnityEngine;

public static class Assert
{
	/// <summary>
	/// Throws when a reference the scene should set is missing.
	/// </summary>
	public static void IsAssigned(Object reference)
	{
		if (reference == null)
			throw new System.NullReferenceException("A scene reference is not assigned");
	}
}
