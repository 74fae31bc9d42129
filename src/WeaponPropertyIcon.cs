/*
 * Stat icon whose value also switches its visibility, with isUsed mirroring the active state so
 * WeaponsTab can lay out visible icons using the collider size.
 */
using UnityEngine;

namespace GMReloaded
{
	public class WeaponPropertyIcon : MonoBehaviourTO
	{
		[SerializeField] private tk2dTextMesh titleTextMesh;
		public bool isUsed = false;

		[SerializeField] private BoxCollider collider;

		public Vector2 size
		{
			get
			{
				if (collider == null)
					return Vector2.zero;
				
				return collider.size;
			}
		}
		
		public void SetValue(float value)
		{
			if(value < 0)
			{
				SetActive(false);
				return;
			}
			
			SetActive(true);
			if (titleTextMesh != null)
				titleTextMesh.text = value.ToString(value % 1 == 0 ? "##" : "N1");
		}

		public override void SetActive(bool active)
		{
			this.isUsed = active;
			base.SetActive(active);
		}

		public void SetXLocalPosition(float x)
		{
			Vector3 pos = localPosition;
			pos.x = x;
			localPosition = pos;
		}
	}
}
