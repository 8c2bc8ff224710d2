using UnityEngine;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Message carrying whether the curtain should open (true) or close.
	/// </summary>
	public class HSPickAPrizeCurtainEvent
	{
	    public bool open;
	    public HSPickAPrizeCurtainEvent(bool toggle)
	    {
	        open = toggle;
	    }
	}
}
