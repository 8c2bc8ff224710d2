using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// A int that raises OnChanged; read from a plain JSON int.
	/// </summary>
	[JsonConverter(typeof(SGPropertyChangedEventConverter))]
	public class SGIntPropertyChangedEvent : SGPropertyChangedEvent<int>
	{
		public SGIntPropertyChangedEvent()
		{
		}
	}
}
