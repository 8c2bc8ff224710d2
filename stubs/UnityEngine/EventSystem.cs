// Stand-in for Unity's EventSystem: input is not routed here (the host calls handlers directly);
// it exists so code can find it and switch it off and on, and tells the host which raycast target
// drawn above a touched object takes the touch instead (Covering), and whether its canvas takes
// touches at all (Raycasts).
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		private static readonly List<EventSystem> s_Systems = new List<EventSystem>();

		public EventSystem() { lock (s_Systems) s_Systems.Add(this); }

		/// <summary>The first event system still alive, or null.</summary>
		public static EventSystem current
		{
			get
			{
				lock (s_Systems)
				{
					s_Systems.RemoveAll(s => s == null);
					foreach (EventSystem s in s_Systems) if (s.gameObject != null) return s;
					return null;
				}
			}
		}

		/// <summary>
		/// The active raycast target (an input blocker, see Graphic.raycastTarget) drawn above the
		/// touched object, which takes the touch instead, or null; a null object is the game's screen,
		/// drawn below the UI. Drawn order, as the engine draws: the sortingOrder of the nearest Canvas
		/// up the hierarchy (none: 0), then the hierarchy: a later root or sibling above an earlier one;
		/// a graphic on the object or under it takes the touch for it.
		/// </summary>
		public static Graphic Covering(GameObject touched)
		{
			foreach (Graphic g in Object.FindObjectsOfType<Graphic>())
				if (g.raycastTarget && g.isActiveAndEnabled && (touched is null || DrawnAbove(g.transform, touched.transform))) return g;
			return null;
		}

		/// <summary>
		/// False when the touched object's canvas takes no touches: the nearest GraphicRaycaster up
		/// the hierarchy (its canvas's) is turned off, as a Blocked popup turns its own off.
		/// </summary>
		public static bool Raycasts(GameObject touched)
		{
			GraphicRaycaster caster = touched is null ? null : touched.GetComponentInParent<GraphicRaycaster>();
			return caster is null || caster.enabled;
		}

		static bool DrawnAbove(Transform a, Transform b)
		{
			int sa = SortingOrder(a), sb = SortingOrder(b);
			if (sa != sb) return sa > sb;
			List<Transform> pa = Path(a), pb = Path(b);
			for (int i = 0; i < pa.Count && i < pb.Count; i++)
				if (pa[i] != pb[i])
					return i == 0 ? pa[0].GetInstanceID() > pb[0].GetInstanceID() : pa[i - 1].m_Children.IndexOf(pa[i]) > pa[i - 1].m_Children.IndexOf(pb[i]);
			return false;
		}

		static int SortingOrder(Transform t)
		{
			Canvas c = t.GetComponentInParent<Canvas>();
			return c != null ? c.sortingOrder : 0;
		}

		/// <summary>The transforms from the root down to t.</summary>
		static List<Transform> Path(Transform t)
		{
			List<Transform> path = new List<Transform>();
			for (; t != null; t = t.parent) path.Insert(0, t);
			return path;
		}
	}
}
