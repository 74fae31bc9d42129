using System.Linq;
using UnityEngine;

namespace GMReloaded
{
	/// <summary>
	/// The local player's robot while a match runs. The player's profile and play time are kept in
	/// PlayerPrefs; the robot carries its own copy of the loadout.
	/// </summary>
	public class LocalClientRobotEmil : RobotEmil
	{
		private static LocalClientRobotEmil instance;

		private WeaponType[] weapons;
		private Bonus.Behaviour[] bonuses;

		public static LocalClientRobotEmil Instance
		{
			get { return instance; }
		}

		public static float playedTime
		{
			get { return PlayerPrefs.GetFloat("LocalClientRobotEmil.playedTime"); }
			set { PlayerPrefs.SetFloat("LocalClientRobotEmil.playedTime", value); }
		}

		public static int level
		{
			get { return PlayerPrefs.GetInt("LocalClientRobotEmil.level", 1); }
		}

		public static string nick
		{
			get { return PlayerPrefs.GetString("LocalClientRobotEmil.nick", "Player"); }
			set { PlayerPrefs.SetString("LocalClientRobotEmil.nick", value); }
		}

		public static Skin skin
		{
			get { return (Skin)PlayerPrefs.GetInt("LocalClientRobotEmil.skin"); }
			set { PlayerPrefs.SetInt("LocalClientRobotEmil.skin", (int)value); }
		}

		private void Awake()
		{
			instance = this;
			ReequipWeapons();
			ReequipBonuses();
		}

		private void Update()
		{
			playedTime += Time.deltaTime;
		}

		public void ReequipWeapons()
		{
			weapons = (WeaponType[])Config.Weapons.equipedWeapons.weapons.Clone();
			Debug.Log(name + ".ReequipWeapons " + string.Join(", ", weapons));
		}

		public void ReequipBonuses()
		{
			bonuses = (Bonus.Behaviour[])Config.Bonuses.equipedBonuses.bonuses.Clone();
			Debug.Log(name + ".ReequipBonuses " + string.Join(", ", bonuses));
		}

		/// <summary>
		/// Re-equips each part of the loadout that differs from Config.
		/// </summary>
		public void VerifyEquips()
		{
			if (!weapons.SequenceEqual(Config.Weapons.equipedWeapons.weapons))
				ReequipWeapons();

			if (!bonuses.SequenceEqual(Config.Bonuses.equipedBonuses.bonuses))
				ReequipBonuses();
		}
	}
}
