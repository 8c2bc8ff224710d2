using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The Hydra game clock in milliseconds and millisecond timers that call back once (or every
	/// period when looping). Timers are checked once a frame by a hidden runner object that is
	/// made on the first StartTimer.
	/// </summary>
	public static class HydraTime
	{
		private class Timer
		{
			public Action callback;
			public float fDurationMS;
			public float fStartMS;
			public bool bLoops;
			public bool bRunning;
			public bool bDisposable;
		}

		private static readonly Dictionary<int, Timer> s_Timers = new Dictionary<int, Timer>();
		private static int s_iNextID;
		private static HydraTimeRunner s_Runner;

		public static float Time
		{
			get { return PhantomUtil.PhantomGetTimeMS(); }
		}

		/// <summary>
		/// Gives iTimerID (when it names a timer) the callback, or makes a new stopped timer with it,
		/// and returns the id to pass to StartTimer.
		/// </summary>
		public static int InitializeTimer(int iTimerID, Action callback)
		{
			Timer timer;
			if (!s_Timers.TryGetValue(iTimerID, out timer))
			{
				iTimerID = s_iNextID++;
				timer = new Timer();
				s_Timers.Add(iTimerID, timer);
			}
			timer.callback = callback;
			timer.bRunning = false;
			return iTimerID;
		}

		/// <summary>
		/// (Re)starts timer iTimerID to fire fDurationMS from now. An id of -1 (or an unknown one)
		/// makes a new timer for callback that is dropped after it fires, unless it loops. A
		/// callback given for a known id replaces the timer's own.
		/// </summary>
		public static void StartTimer(float fDurationMS, bool bLoops, int iTimerID, Action callback = null)
		{
			Timer timer;
			if (!s_Timers.TryGetValue(iTimerID, out timer))
			{
				timer = new Timer();
				timer.bDisposable = true;
				s_Timers.Add(s_iNextID++, timer);
			}
			if (callback != null)
				timer.callback = callback;
			timer.fDurationMS = fDurationMS;
			timer.fStartMS = Time;
			timer.bLoops = bLoops;
			timer.bRunning = true;
			EnsureRunner();
		}

		private static void EnsureRunner()
		{
			if (s_Runner == null)
			{
				GameObject go = new GameObject("HydraTime");
				UnityEngine.Object.DontDestroyOnLoad(go);
				s_Runner = go.AddComponent<HydraTimeRunner>();
			}
		}

		/// <summary>
		/// Fires every running timer whose time has come. A callback may start or initialise timers.
		/// </summary>
		internal static void Tick()
		{
			float now = Time;
			List<KeyValuePair<int, Timer>> due = new List<KeyValuePair<int, Timer>>();
			foreach (KeyValuePair<int, Timer> pair in s_Timers)
			{
				if (pair.Value.bRunning && now - pair.Value.fStartMS >= pair.Value.fDurationMS)
					due.Add(pair);
			}
			foreach (KeyValuePair<int, Timer> pair in due)
			{
				Timer timer = pair.Value;
				if (timer.bLoops && timer.fDurationMS > 0f)
					timer.fStartMS = now;
				else
				{
					timer.bRunning = false;
					if (timer.bDisposable)
						s_Timers.Remove(pair.Key);
				}
				if (timer.callback != null)
					timer.callback();
			}
		}
	}

	/// <summary>
	/// Drives HydraTime's timers from the frame loop.
	/// </summary>
	public class HydraTimeRunner : MonoBehaviour
	{
		private void Update()
		{
			HydraTime.Tick();
		}
	}
}
