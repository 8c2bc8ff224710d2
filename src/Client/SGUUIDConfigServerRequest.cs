/*
 * The default UUID config request, expecting SGUUIDConfigServerResponse.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
namespace RENNOTIA.Client
{
	public class SGUUIDConfigServerRequest : SGUUIDConfigServerRequest<SGUUIDConfigServerResponse>
	{
		public SGUUIDConfigServerRequest()
		{
		}
	}
}
