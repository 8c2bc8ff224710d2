/*
 * The default concrete server request, expecting a plain SGServerResponse.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
namespace RENNOTIA.Client
{
	[JsonObject(MemberSerialization.OptIn)]
	public class SGServerRequest : SGServerRequest<SGServerResponse>
	{
		public SGServerRequest()
		{
		}
	}
}
