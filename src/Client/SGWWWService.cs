using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Returns a bool, unlike the UnityAction&lt;float&gt; progress callbacks of Send.
	/// </summary>
	public delegate bool OnSocketProgress(float progress);

	/**
	 *	SGWWWService.cs
	 *	Sends a WWW or Socket request to a server.
	 */

	public interface ISGWWWService : ISGMonoBehaviourService
	{
		#region Base methods
		/**
		 *	Send
		 *	Sends a WWW to a server.
		 *	@param url the server url path to post/receive data from. If no post data provided, this becomes a GET request.
		 *	@param post (optional) objects to post to a server. A null value indicates no post data.
		 *	@param header (optional) custom HTTP headers.
		 *	@param onSuccess called when the request succeeds.
		 */
		IDisposable Send(string url,
						 byte[] post = null,
						 Dictionary<string, string> header = null,
						 UnityAction<AssetBundle> onSuccess = null,
						 UnityAction<float> onProgress = null,
						 UnityAction<Exception> onError = null);
		
		/// <summary>
		/// Overloads differ only by the onSuccess type; since every callback defaults to null, a
		/// call must pass a typed onSuccess or the compiler cannot pick an overload.
		/// </summary>
		IDisposable Send(string url,
						 byte[] post = null,
						 Dictionary<string, string> header = null,
						 UnityAction<AudioClip> onSuccess = null,
						 UnityAction<float> onProgress = null,
						 UnityAction<Exception> onError = null);
		
		IDisposable Send(string url,
						 byte[] post = null,
						 Dictionary<string, string> header = null,
						 UnityAction<byte[]> onSuccess = null,
						 UnityAction<float> onProgress = null,
						 UnityAction<Exception> onError = null);

		IDisposable Send(string url,
						 byte[] post = null,
						 Dictionary<string, string> header = null,
						 UnityAction<string> onSuccess = null,
						 UnityAction<float> onProgress = null,
						 UnityAction<Exception> onError = null);
		
		IDisposable Send(string url,
						 byte[] post = null,
						 Dictionary<string, string> header = null,
						 UnityAction<Texture2D> onSuccess = null,
						 UnityAction<float> onProgress = null,
						 UnityAction<Exception> onError = null);

		/// <summary>
		/// Writes the response into destStream, which the caller supplies, and hands a Stream to
		/// onSuccess.
		/// </summary>
		IDisposable SendSocket(System.IO.Stream destStream,
						 string url,
						 byte[] post = null,
						 Dictionary<string, string> header = null,
						 UnityAction<System.IO.Stream> onSuccess = null,
						 OnSocketProgress onProgress = null,
						 UnityAction<Exception> onError = null);

		#endregion
	}
}
