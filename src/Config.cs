using System;
using System.Collections.Generic;
using UnityEngine;

namespace GMReloaded
{
	public static class Config
	{
		public static string donateURL = "https://example.com/gmreloaded/donate";
		public static string feedbackURL = "https://example.com/gmreloaded/feedback";
		public static string FacebookFanpageURL = "https://example.com/gmreloaded/fanpage";
		public static string landingPageURL = "https://example.com/gmreloaded";

		public static class Weapons
		{
			public enum WeaponSlot
			{
				Primary,
				Secondary,
				Throwable
			}

			public class WeaponConfig
			{
				public enum Use
				{
					Forever,
					Ammo
				}

				public int price;
				public int minLevel;
				public WeaponSubType weaponSubType;
				public int weight;
				public Use use;
				public float reloadTime;
				public int initProjectileCount;
				public float damage;
			}

			// Axe and Hammer share a price; the lower unlock level comes first in the lists.
			public static Dictionary<WeaponType, WeaponConfig> weaponConfig = new Dictionary<WeaponType, WeaponConfig>
			{
				{ WeaponType.Wrench, new WeaponConfig { price = 0, minLevel = 1, weaponSubType = WeaponSubType.Melee, weight = 2, use = WeaponConfig.Use.Forever, damage = 10 } },
				{ WeaponType.Axe, new WeaponConfig { price = 150, minLevel = 3, weaponSubType = WeaponSubType.Melee, weight = 4, use = WeaponConfig.Use.Forever, damage = 25 } },
				{ WeaponType.Hammer, new WeaponConfig { price = 150, minLevel = 1, weaponSubType = WeaponSubType.Melee, weight = 5, use = WeaponConfig.Use.Forever, damage = 20 } },
				{ WeaponType.Chainsaw, new WeaponConfig { price = 400, minLevel = 5, weaponSubType = WeaponSubType.Melee, weight = 7, use = WeaponConfig.Use.Forever, damage = 40 } },
				{ WeaponType.GrenadeLauncher, new WeaponConfig { price = 0, minLevel = 1, weaponSubType = WeaponSubType.Launcher, weight = 6, use = WeaponConfig.Use.Ammo, reloadTime = 1.5f, initProjectileCount = 8, damage = 35 } },
				{ WeaponType.MineLauncher, new WeaponConfig { price = 200, minLevel = 1, weaponSubType = WeaponSubType.Launcher, weight = 5, use = WeaponConfig.Use.Ammo, reloadTime = 2f, initProjectileCount = 4, damage = 50 } },
				{ WeaponType.RocketLauncher, new WeaponConfig { price = 500, minLevel = 4, weaponSubType = WeaponSubType.Launcher, weight = 9, use = WeaponConfig.Use.Ammo, reloadTime = 2.5f, initProjectileCount = 5, damage = 60 } },
			};

			public static EquipedWeapons equipedWeapons = new EquipedWeapons();

			/// <summary>
			/// The loadout by slot, read from PlayerPrefs; a default loadout when none was saved.
			/// </summary>
			public class EquipedWeapons
			{
				const string key = "Config.Weapons.equipedWeapons";

				public WeaponType[] weapons = { WeaponType.Wrench, WeaponType.GrenadeLauncher, WeaponType.None };

				public EquipedWeapons()
				{
					if (PlayerPrefs.HasKey(key))
						weapons = Array.ConvertAll(PlayerPrefs.GetString(key).Split(','), s => (WeaponType)Enum.Parse(typeof(WeaponType), s));
				}

				public WeaponType GetWeaponAt(WeaponSlot slot)
				{
					return weapons[(int)slot];
				}

				public void SetWeaponAtSlot(WeaponSlot slot, WeaponType weaponType, bool save)
				{
					weapons[(int)slot] = weaponType;
					if (save)
						PlayerPrefs.SetString(key, string.Join(",", weapons));
				}
			}
		}

		public static class Bonuses
		{
			public class BonusConfig
			{
				public int price;
				public int minLevel;
			}

			public static Dictionary<Bonus.Behaviour, BonusConfig> equipableBonuses = new Dictionary<Bonus.Behaviour, BonusConfig>
			{
				{ Bonus.Behaviour.Shield, new BonusConfig { price = 0, minLevel = 1 } },
				{ Bonus.Behaviour.SpeedUp, new BonusConfig { price = 50, minLevel = 1 } },
				{ Bonus.Behaviour.DoubleDamage, new BonusConfig { price = 100, minLevel = 1 } },
				{ Bonus.Behaviour.Magnet, new BonusConfig { price = 120, minLevel = 1 } },
				{ Bonus.Behaviour.Invisibility, new BonusConfig { price = 300, minLevel = 6 } },
			};

			public static EquipedBonuses equipedBonuses = new EquipedBonuses();

			/// <summary>
			/// Three bonus slots, read from PlayerPrefs and written back on every change.
			/// </summary>
			public class EquipedBonuses
			{
				const string key = "Config.Bonuses.equipedBonuses";

				public Bonus.Behaviour[] bonuses = { Bonus.Behaviour.Shield, Bonus.Behaviour.None, Bonus.Behaviour.None };

				public EquipedBonuses()
				{
					if (PlayerPrefs.HasKey(key))
						bonuses = Array.ConvertAll(PlayerPrefs.GetString(key).Split(','), s => (Bonus.Behaviour)Enum.Parse(typeof(Bonus.Behaviour), s));
				}

				public void SetBonusAtSlot(int slot, Bonus.Behaviour bonus)
				{
					bonuses[slot] = bonus;
					PlayerPrefs.SetString(key, string.Join(",", bonuses));
				}

				/// <summary>
				/// The bonus in that slot is used up: the slot is free.
				/// </summary>
				public void SetBonusUsedAtSlot(int slot)
				{
					SetBonusAtSlot(slot, Bonus.Behaviour.None);
				}
			}
		}
	}
}
