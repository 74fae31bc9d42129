using System;
using System.Collections.Generic;
using UnityEngine;

namespace GMReloaded
{
	public class Timer
	{
		private float time;

		/// <summary>
		/// Advances by the frame time and moves from `from` to `to` and back, duration seconds each
		/// way.
		/// </summary>
		public float Loop(float from, float to, float duration)
		{
			time += Time.deltaTime;
			return Mathf.Lerp(from, to, Mathf.PingPong(time / duration, 1f));
		}

		/// <summary>
		/// Runs the action once after that many seconds of unscaled time.
		/// </summary>
		public static void DelayAsyncIndependent(float seconds, Action action)
		{
			MonoSingleton<DelayRunner>.Instance.Add(seconds, action);
		}

		private class DelayRunner : MonoBehaviour
		{
			private float time;
			private List<KeyValuePair<float, Action>> delayed = new List<KeyValuePair<float, Action>>();

			public void Add(float seconds, Action action)
			{
				delayed.Add(new KeyValuePair<float, Action>(time + seconds, action));
			}

			private void Update()
			{
				time += Time.unscaledDeltaTime;
				List<KeyValuePair<float, Action>> due = delayed.FindAll(d => d.Key <= time);
				delayed.RemoveAll(d => d.Key <= time);

				foreach (KeyValuePair<float, Action> d in due)
					d.Value();
			}
		}
	}
}
