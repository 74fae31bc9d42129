using UnityEngine;

/// <summary>
/// The one T in the scene; a new GameObject with T is made when there is none.
/// </summary>
public class MonoSingleton<T> : MonoBehaviourTO where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType<T>();
			if (instance == null)
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}

	/// <summary>
	/// True while none exists; creates nothing.
	/// </summary>
	public static bool IsNull
	{
		get { return instance == null; }
	}

	public static T GetInstance()
	{
		return Instance;
	}

	protected virtual void Awake()
	{
		instance = this as T;
	}
}

/// <summary>
/// A MonoSingleton that survives scene loads.
/// </summary>
public class MonoSingletonPersistent<T> : MonoSingleton<T> where T : MonoBehaviour
{
	protected override void Awake()
	{
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}
}

/// <summary>
/// The T found in the scene, cached, or null; never creates one.
/// </summary>
public static class MonoSingletonFromScene<T> where T : Object
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = Object.FindObjectOfType<T>();
			return instance;
		}
	}
}
