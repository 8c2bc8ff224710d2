// Stand-in for Unity's Animator: no animation graph runs. Parameters are kept per name hash, and
// the current state is the one last named by Play, so the code's reads see what it wrote.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>The asset holding an animator's states and transitions; a blank placeholder here.</summary>
	public class RuntimeAnimatorController : Object
	{
		public RuntimeAnimatorController() { }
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
		private readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
		private readonly Dictionary<int, int> m_Ints = new Dictionary<int, int>();
		private readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();
		private int m_State;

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

		/// <summary>A trigger is a bool that stays set until reset (the graph would consume it).</summary>
		public void SetTrigger(string name) { m_Bools[StringToHash(name)] = true; }
		public void SetTrigger(int id) { m_Bools[id] = true; }
		public void ResetTrigger(string name) { m_Bools[StringToHash(name)] = false; }

		public void SetInteger(string name, int value) { m_Ints[StringToHash(name)] = value; }
		public int GetInteger(string name) { int v; m_Ints.TryGetValue(StringToHash(name), out v); return v; }

		public void SetFloat(string name, float value) { m_Floats[StringToHash(name)] = value; }
		public float GetFloat(string name) { float v; m_Floats.TryGetValue(StringToHash(name), out v); return v; }

		/// <summary>Enters the named state at once.</summary>
		public void Play(string stateName) { m_State = StringToHash(stateName); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(m_State); }
	}
}
