// Stand-in for Unity's WWW and WWWForm (Unity 4/5 API): real HTTP through one shared HttpClient,
// started in the constructor on a background task; file:// URLs read the local file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private static readonly HttpClient s_client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

		private readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
		private readonly object m_lock = new object();
		private volatile bool m_isDone;
		private float m_progress;
		private byte[] m_bytes;
		private string m_error;
		private AssetBundle m_assetBundle;
		private bool m_assetBundleMade;

		public WWW(string url) : this(url, (byte[])null, null) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

		/// <summary>GET when postData is null, otherwise POST of postData; headers go on the request.</summary>
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			Dictionary<string, string> h = headers == null ? new Dictionary<string, string>() : new Dictionary<string, string>(headers);
			Task.Run(() => Run(url, postData, h, m_cancel.Token));
		}

		public string url { get; private set; }
		public bool isDone { get { return m_isDone; } }
		/// <summary>Download progress, 0..1 (known only when the response states its length).</summary>
		public float progress { get { lock (m_lock) return m_progress; } }
		/// <summary>Null on success; "&lt;code&gt; &lt;reason&gt;" for an HTTP error status; the message for a transport error.</summary>
		public string error { get { lock (m_lock) return m_error; } }
		public byte[] bytes { get { lock (m_lock) return m_bytes ?? new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public AssetBundle assetBundle
		{
			get
			{
				lock (m_lock)
				{
					if (!m_isDone || m_error != null || m_bytes == null) return null;
					if (!m_assetBundleMade) { m_assetBundle = AssetBundle.FromBytes(m_bytes, url); m_assetBundleMade = true; }
					return m_assetBundle;
				}
			}
		}

		/// <summary>A new texture with the downloaded image each time.</summary>
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				if (m_isDone) t.LoadImage(bytes);
				return t;
			}
		}

		public override bool keepWaiting { get { return !m_isDone; } }

		/// <summary>Aborts a download still running.</summary>
		public void Dispose()
		{
			if (!m_isDone) m_cancel.Cancel();
		}

		private async Task Run(string url, byte[] postData, Dictionary<string, string> headers, CancellationToken token)
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
				{
					byte[] data = await File.ReadAllBytesAsync(uri.LocalPath, token);
					Finish(data, null);
					return;
				}
				using (HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri))
				{
					if (postData != null)
					{
						request.Content = new ByteArrayContent(postData);
						request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
					}
					foreach (KeyValuePair<string, string> header in headers)
					{
						if (request.Content != null && header.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
						{
							request.Content.Headers.Remove(header.Key);
							request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
						}
						else
						{
							request.Headers.TryAddWithoutValidation(header.Key, header.Value);
						}
					}
					using (HttpResponseMessage response = await s_client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token))
					{
						long? length = response.Content.Headers.ContentLength;
						MemoryStream body = new MemoryStream();
						using (Stream stream = await response.Content.ReadAsStreamAsync(token))
						{
							byte[] buffer = new byte[81920];
							int read;
							while ((read = await stream.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
							{
								body.Write(buffer, 0, read);
								if (length > 0) lock (m_lock) m_progress = Math.Min(1f, (float)body.Length / length.Value);
							}
						}
						string failure = response.IsSuccessStatusCode ? null : string.Format("{0} {1}", (int)response.StatusCode, response.ReasonPhrase);
						Finish(body.ToArray(), failure);
					}
				}
			}
			catch (OperationCanceledException) when (token.IsCancellationRequested)
			{
				Finish(null, "aborted");
			}
			catch (Exception e)
			{
				Finish(null, e.Message);
			}
		}

		private void Finish(byte[] data, string failure)
		{
			lock (m_lock)
			{
				m_bytes = data;
				m_error = failure;
				m_progress = 1f;
			}
			m_isDone = true;
		}
	}

	/// <summary>A form sent as application/x-www-form-urlencoded; the project adds no fields to one.</summary>
	public class WWWForm
	{
		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
		}

		/// <summary>
		/// Always an empty body, and no field can be added to the form: this stub has no AddField.
		/// Unity's WWWForm has AddField, and its data encodes the fields added to it.
		/// </summary>
		public byte[] data { get { return new byte[0]; } }
	}
}
