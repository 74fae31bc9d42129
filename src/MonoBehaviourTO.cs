using UnityEngine;

/// <summary>
/// MonoBehaviour with shortcuts to its transform, its GameObject's active state and the
/// localization table.
/// </summary>
public class MonoBehaviourTO : MonoBehaviour
{
	public Vector3 position
	{
		get { return transform.position; }
		set { transform.position = value; }
	}

	public Vector3 localPosition
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	public Quaternion localRotation
	{
		get { return transform.localRotation; }
		set { transform.localRotation = value; }
	}

	public Vector3 localScale
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	public Transform parent
	{
		get { return transform.parent; }
		set { transform.parent = value; }
	}

	protected GMReloaded.Localization localization
	{
		get { return GMReloaded.Localization.GetInstance(); }
	}

	public virtual void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}
}
