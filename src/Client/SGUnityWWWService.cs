/*
 * Fetches URLs as asset bundles, clips, bytes, text, textures or streamed bodies. Every typed Send
 * goes through StartTransfer, which wraps a WWW in a WWWTransfer handle and starts DoSend. DoSend
 * polls the handle once a frame and, when the response is finished, converts it with a per-type
 * delegate. SendSocket instead starts a SocketTransfer, whose worker task copies the body into the
 * caller's stream, while DoSendSocket polls its completion and byte count from the main thread.
 * Both coroutines stop once the handle's Disposed flag is set, and both report failures through
 * Fail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Sends HTTP requests for the client: Send through UnityEngine.WWW in a coroutine (GET when
	/// post is null, otherwise POST; header entries go on the request), SendSocket by streaming
	/// the response into the caller's stream on a worker task. Callbacks run on the main thread,
	/// never inside the Send call: onProgress whenever progress grows, then onSuccess with the
	/// result or onError with an SGWWWException. Disposing the returned handle aborts the transfer
	/// and silences its callbacks.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGUnityWWWService : SGMonoBehaviourService, ISGWWWService
	{
		/// <summary>
		/// One client is shared by all socket transfers. Its infinite timeout keeps a long body
		/// from being cut off by HttpClient's default timeout, so an abort comes from Dispose
		/// cancelling the token.
		/// </summary>
		private static readonly HttpClient s_socketClient = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

		public SGUnityWWWService()
		{
		}

		#region ISGWWWService

		/// <summary>
		/// Fails when the response is not an asset bundle.
		/// </summary>
		public IDisposable Send(string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<AssetBundle> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null)
		{
			// This delegate runs only after an error-free finish. Its exception is already an
			// SGWWWException, so DoSend passes it through and onError sees this message rather
			// than the generic one.
			return this.StartTransfer<AssetBundle>(url, post, header, delegate(WWW www)
			{
				AssetBundle bundle = www.assetBundle;
				if (bundle == null)
				{
					throw new SGWWWException("The response of '" + url + "' is not an asset bundle.");
				}
				return bundle;
			}, onSuccess, onProgress, onError);
		}

		/// <summary>
		/// The engine stand-in plays no sound, so the clip is a blank one named after the URL.
		/// </summary>
		public IDisposable Send(string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<AudioClip> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null)
		{
			return this.StartTransfer<AudioClip>(url, post, header, delegate(WWW www)
			{
				AudioClip clip = new AudioClip();
				// The name is the URL path's file name without its extension, e.g.
				// "/sounds/win.ogg" gives "win". A relative URL makes new Uri throw, which DoSend
				// reports as an unreadable response.
				clip.name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath);
				return clip;
			}, onSuccess, onProgress, onError);
		}

		public IDisposable Send(string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<byte[]> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null)
		{
			// If reading the WWW property throws, DoSend reports that through onError as a
			// response that could not be read.
			return this.StartTransfer<byte[]>(url, post, header, (WWW www) => www.bytes, onSuccess, onProgress, onError);
		}

		public IDisposable Send(string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<string> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null)
		{
			return this.StartTransfer<string>(url, post, header, (WWW www) => www.text, onSuccess, onProgress, onError);
		}

		public IDisposable Send(string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<Texture2D> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null)
		{
			return this.StartTransfer<Texture2D>(url, post, header, (WWW www) => www.texture, onSuccess, onProgress, onError);
		}

		/// <summary>
		/// Writes the response body into destStream and hands it to onSuccess rewound to its start
		/// (when it can seek). onProgress returning false aborts the transfer without further
		/// callbacks.
		/// </summary>
		public IDisposable SendSocket(Stream destStream, string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<Stream> onSuccess = null, OnSocketProgress onProgress = null, UnityAction<Exception> onError = null)
		{
			SocketTransfer transfer = new SocketTransfer();
			transfer.Start(url, post, header, destStream);
			// Start launches the worker before the coroutine is created. Because the coroutine
			// yields first, even an immediate failure reaches onError on a later frame.
			base.StartCoroutine(this.DoSendSocket(transfer, destStream, url, onSuccess, onProgress, onError));
			return transfer;
		}

		#endregion

		private IDisposable StartTransfer<T>(string url, byte[] post, Dictionary<string, string> header, Func<WWW, T> result, UnityAction<T> onSuccess, UnityAction<float> onProgress, UnityAction<Exception> onError)
		{
			// Creating the WWW starts the request at once. The returned handle is the caller's
			// only way to abort it.
			WWWTransfer transfer = new WWWTransfer(new WWW(url, post, header));
			base.StartCoroutine(this.DoSend<T>(transfer, url, result, onSuccess, onProgress, onError));
			return transfer;
		}

		private IEnumerator DoSend<T>(WWWTransfer transfer, string url, Func<WWW, T> result, UnityAction<T> onSuccess, UnityAction<float> onProgress, UnityAction<Exception> onError)
		{
			WWW www = transfer.WWW;
			float progress = 0f;
			do
			{
				// Yielding first keeps callbacks out of the Send call itself, and disposal is
				// checked before any callback of that frame.
				yield return null;
				if (transfer.Disposed)
				{
					yield break;
				}
				// Progress is reported only when it rises, so 0.5 on two frames gives one call,
				// and a transfer that stays at 0 gives none.
				if (www.progress > progress)
				{
					progress = www.progress;
					if (onProgress != null)
					{
						onProgress(progress);
					}
				}
			}
			while (!www.isDone);

			// An error text fails the request before the result delegate runs, so converters only
			// see responses without an error.
			if (!string.IsNullOrEmpty(www.error))
			{
				this.Fail(onError, new SGWWWException("HTTP request failed (" + www.error + "): " + url));
				yield break;
			}
			T value;
			try
			{
				value = result(www);
			}
			catch (Exception ex)
			{
				// An SGWWWException from the converter passes through as it is. Any other
				// exception is wrapped with the URL and kept as the inner exception.
				this.Fail(onError, (ex as SGWWWException) ?? new SGWWWException("The response of '" + url + "' could not be read.", ex));
				yield break;
			}
			if (onSuccess != null)
			{
				onSuccess(value);
			}
		}

		private IEnumerator DoSendSocket(SocketTransfer transfer, Stream destStream, string url, UnityAction<Stream> onSuccess, OnSocketProgress onProgress, UnityAction<Exception> onError)
		{
			float progress = 0f;
			bool done;
			do
			{
				yield return null;
				// Completion is sampled before Progress, so when done is true, the progress read
				// in the same pass already counts every byte the worker wrote.
				done = transfer.IsCompleted;
				if (transfer.Disposed)
				{
					yield break;
				}
				float current = transfer.Progress;
				if (current > progress)
				{
					progress = current;
					if (onProgress != null && !onProgress(progress))
					{
						// A false from onProgress cancels the worker through Dispose and ends
						// without onSuccess or onError.
						transfer.Dispose();
						yield break;
					}
				}
			}
			while (!done);

			if (transfer.Error != null)
			{
				// The worker's own SGWWWException, such as a non-success status, passes through.
				// Network or file errors are wrapped with their message and the URL.
				this.Fail(onError, (transfer.Error as SGWWWException) ?? new SGWWWException("Socket request failed (" + transfer.Error.Message + "): " + url, transfer.Error));
				yield break;
			}
			// With no Content-Length, Progress stayed 0 throughout, so this call still gives
			// onProgress a final 1 before success.
			if (progress < 1f && onProgress != null)
			{
				onProgress(1f);
			}
			if (destStream.CanSeek)
			{
				// Writing left the position at the end, so rewinding lets onSuccess read the body
				// from its first byte.
				destStream.Seek(0, SeekOrigin.Begin);
			}
			if (onSuccess != null)
			{
				onSuccess(destStream);
			}
		}

		/// <summary>
		/// Without an onError handler, the failure is logged instead of being dropped.
		/// </summary>
		private void Fail(UnityAction<Exception> onError, SGWWWException exception)
		{
			if (onError != null)
			{
				onError(exception);
			}
			else
			{
				this.LogException(exception);
			}
		}

		/// <summary>
		/// The handle of a WWW transfer.
		/// </summary>
		private class WWWTransfer : IDisposable
		{
			public WWWTransfer(WWW www)
			{
				this.WWW = www;
			}

			public WWW WWW { get; private set; }

			public bool Disposed { get; private set; }

			/// <summary>
			/// Dispose can be called repeatedly: the WWW is disposed once, and the flag it sets is
			/// what DoSend polls.
			/// </summary>
			public void Dispose()
			{
				if (!this.Disposed)
				{
					this.Disposed = true;
					this.WWW.Dispose();
				}
			}
		}

		/// <summary>
		/// The handle of a socket transfer: the body is copied into the destination on a worker
		/// task, which publishes the bytes written for the main thread to read.
		/// </summary>
		private class SocketTransfer : IDisposable
		{
			private readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
			private Task m_task;
			/// <summary>
			/// Written by the worker and read on the main thread, both through Interlocked. A
			/// length of -1 means it is unknown.
			/// </summary>
			private long m_received;
			private long m_length = -1;

			public bool Disposed { get; private set; }

			public bool IsCompleted
			{
				get
				{
					// m_task is assigned in Start, so this and Error need Start to have run;
					// SendSocket calls Start right after construction.
					return this.m_task.IsCompleted;
				}
			}

			/// <summary>
			/// 0 until the length is known (a response without Content-Length reports none).
			/// </summary>
			public float Progress
			{
				get
				{
					long length = Interlocked.Read(ref this.m_length);
					// For example, 40960 of 81920 bytes gives 0.5. Min caps the value at 1 when
					// more bytes arrive than the header announced.
					return (length > 0) ? Math.Min(1f, (float)((double)Interlocked.Read(ref this.m_received) / length)) : 0f;
				}
			}

			public Exception Error
			{
				get
				{
					// GetBaseException unwraps the AggregateException the task holds, so callers
					// see the exception Run threw.
					return this.m_task.IsFaulted ? this.m_task.Exception.GetBaseException() : null;
				}
			}

			public void Start(string url, byte[] post, Dictionary<string, string> header, Stream destStream)
			{
				CancellationToken token = this.m_cancel.Token;
				// Task.Run moves the whole request, connection setup included, off the main
				// thread. The token is taken first so that Dispose's Cancel reaches it.
				this.m_task = Task.Run(() => this.Run(url, post, header, destStream, token));
			}

			public void Dispose()
			{
				if (!this.Disposed)
				{
					this.Disposed = true;
					this.m_cancel.Cancel();
				}
			}

			private async Task Run(string url, byte[] post, Dictionary<string, string> header, Stream destStream, CancellationToken token)
			{
				Uri uri = new Uri(url);
				// File URLs are read straight from disk, with the file size as the length, so they
				// report progress the same way downloads do.
				if (uri.IsFile)
				{
					using (FileStream file = File.OpenRead(uri.LocalPath))
					{
						Interlocked.Exchange(ref this.m_length, file.Length);
						await this.Copy(file, destStream, token);
					}
					return;
				}
				using (HttpRequestMessage request = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, uri))
				{
					if (post != null)
					{
						request.Content = new ByteArrayContent(post);
					}
					if (header != null)
					{
						foreach (KeyValuePair<string, string> entry in header)
						{
							// HttpClient keeps Content-* headers on the content. Removing first
							// makes the caller's value replace any value the content already
							// carries. Without a body, such a header goes to the request headers,
							// where TryAddWithoutValidation rejects it.
							if (request.Content != null && entry.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
							{
								request.Content.Headers.Remove(entry.Key);
								request.Content.Headers.TryAddWithoutValidation(entry.Key, entry.Value);
							}
							else
							{
								request.Headers.TryAddWithoutValidation(entry.Key, entry.Value);
							}
						}
					}
					// ResponseHeadersRead returns as soon as the headers arrive, so the body
					// streams through Copy instead of being buffered whole, and Progress advances
					// during the download.
					using (HttpResponseMessage response = await s_socketClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token))
					{
						if (!response.IsSuccessStatusCode)
						{
							throw new SGWWWException("HTTP request failed (" + (int)response.StatusCode + " " + response.ReasonPhrase + "): " + url);
						}
						// A missing Content-Length is stored as -1, which keeps Progress at 0.
						Interlocked.Exchange(ref this.m_length, response.Content.Headers.ContentLength ?? -1);
						using (Stream source = await response.Content.ReadAsStreamAsync(token))
						{
							await this.Copy(source, destStream, token);
						}
					}
				}
			}

			private async Task Copy(Stream source, Stream destStream, CancellationToken token)
			{
				byte[] buffer = new byte[81920];
				int read;
				while ((read = await source.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
				{
					// The destination is written on the worker thread. DoSendSocket touches
					// destStream only after the task has completed.
					destStream.Write(buffer, 0, read);
					Interlocked.Add(ref this.m_received, read);
				}
			}
		}
	}
}
