/*
 * Describes a server request: endpoint, timeout, retry count, headers and post data, and where its
 * typed response is stored.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client
{
	public enum SGConnectionType
	{
		WWW, Socket
	}

	public interface ISGServerRequest : ISGAsyncRequest
	{
		string EndPoint { get; }
		float Timeout { get; }
		int Retries { get; }
		Dictionary<string, string> Header { get; }
		object PostData { get; }

		/// <summary>
		/// ResponseType is settable so the request can say which type its response should become
		/// before Response is assigned.
		/// </summary>
		Type ResponseType { get; set; }
		ISGServerResponse Response { get; set; }

		/*** EDITOR FIELDS ***/
		TextAsset FakeJson { get; set; }
		/*** //EDITOR FIELDS ***/
	}
}
