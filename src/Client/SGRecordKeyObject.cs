using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// A record the server sends under a key of the response's "features" or "config" objects. The
	/// key is the id of the subclass's [JsonObject] attribute, e.g. "tournament".
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGRecordKeyObject : SGRecord
	{
		public SGRecordKeyObject()
		{
		}
	}
}
