namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A message sent through SlotEventDispatcher. The type picks the handler and vetoer slots; a
	/// plain SlotEvent carries nothing else, the SlotEvent* subclasses add their data.
	/// </summary>
	public class SlotEvent
	{
		public SlotEventTypes eventType;

		public SlotEvent(SlotEventTypes type)
		{
			eventType = type;
		}
	}
}
