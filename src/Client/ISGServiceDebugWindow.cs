/*
 * Lets a service draw its own debug window, with an id and a scroll position.
 */
using UnityEngine;

namespace RENNOTIA.Client
{
	public interface ISGServiceDebugWindow
	{
		string DebugWindowID { get;  }
		Vector2 DebugWindowScroll { get; set;  }	
		void OnDebugWindow();
	}
}
