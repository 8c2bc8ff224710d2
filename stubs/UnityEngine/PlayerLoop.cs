// Stand-in for the engine's main loop. The host ticks frames; one Tick(deltaTime) is:
//   Time advances -> delayed Destroy(obj, t) due -> Start (components not started yet, enabled and
//   active) -> Update -> Invoke/InvokeRepeating timers -> coroutines (null, WaitForSeconds,
//   AsyncOperation, Coroutine, CustomYieldInstruction) -> animators' clips -> WaitForEndOfFrame
//   coroutines -> pending Destroy (OnDisable, OnDestroy).
// Messages are found by reflection (private and inherited ones too, cached per type). An exception
// in a message or a coroutine is written to Console.Error; the coroutine stops, the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> s_GameObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static readonly List<ScriptableObject> s_ScriptableObjects = new List<ScriptableObject>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, float>> s_DelayedDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<Object> s_PendingDestroy = new List<Object>();
		static readonly List<WeakReference<Object>> s_AllObjects = new List<WeakReference<Object>>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool s_InEndOfFrame;

		sealed class InvokeEntry
		{
			public MonoBehaviour Owner;
			public string Method;
			public float Time;
			public float Rate;
			public bool Cancelled;
		}

		/// <summary>Runs one frame.</summary>
		public static void Tick(float deltaTime)
		{
			Time.Advance(deltaTime);
			for (int i = 0; i < s_DelayedDestroy.Count; i++)
			{
				if (s_DelayedDestroy[i].Value > Time.time) continue;
				Object o = s_DelayedDestroy[i].Key;
				s_DelayedDestroy.RemoveAt(i--);
				Object.Destroy(o);
			}
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Destroyed || !mb.m_LcOn || mb.m_LcStarted) continue;
				mb.m_LcStarted = true;
				IEnumerator routine = Send(mb, "Start") as IEnumerator;
				if (routine is not null && mb) mb.StartCoroutine(routine);
			}
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_LcOn && mb.m_LcStarted) Send(mb, "Update");
			// Unity also sends FixedUpdate and LateUpdate each frame; this loop sends only Start
			// and Update to behaviours, so code that relies on those two messages never runs here.
			RunInvokes();
			RunCoroutines(false);
			Animator.UpdateAll(deltaTime);
			s_InEndOfFrame = true;
			try { RunCoroutines(true); }
			finally { s_InEndOfFrame = false; }
			ProcessPendingDestroys();
		}

		public static void Run(int frames, float deltaTime)
		{
			for (int i = 0; i < frames; i++) Tick(deltaTime);
		}

		/// <summary>Destroys every live object (OnDisable/OnDestroy sent), drops coroutines, invokes and
		/// the Resources cache, and resets Time.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_GameObjects.ToArray())
				if (!go.m_Dead && go.m_Transform.m_Parent is null) Object.DestroyImmediate(go);
			foreach (GameObject go in s_GameObjects.ToArray())
				if (!go.m_Dead) Object.DestroyImmediate(go);
			foreach (ScriptableObject so in s_ScriptableObjects.ToArray())
				if (!so.m_Dead) Object.DestroyImmediate(so);
			ProcessPendingDestroys();
			s_GameObjects.Clear();
			s_Behaviours.Clear();
			s_ScriptableObjects.Clear();
			foreach (Coroutine co in s_Coroutines) co.Stop();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_DelayedDestroy.Clear();
			s_PendingDestroy.Clear();
			Animator.ResetAll();
			lock (s_AllObjects) s_AllObjects.Clear();
			Resources.ClearCache();
			Time.Reset();
		}


		/// <summary>Sends OnApplicationQuit to the live behaviours.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_LcAwoken) Send(mb, "OnApplicationQuit");
		}

		// ---- registry ----

		internal static void Track(Object o)
		{
			lock (s_AllObjects)
			{
				if (s_AllObjects.Count > 4096 && (s_AllObjects.Count & 4095) == 0)
					s_AllObjects.RemoveAll(w => { Object x; return !w.TryGetTarget(out x) || x.m_Destroyed; });
				s_AllObjects.Add(new WeakReference<Object>(o));
			}
		}

		/// <summary>Every object still alive (assets and inactive ones too).</summary>
		internal static List<Object> AllObjects(Type type)
		{
			List<Object> list = new List<Object>();
			lock (s_AllObjects)
				foreach (WeakReference<Object> w in s_AllObjects)
				{
					Object o;
					if (w.TryGetTarget(out o) && !o.m_Destroyed && type.IsInstanceOfType(o)) list.Add(o);
				}
			return list;
		}

		/// <summary>Components of live active GameObjects and live ScriptableObjects of the type.</summary>
		internal static List<Object> FindLive(Type type)
		{
			List<Object> list = new List<Object>();
			foreach (GameObject go in s_GameObjects)
			{
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
			}
			foreach (ScriptableObject so in s_ScriptableObjects)
				if (!so.m_Destroyed && type.IsInstanceOfType(so)) list.Add(so);
			return list;
		}

		// ---- messages ----

		/// <summary>An instance method by name and parameter count, any visibility, base classes too.</summary>
		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t is not null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition) { found = m; break; }
				if (found is not null) break;
			}
			s_Methods[key] = found;
			return found;
		}

		/// <summary>Calls the message if the object's class has it; exceptions are logged.</summary>
		internal static object Send(Object target, string message, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), message, args is null ? 0 : args.Length);
			if (m is null) return null;
			try { return m.Invoke(target, args is null || args.Length == 0 ? null : args); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e, target, message); }
			catch (Exception e) { LogException(e, target, message); }
			return null;
		}

		internal static void LogException(Exception e, Object target, string where)
		{
			string who = ReferenceEquals(target, null) ? "" : target.GetType().FullName + " on '" + target.m_Name + "' ";
			if (target is Component && ((Component)target).m_GameObject is not null) who = target.GetType().FullName + " on '" + ((Component)target).m_GameObject.m_Name + "' ";
			Console.Error.WriteLine("Exception in " + who + where + ": " + e);
		}

		// ---- lifecycle ----

		/// <summary>Brings a component's lifecycle in line with its flags: Awake the first time its
		/// GameObject is active, then OnEnable/OnDisable as (active and enabled) changes.</summary>
		internal static void Refresh(Component c)
		{
			GameObject go = c.m_GameObject;
			if (go is null || go.m_IsAsset || c.m_Destroyed) return;
			bool active = go.activeInHierarchy;
			MonoBehaviour mb = c as MonoBehaviour;
			if (active && !c.m_LcAwoken)
			{
				c.m_LcAwoken = true;
				if (mb is not null) Send(mb, "Awake");
				if (c.m_Destroyed) return;
				active = go.activeInHierarchy;
			}
			if (!active && mb is not null) StopCoroutines(mb);
			Behaviour b = c as Behaviour;
			bool on = active && (b is null || b.m_EnabledFlag);
			if (on == c.m_LcOn) return;
			c.m_LcOn = on;
			if (mb is not null) Send(mb, on ? "OnEnable" : "OnDisable");
			else if (c is Animator) ((Animator)c).OnEnabled(on);
		}

		internal static void RefreshHierarchy(GameObject go)
		{
			if (go is null || go.m_IsAsset) return;
			foreach (Component c in go.m_Components.ToArray()) Refresh(c);
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) RefreshHierarchy(child.m_GameObject);
		}

		// ---- destruction ----

		internal static void MarkDestroyed(Object o)
		{
			if (o is Transform) { Debug.LogError("Destroying the Transform component is not allowed; destroy the GameObject"); return; }
			MarkTree(o);
			s_PendingDestroy.Add(o);
		}

		static void MarkTree(Object o)
		{
			o.m_Destroyed = true;
			GameObject go = o as GameObject;
			if (go is null) return;
			foreach (Component c in go.m_Components) c.m_Destroyed = true;
			foreach (Transform child in go.m_Transform.m_Children) MarkTree(child.m_GameObject);
		}

		static void ProcessPendingDestroys()
		{
			while (s_PendingDestroy.Count > 0)
			{
				Object o = s_PendingDestroy[0];
				s_PendingDestroy.RemoveAt(0);
				DestroyNow(o);
			}
		}

		/// <summary>Sends OnDisable and OnDestroy and takes the object out of the world.</summary>
		internal static void DestroyNow(Object o)
		{
			s_PendingDestroy.Remove(o);
			if (o.m_Dead) return;
			GameObject go = o as GameObject;
			Component comp = o as Component;
			ScriptableObject so = o as ScriptableObject;
			if (go is not null)
			{
				List<Component> comps = new List<Component>();
				List<GameObject> gos = new List<GameObject>();
				CollectTree(go, gos, comps);
				foreach (Component c in comps) Disable(c);
				foreach (Component c in comps) Kill(c);
				if (go.m_Transform.m_Parent is not null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
				go.m_Transform.m_Parent = null;
				foreach (GameObject g in gos) { g.m_Destroyed = g.m_Dead = true; s_GameObjects.Remove(g); }
			}
			else if (comp is not null)
			{
				Disable(comp);
				Kill(comp);
				if (comp.m_GameObject is not null) comp.m_GameObject.m_Components.Remove(comp);
			}
			else if (so is not null)
			{
				so.m_Dead = true;
				if (so.m_LcOn) { so.m_LcOn = false; Send(so, "OnDisable"); }
				Send(so, "OnDestroy");
				s_ScriptableObjects.Remove(so);
			}
			o.m_Destroyed = o.m_Dead = true;
		}

		static void CollectTree(GameObject go, List<GameObject> gos, List<Component> comps)
		{
			gos.Add(go);
			comps.AddRange(go.m_Components);
			foreach (Transform child in go.m_Transform.m_Children) CollectTree(child.m_GameObject, gos, comps);
		}

		static void Disable(Component c)
		{
			if (!c.m_LcOn) return;
			c.m_LcOn = false;
			if (c is MonoBehaviour) Send(c, "OnDisable");
		}

		static void Kill(Component c)
		{
			c.m_Destroyed = c.m_Dead = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb is null) return;
			StopCoroutines(mb);
			CancelInvokes(mb, null);
			if (c.m_LcAwoken) Send(mb, "OnDestroy");
			s_Behaviours.Remove(mb);
		}

		// ---- invokes ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Time = Time.time + delay, Rate = rate });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string method)
		{
			foreach (InvokeEntry e in s_Invokes)
				if (e.Owner == (object)owner && (method is null || e.Method == method)) e.Cancelled = true;
			s_Invokes.RemoveAll(e => e.Cancelled);
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			foreach (InvokeEntry e in s_Invokes)
				if (!e.Cancelled && e.Owner == (object)owner && (method is null || e.Method == method)) return true;
			return false;
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (e.Cancelled || e.Time > Time.time) continue;
				if (e.Owner.m_Destroyed) { e.Cancelled = true; continue; }
				if (e.Rate > 0f) e.Time += e.Rate;
				else e.Cancelled = true;
				if (FindMethod(e.Owner.GetType(), e.Method, 0) is null)
					Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
				else Send(e.Owner, e.Method);
			}
			s_Invokes.RemoveAll(e => e.Cancelled);
		}

		// ---- coroutines ----

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_Coroutines)
				if (co.m_Owner == (object)owner) co.Stop();
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done) continue;
				if (co.m_Owner.m_Destroyed) { co.Stop(); continue; }
				if (Ready(co, endOfFrame)) Step(co);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.m_Wait;
			if (w is WaitForEndOfFrame) return endOfFrame && Time.frameCount >= co.m_ResumeFrame;
			if (endOfFrame || Time.frameCount < co.m_ResumeFrame) return false;
			if (w is WaitForSeconds) return Time.time >= co.m_ResumeTime;
			Coroutine other = w as Coroutine;
			if (other is not null) return other.m_Done;
			AsyncOperation op = w as AsyncOperation;
			if (op is not null) return op.isDone;
			return true;
		}

		/// <summary>Runs the coroutine until its next wait: a yielded IEnumerator (a nested routine or a
		/// CustomYieldInstruction) is run inside it first.</summary>
		internal static void Step(Coroutine co)
		{
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e)
				{
					LogException(e, co.m_Owner, "coroutine " + (co.m_MethodName ?? co.m_Root.GetType().Name));
					Finish(co);
					return;
				}
				if (co.m_Done) return;
				if (!moved)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) { Finish(co); return; }
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested is not null) { co.m_Stack.Push(nested); continue; }
				co.m_Wait = y;
				if (y is WaitForEndOfFrame) co.m_ResumeFrame = s_InEndOfFrame ? Time.frameCount + 1 : Time.frameCount;
				else if (y is Coroutine) co.m_ResumeFrame = Time.frameCount;
				else co.m_ResumeFrame = Time.frameCount + 1;
				WaitForSeconds ws = y as WaitForSeconds;
				if (ws is not null) co.m_ResumeTime = Time.time + ws.m_Seconds;
				return;
			}
		}

		/// <summary>Ends the coroutine and resumes at once those waiting for it.</summary>
		static void Finish(Coroutine co)
		{
			co.Stop();
			foreach (Coroutine waiter in s_Coroutines.ToArray())
				if (!waiter.m_Done && waiter.m_Wait == co) { waiter.m_Wait = null; Step(waiter); }
		}
	}
}
