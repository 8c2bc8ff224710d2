/*
 * The default concrete request object, expecting SGServerResponse.
 */
namespace RENNOTIA.Client
{
	[Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptIn)]
	public class SGServerRequestObject : SGServerRequestObject<SGServerResponse>
	{
		public SGServerRequestObject()
		{
		}
	}
}
