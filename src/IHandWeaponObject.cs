using UnityEngine;

namespace GMReloaded
{
	public class IHandWeaponObject : MonoBehaviourTO
	{
		public WeaponType weaponType;

		public virtual void GrabToHand(MonoBehaviour owner, Transform bone)
		{
			parent = bone;
			localPosition = Vector3.zero;
			localRotation = Quaternion.identity;
		}

		public virtual void OnRemoveFromHand(MonoBehaviour owner)
		{
			parent = null;
		}

		public void SetLayerRecursively(Layer layer)
		{
			SetLayerRecursively(transform, (int)layer);
		}

		private static void SetLayerRecursively(Transform transform, int layer)
		{
			transform.gameObject.layer = layer;
			foreach (Transform child in transform)
				SetLayerRecursively(child, layer);
		}
	}
}
