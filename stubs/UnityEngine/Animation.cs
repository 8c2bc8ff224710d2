// Stand-in for Unity's Animator: no animation graph and no curves. Parameters are kept per name hash.
// An animator plays the clips its prefab description gives it ("clips", format at the top of
// SerializedData.cs) in their plainest form: the state a clip plays in, what enters it (a trigger, or a
// parameter's value, from any state or from one), its length, the events it sends to the components of
// the animator's GameObject as Unity's AnimationEvent does (each component with that method, private
// ones too, with the event's argument), and the objects under the animator it turns on or off as it
// ends. The first clip with no condition is the default state, entered when the animator is enabled.
// The player loop advances the clips after Update. Without clips the current state is the one last
// named by Play, so the code's reads see what it wrote.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The asset holding an animator's states and transitions; a blank placeholder here.</summary>
	public class RuntimeAnimatorController : Object
	{
		public RuntimeAnimatorController() { }
	}

	/// <summary>A function call at a time of a clip.</summary>
	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public float floatParameter;
		public int intParameter;
		public string stringParameter;
	}

	/// <summary>A state of an animator with its clip, as a prefab description gives it.</summary>
	public class AnimatorClip
	{
		public string state;
		/// <summary>A trigger's name (used up on entering), or "Parameter=value" for a bool, int or float; none for the default state.</summary>
		public string when;
		/// <summary>The only state it is entered from; none: any.</summary>
		public string from;
		public float length;
		public AnimationEvent[] events;
		/// <summary>Paths under the animator's GameObject, turned on (true) or off (false) as the clip ends.</summary>
		public Dictionary<string, bool> active;
	}

	/// <summary>The state a layer is in.</summary>
	public struct AnimatorStateInfo
	{
		private readonly int m_Hash;

		internal AnimatorStateInfo(int hash) { m_Hash = hash; }

		/// <summary>True when the state is the named one (short name or "Layer.Name").</summary>
		public bool IsName(string name)
		{
			return m_Hash != 0 && (Animator.StringToHash(name) == m_Hash || Animator.StringToHash("Base Layer." + name) == m_Hash);
		}
	}

	public class Animator : Behaviour
	{
		static readonly List<Animator> s_Playing = new List<Animator>();

		public AnimatorClip[] clips;

		[NonSerialized] private readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
		[NonSerialized] private readonly Dictionary<int, int> m_Ints = new Dictionary<int, int>();
		[NonSerialized] private readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();
		[NonSerialized] private int m_State;
		[NonSerialized] private AnimatorClip m_Clip;
		[NonSerialized] private float m_Time;
		[NonSerialized] private bool m_Entered;

		public Animator() { }

		/// <summary>A stable hash of a parameter or state name (FNV-1a over UTF-16 code units).</summary>
		public static int StringToHash(string name)
		{
			unchecked
			{
				uint h = 2166136261;
				foreach (char c in name ?? string.Empty) { h ^= c; h *= 16777619; }
				return (int)h;
			}
		}

		public void SetBool(string name, bool value) { m_Bools[StringToHash(name)] = value; }
		public void SetBool(int id, bool value) { m_Bools[id] = value; }
		public bool GetBool(string name) { return GetBool(StringToHash(name)); }
		public bool GetBool(int id) { bool v; return m_Bools.TryGetValue(id, out v) && v; }

		/// <summary>A trigger is a bool that stays set until a clip's condition uses it or it is reset.</summary>
		public void SetTrigger(string name) { m_Bools[StringToHash(name)] = true; }
		public void SetTrigger(int id) { m_Bools[id] = true; }
		public void ResetTrigger(string name) { m_Bools[StringToHash(name)] = false; }

		public void SetInteger(string name, int value) { m_Ints[StringToHash(name)] = value; }
		public int GetInteger(string name) { int v; m_Ints.TryGetValue(StringToHash(name), out v); return v; }

		public void SetFloat(string name, float value) { m_Floats[StringToHash(name)] = value; }

		/// <summary>Enters the named state at once (its clip from the start, if it has one).</summary>
		public void Play(string stateName)
		{
			AnimatorClip clip = clips is null ? null : Array.Find(clips, c => c.state == stateName);
			if (clip is not null) Enter(clip);
			else m_State = StringToHash(stateName);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(m_State); }

		/// <summary>Sent by the player loop as the animator is enabled or disabled: enabled, it enters its default state.</summary>
		internal void OnEnabled(bool on)
		{
			if (clips is null || clips.Length == 0) return;
			s_Playing.Remove(this);
			if (!on) return;
			s_Playing.Add(this);
			AnimatorClip entry = Array.Find(clips, c => string.IsNullOrEmpty(c.when));
			if (entry is not null) Enter(entry);
		}

		internal static void UpdateAll(float deltaTime)
		{
			foreach (Animator a in s_Playing.ToArray())
				if (a.m_Dead) s_Playing.Remove(a);
				else if (a.m_LcOn) a.Step(deltaTime);
		}

		internal static void ResetAll() { s_Playing.Clear(); }

		void Enter(AnimatorClip clip)
		{
			m_Clip = clip;
			m_State = StringToHash(clip.state);
			m_Time = 0f;
			m_Entered = true;
		}

		/// <summary>Takes the first transition whose condition holds, then advances the clip: its events
		/// due by now are sent and, as it ends, its objects are turned on or off.</summary>
		void Step(float deltaTime)
		{
			AnimatorClip next = Array.Find(clips, Holds);
			if (next is not null) Enter(next);
			if (m_Clip is null) return;
			AnimatorClip clip = m_Clip;
			float from = m_Entered ? -1f : m_Time;
			if (!m_Entered) m_Time += deltaTime;
			m_Entered = false;
			if (clip.events is not null)
				foreach (AnimationEvent e in clip.events)
					if (e.time > from && e.time <= m_Time && m_Clip == clip && !m_Dead) Send(e);
			if (clip.active is not null && from < clip.length && m_Time >= clip.length && m_Clip == clip && !m_Dead)
				foreach (KeyValuePair<string, bool> a in clip.active)
				{
					Transform t = transform.Find(a.Key);
					if (t is null) Debug.LogError("Animator on '" + name + "': no object '" + a.Key + "' for clip '" + clip.state + "'");
					else t.gameObject.SetActive(a.Value);
				}
		}

		/// <summary>Whether the clip's condition holds now; a trigger it names is used up.</summary>
		bool Holds(AnimatorClip clip)
		{
			if (string.IsNullOrEmpty(clip.when) || (clip.from is not null && (m_Clip is null || m_Clip.state != clip.from))) return false;
			int eq = clip.when.IndexOf('=');
			if (eq < 0)
			{
				int trigger = StringToHash(clip.when);
				if (!GetBool(trigger)) return false;
				m_Bools[trigger] = false;
				return true;
			}
			if (m_Clip == clip) return false;
			int id = StringToHash(clip.when.Substring(0, eq).Trim());
			string value = clip.when.Substring(eq + 1).Trim();
			bool b; int i; float f;
			if (bool.TryParse(value, out b)) return GetBool(id) == b;
			if (int.TryParse(value, out i) && !m_Floats.ContainsKey(id)) { int v; m_Ints.TryGetValue(id, out v); return v == i; }
			if (float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f)) { float v; m_Floats.TryGetValue(id, out v); return v == f; }
			return false;
		}

		/// <summary>Calls the event's function on every component of the GameObject that has it.</summary>
		void Send(AnimationEvent e)
		{
			bool received = false;
			foreach (Component c in m_GameObject.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb is null || mb.m_Destroyed) continue;
				MethodInfo m = PlayerLoop.FindMethod(mb.GetType(), e.functionName, 1) ?? PlayerLoop.FindMethod(mb.GetType(), e.functionName, 0);
				if (m is null) continue;
				received = true;
				if (m.GetParameters().Length == 0) { PlayerLoop.Send(mb, e.functionName); continue; }
				Type p = m.GetParameters()[0].ParameterType;
				object arg = p == typeof(float) ? e.floatParameter : p == typeof(int) ? e.intParameter : p.IsEnum ? Enum.ToObject(p, e.intParameter)
					: p == typeof(string) ? e.stringParameter : p == typeof(AnimationEvent) ? e : null;
				PlayerLoop.Send(mb, e.functionName, arg);
			}
			if (!received) Debug.LogError("'" + name + "' AnimationEvent '" + e.functionName + "' has no receiver!");
		}
	}
}
