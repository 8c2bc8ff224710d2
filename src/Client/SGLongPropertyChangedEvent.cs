using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// A long that raises OnChanged; read from a plain JSON long.
	/// </summary>
	[JsonConverter(typeof(SGPropertyChangedEventConverter))]
	public class SGLongPropertyChangedEvent : SGPropertyChangedEvent<long>
	{
		public SGLongPropertyChangedEvent()
		{
		}
	}
}
