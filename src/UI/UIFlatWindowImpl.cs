namespace GMReloaded.UI
{
	/// <summary>
	/// Window that is shown and hidden with its GameObject.
	/// </summary>
	public class UIFlatWindowImpl<T> : MonoBehaviourTO where T : UIFlatWindowImpl<T>
	{
		protected static T _instance;

		protected virtual void Awake()
		{
			_instance = (T)this;
		}

		public virtual void Show()
		{
			SetActive(true);
		}

		public virtual void Hide()
		{
			SetActive(false);
		}

		public virtual void OnClickButton(tk2dUIItem item)
		{
		}

		public virtual void Destroy()
		{
			_instance = null;
		}

		protected virtual void OnDestroy()
		{
		}
	}
}
