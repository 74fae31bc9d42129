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
			private List<KeyValuePair<float, Action>> delayed = new List<KeyValuePair<float, Action>>();

			public void Add(float seconds, Action action)
			{
				delayed.Add(new KeyValuePair<float, Action>(seconds, action));
			}

			private void Update()
			{
				var due = new List<Action>();
				for (int i = delayed.Count - 1; i >= 0; i--)
				{
					float left = delayed[i].Key - Time.unscaledDeltaTime;
					if (left <= 0)
					{
						due.Insert(0, delayed[i].Value);
						delayed.RemoveAt(i);
					}
					else
						delayed[i] = new KeyValuePair<float, Action>(left, delayed[i].Value);
				}

				foreach (Action action in due)
					action();
			}
		}
	}
}
