/*
 * Drives the equipment window: showing it forwards the event to every tab and, after a 0.2 second
 * delay, lets the weapon changer display the primary weapon, while hiding it tells the tabs and
 * asks the local robot to verify its equips. Tabs call back into it when a weapon or bonus is
 * re-equipped, so the preview weapon and the local robot's loadout stay in step with the
 * selection.
 */
using UnityEngine;

namespace GMReloaded.UI
{
	public class UIEquipMenu : UIAnimatedWindow<UIEquipMenu>
	{
		[SerializeField] private WeaponChanger weaponChanger;
		[SerializeField] private TabBase[] tabs;

		protected override void Awake()
		{
			SetTransition(UITransition.FromRightToCenter);
			base.Awake();
		}

		protected override void _OnShow()
		{
			// The weaponChanger null check runs inside the delayed callback, so it is evaluated
			// when the callback fires, not when the window starts showing.
			Timer.DelayAsyncIndependent(0.2f, () => {
				if(weaponChanger != null)
					weaponChanger.OnShow();
			});
			base._OnShow();
			foreach(TabBase tab in tabs)
			{
				if(tab != null)
					tab.OnShowWindow();
			}
		}

		protected override void _OnHide ()
		{
			base._OnHide ();
			foreach(TabBase tab in tabs)
			{
				if(tab != null)
					tab.OnHideWindow();
			}
		
			LocalClientRobotEmil localEmil = LocalClientRobotEmil.Instance;
			if (localEmil != null)
				localEmil.VerifyEquips();
		}

		protected override void _OnShown()
		{
			base._OnShown();
			stateController.SetState(GlobalStateController.State.Equip);
		}

		public void OnWeaponReequiped(WeaponTabItem weaponTabItem)
		{
			if (weaponChanger != null)
				weaponChanger.GrabNewWeapon(weaponTabItem.weaponType);
			
			LocalClientRobotEmil localEmil = LocalClientRobotEmil.Instance;
			if (localEmil != null)
				localEmil.ReequipWeapons();
		}

		public void OnBonusReequiped(BonusTabItem bonusTabItem)
		{
			LocalClientRobotEmil localEmil = LocalClientRobotEmil.Instance;
			if (localEmil != null)
				localEmil.ReequipBonuses();
		}
	}
}
