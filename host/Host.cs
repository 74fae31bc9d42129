// Plays Unity's part for the menu: loads the menu scene, runs the frames and turns typed commands
// into the input and the game calls that the engine and the running game would make.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using GMReloaded;
using GMReloaded.UI;
using UnityEngine;

public class Host
{
	public const float FrameTime = 0.05f;

	tk2dUIItem hovered;
	bool quit;

	public static void Main()
	{
		var host = new Host();
		host.Start();
		host.Run(Console.In);
	}

	public Host()
	{
		Application.quitting += () => quit = true;
	}

	static UIMainMenuRenderer mainMenuRenderer
	{
		get { return MonoSingletonPersistent<UIMainMenuRenderer>.Instance; }
	}

	/// <summary>
	/// Loads the menu scene into an empty world and runs the first frame.
	/// </summary>
	public void Start()
	{
		Scenes.LoadMenu();
		MonoBehaviour.RunFrame(FrameTime);
	}

	/// <summary>
	/// One command a line until quit or the end of the input.
	/// </summary>
	public void Run(TextReader input)
	{
		string line;
		while (!quit && (line = input.ReadLine()) != null)
			Execute(line);
		if (!quit)
			Application.Quit();
	}

	/// <summary>
	/// Runs one command, then half a second of frames.
	/// </summary>
	public void Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string argument = words.Length > 1 ? words[1] : string.Empty;
		string[] arguments = argument.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words[0])
			{
				case "look":
					foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>())
					{
						if (go.transform.parent == null)
							Look(go, 0);
					}
					break;
				case "click":
					FindItem(argument).Click();
					break;
				case "hover":
					tk2dUIItem item = FindItem(argument);
					if (hovered != null && hovered != item)
						hovered.HoverOut();
					hovered = item;
					item.HoverOver();
					break;
				case "drag":
					Drag(arguments.Length > 0 ? arguments[0] : argument, arguments.Length > 1 ? arguments[1] : "-");
					break;
				case "type":
					Open<tk2dUITextInput>().Text = argument;
					break;
				case "pick":
					tk2dUIDropDownMenu dropDown = Open<tk2dUIDropDownMenu>();
					int index = int.Parse(argument, CultureInfo.InvariantCulture);
					if (index < 0 || index >= dropDown.ItemList.Count)
						throw new ArgumentException("The list has items 0 to " + (dropDown.ItemList.Count - 1));
					dropDown.Index = index;
					break;
				case "scroll":
					Open<tk2dUIScrollableArea>().Value = float.Parse(argument, CultureInfo.InvariantCulture);
					break;
				case "wait":
					Wait(float.Parse(argument, CultureInfo.InvariantCulture));
					break;
				case "state":
					SetState((UIMainMenuRenderer.State)Enum.Parse(typeof(UIMainMenuRenderer.State), argument, true));
					break;
				case "load":
					string info = arguments.Length > 0 ? arguments[0] : null;
					string hint = arguments.Length > 1 ? arguments[1] : null;
					Resources.FindObjectsOfTypeAll<UILoadingMenu>()[0].Show(() =>
					{
						mainMenuRenderer.SetLoadingGameInfoText(info);
						mainMenuRenderer.SetLoadingHintText(hint);
					});
					break;
				case "alert":
					Alert(arguments.Length > 0 ? arguments[0] : null, arguments.Length > 1 ? arguments[1] : null);
					break;
				case "quit":
					Application.Quit();
					return;
				default:
					Console.WriteLine("Commands: look, click NAME, hover NAME, drag ROW SLOT, type TEXT, pick N, scroll V, wait SECONDS, state NAME, load INFO HINT, alert TITLE TEXT, quit");
					return;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException)
		{
			Console.WriteLine(e.Message);
		}
		catch (Exception e)
		{
			Console.WriteLine(e);
		}
		Wait(0.5f);
	}

	public void Wait(float seconds)
	{
		for (float time = 0; time < seconds - FrameTime / 2; time += FrameTime)
			MonoBehaviour.RunFrame(FrameTime);
	}

	/// <summary>
	/// What the running game calls; for InGame also the match's own objects this code talks to.
	/// </summary>
	static void SetState(UIMainMenuRenderer.State state)
	{
		if (state == UIMainMenuRenderer.State.InGame)
		{
			if (LocalClientRobotEmil.Instance == null)
				new GameObject("LocalRobot").AddComponent<LocalClientRobotEmil>();
			if (Resources.FindObjectsOfTypeAll<HUD>().Length == 0)
				new GameObject("HUD").AddComponent<HUD>();
		}

		mainMenuRenderer.SetState(state);

		if (state == UIMainMenuRenderer.State.InGame)
			MonoSingletonPersistent<GlobalStateController>.Instance.SetState(GlobalStateController.State.InGame);
	}

	static void Alert(string title, string text)
	{
		UIAlertBox.LoadScene(() =>
		{
			UIAlertBox box = Resources.FindObjectsOfTypeAll<UIAlertBox>()[0];
			box.SetTitle(title);
			box.SetDescription(text);
			box.SetButtonLeftText("No");
			box.SetButtonRightText("Yes");
			box.OnButtonRightClicked = () => Console.WriteLine("Alert: Yes pressed");
			box.OnButtonLeftClicked = () => Console.WriteLine("Alert: No pressed");
			box.Show();
		});
	}

	static void Drag(string rowName, string slotName)
	{
		TabItemBase row = Resources.FindObjectsOfTypeAll<TabItemBase>().FirstOrDefault(r => RowName(r) == rowName && r.dragItem.gameObject.activeInHierarchy);
		if (row == null)
			throw new ArgumentException("No visible row " + rowName);

		Vector3 to = new Vector3(-100, -100, 0);
		if (slotName != "-")
		{
			DragAreaBase slot = Visible<DragAreaBase>().FirstOrDefault(s => s.name == slotName);
			if (slot == null)
				throw new ArgumentException("No visible slot " + slotName);
			to = slot.position;
		}

		if (!row.dragItem.Drag(to))
			Console.WriteLine(rowName + " cannot be dragged");
	}

	static string RowName(TabItemBase row)
	{
		if (row is WeaponTabItem)
			return ((WeaponTabItem)row).weaponType.ToString();
		if (row is BonusTabItem)
			return ((BonusTabItem)row).bonusBehaviour.ToString();
		return row.name;
	}

	/// <summary>
	/// The active item with that name, Parent/Name, or the row of that weapon or bonus.
	/// </summary>
	static tk2dUIItem FindItem(string name)
	{
		List<tk2dUIItem> items = Visible<tk2dUIItem>().Where(i => i.name == name || i.parent != null && i.parent.name + "/" + i.name == name).ToList();
		if (items.Count == 0)
			items = Visible<TabItemBase>().Where(r => RowName(r) == name).Select(r => r.GetComponent<tk2dUIItem>()).ToList();
		if (items.Count == 0)
			throw new ArgumentException("No active item " + name);
		if (items.Count > 1)
			throw new ArgumentException(name + " is ambiguous: " + string.Join(", ", items.Select(i => i.parent.name + "/" + i.name)));
		return items[0];
	}

	static IEnumerable<T> Visible<T>() where T : Component
	{
		return Resources.FindObjectsOfTypeAll<T>().Where(c => c.gameObject.activeInHierarchy);
	}

	static T Open<T>() where T : Component
	{
		T found = Visible<T>().FirstOrDefault();
		if (found == null)
			throw new ArgumentException("Nothing of that kind is open: " + typeof(T).Name);
		return found;
	}

	static void Look(GameObject go, int depth)
	{
		if (!go.activeInHierarchy)
			return;

		string line = new string(' ', depth * 2) + go.name;
		foreach (Component component in go.GetComponents<Component>())
		{
			if (component is tk2dTextMesh)
				line += " \"" + ((tk2dTextMesh)component).text + "\"";
			if (component is tk2dUITextInput)
				line += " \"" + ((tk2dUITextInput)component).Text + "\"";
			var sprite = component as tk2dBaseSprite;
			if (sprite != null)
				line += " sprite " + sprite.spriteName + (sprite.color.a != 1 ? " alpha " + sprite.color.a.ToString(CultureInfo.InvariantCulture) : string.Empty);
			var status = component.GetType().GetProperty("status");
			if (status != null && status.PropertyType == typeof(UIWindowStatus))
				line += " [" + status.GetValue(component) + "]";
			var dropDown = component as tk2dUIDropDownMenu;
			if (dropDown != null && dropDown.Index < dropDown.ItemList.Count)
				line += " item " + dropDown.ItemList[dropDown.Index];
		}
		Vector3 position = go.transform.localPosition;
		if (position.x != 0 || position.y != 0 || position.z != 0)
			line += " at " + position;
		if (go.transform.localScale.x != 1)
			line += " scale " + go.transform.localScale;
		if (go.transform.localRotation.eulerAngles.z != 0)
			line += " rotation " + go.transform.localRotation.eulerAngles.z.ToString("0.#", CultureInfo.InvariantCulture);
		if (go.layer != 0)
			line += " layer " + go.layer;
		Console.WriteLine(line);

		foreach (Transform child in go.transform)
			Look(child.gameObject, depth + 1);
	}
}
