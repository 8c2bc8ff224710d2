// Stand-in for Unity's EventSystem: input is not routed here (the host calls handlers directly);
// it exists so code can find it and switch it off and on.
using System.Collections.Generic;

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
	}
}
