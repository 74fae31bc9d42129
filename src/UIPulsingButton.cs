/*
 * Scales its object uniformly every frame between 0.93 and 1 from a looping timer, leaving the z
 * scale unchanged.
 */
using GMReloaded;

namespace GMReloaded
{
public class UIPulsingButton : MonoBehaviourTO
{
	Timer easeTimer = new Timer();
	
	protected void Update()
	{
		SetUniformScale(easeTimer.Loop(0.93f, 1, 0.15f));
	}

	public virtual void SetUniformScale( float _scale )
	{
		localScale = new UnityEngine.Vector3(_scale, _scale, localScale.z);
	}
}
}
