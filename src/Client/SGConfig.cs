using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// A keyed object of the response's "config" object, e.g. SGCanCheatFeature ("cheatable").
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGConfig : SGRecordKeyObject
	{
		public SGConfig()
		{
		}
	}
}
