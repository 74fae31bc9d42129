/*
 * Exercises the game menu by driving a Host with text commands and then inspecting engine objects,
 * saved PlayerPrefs and console output. xUnit builds a new instance for each test, so the
 * constructor resets saved preferences and the equipped weapon and bonus sets, redirects the
 * console into a buffer and starts the host. Do runs commands and returns only the console text
 * they wrote, and Opened pulls the OpenURL lines out of that text. Find, Shows, Row and TextOf
 * look up components among all loaded objects, including inactive ones. Application.quitting only
 * sets a flag, so a quit request can be asserted without ending the run.
 */
using System;
using System.IO;
using System.Linq;
using GMReloaded;
using GMReloaded.UI;
using UnityEngine;
using Xunit;

// The engine's objects, PlayerPrefs and the singletons are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GMReloaded.Tests
{
using Assert = Xunit.Assert;

/// <summary>
/// Each test starts the menu in a fresh world, as the host does, and drives it with the host's
/// commands.
/// </summary>
public class MenuTests : IDisposable
{
	readonly Host host = new Host();
	/// <summary>
	/// Holds every console line written since construction; Do slices it by length, so it must
	/// never be cleared mid-test.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Read during field initialisation, before the constructor calls SetOut, so it is the real
	/// console that Dispose restores.
	/// </summary>
	readonly TextWriter console = Console.Out;
	bool quit;

	public MenuTests()
	{
		// Clearing prefs and replacing both equipment sets before host.Start makes the menu build
		// from defaults, not from an earlier test's choices.
		PlayerPrefs.DeleteAll();
		Config.Weapons.equipedWeapons = new Config.Weapons.EquipedWeapons();
		Config.Bonuses.equipedBonuses = new Config.Bonuses.EquipedBonuses();
		// Redirected before Start so the startup log line checked by the first test lands in the
		// buffer.
		Console.SetOut(output);
		Application.quitting += OnQuit;
		host.Start();
		host.Wait(0.5f);
	}

	public void Dispose()
	{
		// Unhooked so a quit raised in a later test cannot set this finished instance's flag.
		Application.quitting -= OnQuit;
		Console.SetOut(console);
	}

	void OnQuit()
	{
		quit = true;
	}

	string Do(params string[] commands)
	{
		// The buffer length before the commands marks where their output begins: with 120
		// characters already logged and 30 more written, only those last 30 are returned.
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands)
			host.Execute(command);
		return output.ToString().Substring(start);
	}

	static T Find<T>(string name = null) where T : Component
	{
		// FindObjectsOfTypeAll also returns inactive objects, so hidden windows can be checked; a
		// null name takes the first of the type, and First throws when nothing matches.
		return Resources.FindObjectsOfTypeAll<T>().First(c => name == null || c.name == name);
	}

	static bool Shows(string name)
	{
		// Counts only objects active in the hierarchy, so an object stays hidden when it or any
		// ancestor is disabled.
		return Resources.FindObjectsOfTypeAll<GameObject>().Any(go => go.name == name && go.activeInHierarchy);
	}

	static TabItemBase Row(string name)
	{
		// Keeps rows whose parent field is named Items and names each one by its weapon type or
		// bonus behaviour, matching the item names used in drag and click commands.
		return Resources.FindObjectsOfTypeAll<TabItemBase>().First(r => r.parent != null && r.parent.name == "Items" && (r is WeaponTabItem ? ((WeaponTabItem)r).weaponType.ToString() : ((BonusTabItem)r).bonusBehaviour.ToString()) == name);
	}

	static string TextOf(Component parent, string child)
	{
		// Searches only direct children and returns null when no child has that name.
		foreach (Transform t in parent.transform)
		{
			if (t.name == child)
				return t.GetComponent<tk2dTextMesh>().text;
		}
		return null;
	}

	static string[] Opened(string result)
	{
		// Strips the eight-character "OpenURL " prefix and trims, so a line such as "OpenURL x\r"
		// yields "x"; line order is kept, so tests compare whole sequences.
		return result.Split('\n').Where(l => l.StartsWith("OpenURL ")).Select(l => l.Substring(8).Trim()).ToArray();
	}

	#region Features

	[Fact]
	public void StartShowsTheMenuWithItsDefaultPage()
	{
		Assert.Contains("GAI App Started", output.ToString());
		Assert.True(Shows("Sidebar"));
		Assert.False(Shows("UILoadingMenu"));
		Assert.Equal(UIWindowStatus.Shown, Find<UIEquipMenu>().status);
	}

	[Fact]
	public void SidebarOpensOnePageAtATime()
	{
		string[] pages = { "UIServerList", "UIEquipMenu", "UIProfileMenu", "UISettingsMenu", "UICredits" };
		string[] buttons = { "Play", "Equip", "Account", "Settings", "Credits" };
		for (int i = 0; i < buttons.Length; i++)
		{
			Do("click " + buttons[i]);
			// After each click exactly one of the five pages is visible: the one at the same index
			// as the button.
			Assert.Equal(new[] { pages[i] }, pages.Where(Shows));
		}
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		string result = Do("click Sidebar/Donate", "click Sidebar/Facebook", "click Credits", "click MJ", "click PH", "click About", "click Feedback", "click UICredits/Facebook", "click UICredits/Donate");
		// The expected addresses follow the order of the clicks above.
		Assert.Equal(new[] { Config.donateURL, Config.FacebookFanpageURL, "http://fb.me/team.member.one", "http://fb.me/team.member.two", Config.landingPageURL, Config.feedbackURL, Config.FacebookFanpageURL, Config.donateURL }, Opened(result));
	}

	[Fact]
	public void QuitLeavesAMatchAndPlayResumesIt()
	{
		Do("state InGame", "state GamePaused", "click Play");
		Assert.False(Shows("Sidebar"));
		Assert.True(Shows("HUD"));

		// Quit from a paused match ends the match and opens the server list without quitting; the
		// second Quit, from the menu, quits.
		Do("state GamePaused", "click Quit");
		Assert.False(quit);
		Assert.Equal(UIWindowStatus.Shown, Find<UIServerList>().status);
		Assert.True(LocalClientRobotEmil.Instance == null);

		Do("click Quit");
		Assert.True(quit);
	}

	[Fact]
	public void RendererSwitchesBetweenLoadingMenuGameAndPause()
	{
		Do("load Deathmatch");
		Assert.True(Shows("UILoadingMenu"));
		Assert.False(Shows("Sidebar"));

		Do("state InGame");
		Assert.True(Shows("HUD"));
		Assert.False(Shows("UILoadingMenu") || Shows("Sidebar") || Shows("MenuBackground"));

		Do("state GamePaused");
		Assert.False(Shows("HUD") || Shows("MenuBackground"));
		Assert.True(Shows("Sidebar"));

		Do("state MainMenu");
		Assert.True(Shows("MenuBackground"));
	}

	[Fact]
	public void LoadingScreenShowsTheGameAndGoesBack()
	{
		Do("load Deathmatch Wrench");
		Assert.Equal("DEATHMATCH", Find<tk2dTextMesh>("GameInfo").text);
		Assert.Equal("Wrench", Find<tk2dTextMesh>("Hint").text);
		Assert.True(Shows("BackToMenu"));

		Do("click BackToMenu");
		Assert.True(MonoSingletonPersistent<GlobalStateController>.Instance.hasStoppedGameLoading);

		// Loading with no game name leaves the game info hidden, and Back from a running match
		// returns to the server list.
		Do("state InGame", "load");
		Assert.False(Shows("GameInfo"));
		Do("click BackToMenu");
		Assert.Equal(UIWindowStatus.Shown, Find<UIServerList>().status);
		Assert.False(MonoSingletonPersistent<GlobalStateController>.Instance.isInGame);
	}

	[Fact]
	public void WeaponDraggedIntoASlotIsEquippedSavedAndHeld()
	{
		Do("click Hammer");
		Assert.Equal("A sledgehammer. Slow, but it knocks robots down.", Find<tk2dTextMesh>("Info").text);

		Do("drag Hammer Weapon0");
		Assert.Equal(WeaponType.Hammer, Config.Weapons.equipedWeapons.GetWeaponAt(Config.Weapons.WeaponSlot.Primary));
		// Saved as the three slots in order, primary first, joined by commas, with None for an
		// empty slot.
		Assert.Equal("Hammer,GrenadeLauncher,None", PlayerPrefs.GetString("Config.Weapons.equipedWeapons"));
		Assert.Equal("Hammer", TextOf(Find<WeaponDragArea>("Weapon0"), "Title"));

		// Only the equipped weapon is held in the grip and drawn on the thumbnail layer, so the
		// old model must have been removed.
		Transform grip = Find<Transform>("GripBone");
		Assert.Equal(WeaponType.Hammer, grip.GetChild(0).GetComponent<IHandWeaponObject>().weaponType);
		Assert.Equal((int)Layer.EquipThumbRenderer, grip.GetChild(0).gameObject.layer);
		Assert.Equal(1, grip.childCount);

		Assert.Contains("GAI Game Equip MeleeTab Scroll 40", Do("scroll 0.4"));
	}

	[Fact]
	public void BonusesMoveBetweenSlotsAndGoBackWhenUsed()
	{
		Do("click Bonuses", "drag SpeedUp Bonus1", "drag SpeedUp Bonus2");
		// Dragging the same bonus into a second slot moves it, leaving the first slot None.
		Assert.Equal(new[] { Bonus.Behaviour.Shield, Bonus.Behaviour.None, Bonus.Behaviour.SpeedUp }, Config.Bonuses.equipedBonuses.bonuses);
		Assert.Equal("Shield,None,SpeedUp", PlayerPrefs.GetString("Config.Bonuses.equipedBonuses"));

		Do("hover Bonus0", "click Bonus0/Reset");
		Assert.Equal(Bonus.Behaviour.None, Config.Bonuses.equipedBonuses.bonuses[0]);

		// Once the slot is marked used, reopening the equip page puts SpeedUp's drag item back
		// under its row.
		Config.Bonuses.equipedBonuses.SetBonusUsedAtSlot(2);
		Do("click Account", "click Equip");
		TabItemBase speedUp = Row("SpeedUp");
		Assert.Equal(speedUp.transform, speedUp.dragItem.parent);

		// An empty entry in the item tables is skipped, and the other rows are still built.
		Config.Bonuses.equipableBonuses.Add(Bonus.Behaviour.None, null);
		Config.Weapons.weaponConfig.Add(WeaponType.None, null);
		try
		{
			// Restarting rebuilds the rows from the tables that now hold null entries; the finally
			// block removes them because these tables are shared by all tests.
			host.Start();
			Assert.NotNull(Row("Magnet"));
			Assert.NotNull(Row("Chainsaw"));
		}
		finally
		{
			Config.Bonuses.equipableBonuses.Remove(Bonus.Behaviour.None);
			Config.Weapons.weaponConfig.Remove(WeaponType.None);
		}
	}

	[Fact]
	public void ClosingTheEquipScreenInAMatchReequipsTheRobot()
	{
		Do("state InGame", "state GamePaused", "click Bonuses", "hover Bonus0", "click Bonus0/Reset");
		string result = Do("click Account");
		// Leaving the equip page during a match logs the robot being re-equipped with the current
		// three bonus slots.
		Assert.Contains("LocalRobot.ReequipBonuses None, None, None", result);
	}

	[Fact]
	public void ProfileSavesNickAndSkinAndResetWipesEverything()
	{
		Do("click Account", "type Robo", "pick 2");
		Assert.Equal("Robo", LocalClientRobotEmil.nick);
		Assert.Equal(RobotEmil.Skin.Golden, LocalClientRobotEmil.skin);

		Do("click ResetGame");
		Assert.False(PlayerPrefs.HasKey("LocalClientRobotEmil.nick"));
		// Resetting removes saved keys such as the nick and then requests quit.
		Assert.True(quit);
	}

	[Fact]
	public void SupportPromptShowsOnTheMenuAfterEnoughPlay()
	{
		// Enough play time is logged during the match, yet the prompt waits until the menu
		// returns, and each showing raises the saved seen count.
		Do("state InGame", "wait 500", "state GamePaused");
		Assert.False(Shows("UIDonate"));

		Do("click Quit");
		Assert.Equal(UIWindowStatus.Shown, Find<UIDonate>().status);
		Assert.Equal(1, PlayerPrefs.GetInt("UIDonate.SeenCount"));

		Assert.Equal(new[] { Config.feedbackURL }, Opened(Do("click UIDonate/Feedback")));
		Assert.Equal(UIWindowStatus.Hidden, Find<UIDonate>().status);
	}

	[Fact]
	public void AlertBoxAnswersYesOrNoThenHides()
	{
		Do("alert Title Sure");
		UIAlertBox box = Find<UIAlertBox>();
		Assert.Equal("Sure", box.description.text);
		Assert.Equal("Yes", box.buttonRightText.text);

		Assert.Contains("Alert: Yes pressed", Do("click Yes"));
		Assert.Equal(UIWindowStatus.Hidden, box.status);
		Assert.Contains("Alert: No pressed", Do("alert Title Again", "click No"));
	}

	[Fact]
	public void PulsingButtonAndSpinnerMove()
	{
		Transform donate = Find<UIPulsingButton>().transform;
		// Eight samples 0.05 apart must all lie within 0.93 to 1 and differ by over 0.02, which
		// shows the scale keeps changing.
		float[] scales = Enumerable.Range(0, 8).Select(i => { host.Wait(0.05f); return donate.localScale.x; }).ToArray();
		Assert.All(scales, s => Assert.InRange(s, 0.93f, 1f));
		Assert.True(scales.Max() - scales.Min() > 0.02f);

		Do("load Deathmatch");
		float before = Find<tk2dSprite>("Spinner").localRotation.eulerAngles.z;
		host.Wait(1);
		// After one second the spinner has turned 180 degrees, compared to one decimal place.
		Assert.Equal(before + 180, Find<tk2dSprite>("Spinner").localRotation.eulerAngles.z, 1);
	}

	#endregion

	#region Rules

	[Fact]
	public void RowsAreOrderedByPriceThenLevelAndLockedBelowTheirLevel()
	{
		// Sorting by descending y lists the rows top to bottom as shown.
		string[] rows = Resources.FindObjectsOfTypeAll<WeaponTabItem>().Where(r => r.parent != null && r.parent.parent.name == "MeleeContent").OrderByDescending(r => r.localPosition.y).Select(r => r.weaponType.ToString()).ToArray();
		Assert.Equal(new[] { "Wrench", "Hammer", "Axe", "Chainsaw" }, rows);
		// At the default level the Axe is locked, so its drag is refused and its info shows the
		// locked text.
		Assert.Contains("cannot be dragged", Do("drag Axe Weapon1"));
		Do("click Axe");
		Assert.Equal("This item is locked. Reach its level to use it.", Find<tk2dTextMesh>("Info").text);

		PlayerPrefs.SetInt("LocalClientRobotEmil.level", 3);
		// With level 3 saved, switching tabs away and back lets the Axe drag succeed.
		Do("click Launchers", "click Melee", "drag Axe Weapon1");
		Assert.Equal(WeaponType.Axe, Config.Weapons.equipedWeapons.GetWeaponAt(Config.Weapons.WeaponSlot.Secondary));
	}

	[Fact]
	public void DropsOutsideOrOnAFilledSlotSendItemsHome()
	{
		TabItemBase hammer = Row("Hammer"), wrench = Row("Wrench");
		Do("drag Hammer Weapon0");
		Assert.Equal("Weapon0", hammer.dragItem.parent.name);
		Assert.Equal(wrench.transform, wrench.dragItem.parent);
		// The untouched Wrench stays in its row at its home offset.
		Assert.Equal(new Vector3(-0.5f, 0, 0), wrench.dragItem.localPosition);

		// A "-" target drops outside every slot, which sends the item back to its own row.
		Do("drag Hammer -");
		Assert.Equal(hammer.transform, hammer.dragItem.parent);
	}

	[Fact]
	public void PropertyIconsArePackedWithoutTheHiddenOnes()
	{
		Do("click Hammer");
		Assert.False(Shows("Reload") || Shows("Ammo"));
		// With Reload and Ammo hidden, Weight takes the second place at 0.4; with all four shown,
		// Ammo sits at 1.2, consistent with steps of 0.4.
		Assert.Equal(0.4f, Find<WeaponPropertyIcon>("Weight").localPosition.x, 3);

		Do("click Launchers", "click MineLauncher");
		Assert.Equal(new[] { "50", "5", "2", "4" }, new[] { "Damage", "Weight", "Reload", "Ammo" }.Select(n => TextOf(Find<WeaponPropertyIcon>(n), "Value")));
		Assert.Equal(1.2f, Find<WeaponPropertyIcon>("Ammo").localPosition.x, 3);
	}

	[Fact]
	public void RendererLeavesInitLoadingOnlyWhenForced()
	{
		Scenes.LoadMenu();
		// Right after the menu loads, a requested state change still leaves the loading screen up;
		// it switches only once a frame has passed.
		MonoSingletonPersistent<UIMainMenuRenderer>.Instance.SetState(UIMainMenuRenderer.State.MainMenu);
		Assert.True(Shows("UILoadingMenu"));
		Assert.False(Shows("Sidebar"));

		host.Wait(Host.FrameTime);
		Assert.True(Shows("Sidebar"));
		Assert.False(Shows("UILoadingMenu"));
	}

	[Fact]
	public void WindowsIgnoreRepeatedShowAndHideAndTheAlertBoxDropsItsCallbacks()
	{
		UIEquipMenu equip = Find<UIEquipMenu>();
		// Showing an already shown window, or hiding an already hidden one, leaves its status
		// unchanged.
		equip.Show();
		Assert.Equal(UIWindowStatus.Shown, equip.status);
		Do("click Account");
		equip.Hide();
		Assert.Equal(UIWindowStatus.Hidden, equip.status);

		Do("alert Title Sure");
		UIAlertBox box = Find<UIAlertBox>();
		// Hide starts the hiding state and clears both button callbacks at once, so a late click
		// calls nothing.
		box.Hide();
		Assert.Equal(UIWindowStatus.Hiding, box.status);
		Assert.Null(box.OnButtonRightClicked);
		Assert.Null(box.OnButtonLeftClicked);
	}

	[Fact]
	public void SupportPromptNeedsPlayTimeAndAtMostThreeShowings()
	{
		// Play time of 499 is below the threshold and 500 reaches it, but a seen count of 3 still
		// blocks the prompt; at 2 it shows and the count rises to 3.
		PlayerPrefs.SetFloat("LocalClientRobotEmil.playedTime", 499);
		UIDonate.LoadScene();
		Assert.False(Shows("UIDonate"));

		PlayerPrefs.SetFloat("LocalClientRobotEmil.playedTime", 500);
		PlayerPrefs.SetInt("UIDonate.SeenCount", 3);
		UIDonate.LoadScene();
		Assert.False(Shows("UIDonate"));

		PlayerPrefs.SetInt("UIDonate.SeenCount", 2);
		UIDonate.LoadScene();
		Assert.True(Shows("UIDonate"));
		Assert.Equal(3, PlayerPrefs.GetInt("UIDonate.SeenCount"));
	}

	#endregion
}
}
