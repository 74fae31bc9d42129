// Stand-in for 2D Toolkit (tk2d): text meshes, sprites and the UI input items, with only what
// the game's code calls. Nothing is drawn; the host feeds the input through Click, HoverOver,
// HoverOut and Drag. These behaviours derive from the game's MonoBehaviourTO because the game
// uses its shortcuts on them, so this file compiles with the game's assembly.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviourTO
{
	public string text = string.Empty;
}

public class tk2dBaseSprite : MonoBehaviourTO
{
	public string spriteName;
	public Color color = Color.white;

	public void SetSprite(string name)
	{
		spriteName = name;
	}

	public void SetSpriteByID(string name)
	{
		spriteName = name;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dUIItem : MonoBehaviourTO
{
	public event Action OnDown;
	public event Action OnClick;
	public event Action OnHoverOver;
	public event Action OnHoverOut;

	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName = string.Empty;

	/// <summary>
	/// Input: a press and release on the item, then the click message to the target.
	/// </summary>
	public void Click()
	{
		if (OnDown != null)
			OnDown();
		if (OnClick != null)
			OnClick();
		if (sendMessageTarget != null && SendMessageOnClickMethodName.Length > 0)
			sendMessageTarget.SendMessage(SendMessageOnClickMethodName, this);
	}

	public void HoverOver()
	{
		if (OnHoverOver != null)
			OnHoverOver();
	}

	public void HoverOut()
	{
		if (OnHoverOut != null)
			OnHoverOut();
	}
}

public class tk2dUIScrollableArea : MonoBehaviourTO
{
	public event Action<tk2dUIScrollableArea> OnScroll;
	public float ContentLength;
	float value;

	/// <summary>
	/// Setting the value is a scroll.
	/// </summary>
	public float Value
	{
		get { return value; }
		set
		{
			this.value = Mathf.Clamp01(value);
			if (OnScroll != null)
				OnScroll(this);
		}
	}
}

public class tk2dUIDragItem : MonoBehaviourTO
{
	Transform baseParent;
	Vector3 baseLocalPosition;

	public virtual void ButtonDown()
	{
	}

	public virtual void ButtonRelease()
	{
	}

	public void SetBasePosition()
	{
		baseParent = parent;
		baseLocalPosition = localPosition;
	}

	public void ResetOnBasePosition()
	{
		parent = baseParent;
		localPosition = baseLocalPosition;
	}

	/// <summary>
	/// Input: pressed, moved to the point and released there. A disabled item does not move.
	/// </summary>
	public bool Drag(Vector3 to)
	{
		if (!enabled)
			return false;
		ButtonDown();
		position = to;
		ButtonRelease();
		return true;
	}
}

public class tk2dUITextInput : MonoBehaviourTO
{
	public Action<tk2dUITextInput> OnTextChange;
	string text = string.Empty;

	/// <summary>
	/// Setting the text is typing.
	/// </summary>
	public string Text
	{
		get { return text; }
		set
		{
			text = value;
			if (OnTextChange != null)
				OnTextChange(this);
		}
	}
}

public class tk2dUIDropDownMenu : MonoBehaviourTO
{
	public List<string> ItemList = new List<string>();
	public Action OnSelectedItemChange;
	int index;

	/// <summary>
	/// Setting the index is a pick.
	/// </summary>
	public int Index
	{
		get { return index; }
		set
		{
			index = value;
			if (OnSelectedItemChange != null)
				OnSelectedItemChange();
		}
	}

	/// <summary>
	/// The list's rows are drawn by tk2d; nothing is drawn here.
	/// </summary>
	public void UpdateList()
	{
	}
}
