// Stands in for the native plugin bridge (UnitySendMessage to the SDK's own GameObject) through
// which the vendor SDKs answer a call: answers are queued and delivered on a later frame of the
// player loop, never inside the call that asked for them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Plugins
{
	public static class PluginCallbacks
	{
		private static readonly Queue<Action> s_pending = new Queue<Action>();
		private static PluginCallbackRunner s_runner;

		internal static void Post(Action answer)
		{
			lock (s_pending) { s_pending.Enqueue(answer); }
			if (s_runner == null)
			{
				GameObject go = new GameObject("PluginCallbacks");
				UnityEngine.Object.DontDestroyOnLoad(go);
				s_runner = go.AddComponent<PluginCallbackRunner>();
			}
		}

		/// <summary>
		/// Delivers the answers queued so far (answers they queue wait for the next call). The
		/// player loop calls this once a frame; a test without a loop may call it directly.
		/// </summary>
		public static void RunPending()
		{
			int count;
			lock (s_pending) { count = s_pending.Count; }
			for (int i = 0; i < count; i++)
			{
				Action answer;
				lock (s_pending) { answer = s_pending.Dequeue(); }
				answer();
			}
		}
	}

	internal sealed class PluginCallbackRunner : MonoBehaviour
	{
		private void Update() { PluginCallbacks.RunPending(); }
	}
}
