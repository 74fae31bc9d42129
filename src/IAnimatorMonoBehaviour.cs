using UnityEngine;

namespace GMReloaded
{
	public class IAnimatorMonoBehaviour : MonoBehaviourTO
	{
		[SerializeField] protected Animator animator;

		/// <summary>
		/// Every layer above the base one goes back to weight 0.
		/// </summary>
		public void ResetAnimatorLayerWeights()
		{
			if (animator == null)
				return;

			for (int i = 1; i < animator.layerCount; i++)
				animator.SetLayerWeight(i, 0);
		}
	}
}
