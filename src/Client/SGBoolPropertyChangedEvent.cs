using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// A bool that raises OnChanged; read from a plain JSON bool.
	/// </summary>
	[JsonConverter(typeof(SGPropertyChangedEventConverter))]
	public class SGBoolPropertyChangedEvent : SGPropertyChangedEvent<bool>
	{
		public SGBoolPropertyChangedEvent()
		{
		}
	}
}
