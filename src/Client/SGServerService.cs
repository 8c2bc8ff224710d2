/*
 * Sends client server requests over HTTP and dispatches the results. StartService subscribes
 * HandleServerRequest to ISGServerRequest messages. Each request then either runs at once or, in
 * Syncronous mode, waits in a queue whose head is the one in flight. The DoHandleServerRequest
 * coroutine builds the URL, body and headers, then sends with retries and timeouts and validates
 * the reply. It then broadcasts the response and its features, calls OnComplete or OnException,
 * and starts the next queued request. Record access goes through an SGRecordConverter that
 * Initialize finds in the serializer settings.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace RENNOTIA.Client
{
	[JsonObject(MemberSerialization.OptIn)]
	public class SGServerService : SGMonoBehaviourService, System.IDisposable, ISGLogging, ISGServerService, ISGMonoBehaviourService, ISGService, ISGMonoBehaviour, ISGJsonReference
	{
		/// <summary>
		/// Resolved per environment on each Url access.
		/// </summary>
		[JsonProperty("Domains")]
		private SGServerDomainLookup baseDomain;
		[JsonConverter(typeof(SGJsonEncodingConverter))]
		[JsonProperty("encoder", Order = 4)]
		private Encoding m_encoder;
		[JsonProperty("header", Order = 5)]
		private Dictionary<string, string> m_commonHeader;
		[JsonProperty("www", Order = 6)]
		private ISGWWWService m_www;
		[JsonProperty("serializer", Order = 7)]
		private ISGSerializationService m_serializer;
		/// <summary>
		/// In Syncronous mode the running request stays at the head until StartNextQueued removes
		/// it; the Count checks rely on this.
		/// </summary>
		private Queue<ISGServerRequest> m_queue;
		public SGServerService()
		{
			this.m_queue = new Queue<ISGServerRequest>();
		}
		protected SGServerDomainLookup BaseDomain
		{
			get
			{
				return this.baseDomain;
			}
			set
			{
				this.baseDomain = value;
			}
		}
		/// <summary>
		/// Needs BaseDomain and an initialized Client; it is looked up again on every call.
		/// </summary>
		protected string Url
		{
			get
			{
				return this.BaseDomain.LookupValue(this.Client.Environment).Url();
			}
		}
		protected Encoding Encoder
		{
			get
			{
				return this.m_encoder;
			}
			private set
			{
				this.m_encoder = value;
			}
		}
		protected Dictionary<string, string> CommonHeader
		{
			get
			{
				return this.m_commonHeader;
			}
			private set
			{
				this.m_commonHeader = value;
			}
		}
		protected ISGWWWService WWW
		{
			get
			{
				return this.m_www;
			}
			private set
			{
				this.m_www = value;
			}
		}
		protected ISGSerializationService Serializer
		{
			get
			{
				return this.m_serializer;
			}
			private set
			{
				this.m_serializer = value;
			}
		}
		/// <summary>
		/// The default value is Syncronous, the enum's first member, when JSON does not set it.
		/// </summary>
		[JsonProperty("Mode", Order = 8)]
		protected SGServerService.Mode QueueMode
		{
			get;
			set;
		}
		protected Queue<ISGServerRequest> Queue
		{
			get
			{
				return this.m_queue;
			}
			private set
			{
				this.m_queue = value;
			}
		}
		/// <summary>
		/// Set only when Initialize finds an SGRecordConverter; the record methods below
		/// dereference it.
		/// </summary>
		private SGRecordConverter Records
		{
			get;
			set;
		}
		protected override void OnDestroy()
		{
			base.OnDestroy();
			this.Remove<ISGServerRequest>(new UnityAction<ISGServerRequest>(this.HandleServerRequest));
		}
		public override void StartService()
		{
			base.StartService();
			this.Add<ISGServerRequest>(new UnityAction<ISGServerRequest>(this.HandleServerRequest), 4294967295u);
		}
		protected virtual void HandleSerializationError(Exception ex, string response)
		{
		}
		/// <summary>
		/// Serializes the request with the service's settings and reads each top-level JSON
		/// property as a string. EndPoint goes through ReplaceKeys with brace delimiters and that
		/// dictionary; a missing key is logged and leaves the path empty. Every property, including
		/// any used in the path, is then appended as key=value pairs joined by '&amp;' without URL
		/// encoding. For example, game=5 and player=7 give "?game=5&amp;player=7&amp;..." after Url
		/// and the path. With no properties, the URL ends in a bare "?".
		/// </summary>
		public string GetUrl(ISGServerRequest request)
		{
			string query = string.Empty;
			string path = string.Empty;
			JObject jObject = (JObject)JsonConvert.DeserializeObject(this.Serializer.Serialize(request), this.Serializer.SerializationSettings);
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			using (IEnumerator<JProperty> enumerator = jObject.Children().Cast<JProperty>().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					JProperty jProperty = enumerator.Current;
					dictionary.Add(jProperty.Name, jProperty.Value.ToString());
				}
			}
			try
			{
				path = request.EndPoint.ReplaceKeys('{', '}', dictionary, true);
			}
			catch (SGKeyNotFoundException exception)
			{
				this.LogException(exception);
			}
			List<string> list = new List<string>();
			foreach (KeyValuePair<string, string> keyValuePair in dictionary)
			{
				list.Add(keyValuePair.Key + "=" + keyValuePair.Value);
			}
			query = "?" + string.Join("&", list.ToArray());
			return this.Url + path + query;
		}
		public string GetDomain()
		{
			return this.Url;
		}
		/// <summary>
		/// Syncronous: a new request starts only if it is alone in the queue; otherwise
		/// StartNextQueued starts it later. Asyncronous: each request runs at once and the queue is
		/// untouched.
		/// </summary>
		protected void HandleServerRequest(ISGServerRequest request)
		{
			if (this.QueueMode == SGServerService.Mode.Syncronous)
			{
				this.Queue.Enqueue(request);
				if (this.Queue.Count == 1)
				{
					base.StartCoroutine(this.DoHandleServerRequest(this.Queue.Peek()));
				}
			}
			else
			{
				base.StartCoroutine(this.DoHandleServerRequest(request));
			}
		}
		protected IEnumerator DoHandleServerRequest(ISGServerRequest request)
		{
			// A FakeJson response is set here, so the loop below breaks before sending anything.
			this.HandleRequestStarted(request);
			// The URL, body and header are built once; every retry reuses the same URL, including
			// its cache_defeat value.
			string url = this.GetUrl(request);
			byte[] post = this.GetPostData(request);
			Dictionary<string, string> header = this.GetCombinedHeader(request.Header);
			// These locals are shared with the callbacks below, which set them as the transfer
			// ends.
			Exception lastException = null;
			SGServerErrorResponse lastError = null;
			float currentProgress = 0f;
			float time = Time.time;
			string sResponse = null;
			// Example with Retries 3: attempts 1 and 2 just end on timeout, and only attempt 3
			// records an SGServerTimeoutException. Any other error ends the loop after the attempt
			// that raised it. With Retries 0 and no fake response, OnException receives null.
			for (int i = 0; i < request.Retries; i++)
			{
				// Stops retrying after a response or after any error recorded by the previous
				// attempt.
				if (request.Response != null || lastException != null)
				{
					break;
				}
				this.Log(string.Concat(new object[]
				{
					".:: Server Request Attempt ",
					i + 1,
					"/",
					request.Retries,
					" ::.\n\ttimeout: ",
					request.Timeout,
					"\n\turl: ",
					url,
					"\n\tpost: ",
					(post != null) ? this.Encoder.GetString(post) : string.Empty,
					" ::."
				}));
				time = Time.time;
				// Send takes completion, progress and failure callbacks and returns a handle that
				// is disposed after each attempt.
				IDisposable www = this.WWW.Send(url, post, header, delegate(byte[] content)
				{
					// Decodes with Encoder and parses into ResponseType. Parse failure is code
					// 1002, a null result is 1001, and a status other than ok is 1003. Any error
					// clears Response, so the wait loop exits through lastException instead.
					sResponse = this.Encoder.GetString(content);
					try
					{
						request.Response = (this.Serializer.Deserialize(sResponse, request.ResponseType) as ISGServerResponse);
					}
					catch (Exception inner)
					{
						lastError = new SGServerErrorResponse("1002", "JsonException: server response could not be parsed! - server response:\n" + sResponse);
						lastException = new SGServerErrorException(url, lastError, inner);
					}
					if (lastError != null)
					{
						this.HandleSerializationError(lastException, sResponse);
					}
					else if (request.Response == null)
					{
						lastError = new SGServerErrorResponse("1001", "DataException: server response contains null data! - server response:\n" + sResponse);
						lastException = new SGServerErrorException(url, lastError);
					}
					else if (!request.Response.IsOk)
					{
						lastError = new SGServerErrorResponse("1003", "StatusException: server response status is not ok! - server response:\n" + sResponse);
						lastException = new SGServerErrorException(url, lastError);
					}
					if (lastException != null)
					{
						request.Response = null;
						this.HandleLogServerResponseFailed(url, sResponse);
					}
					else
					{
						this.HandleLogServerResponseOk(url, sResponse);
					}
				}, delegate(float progress)
				{
					// Only rising progress counts; it restarts the timeout clock, so Timeout
					// measures a stall and not the total duration.
					if (currentProgress < progress)
					{
						time = Time.time;
						currentProgress = progress;
						if (request.OnProgress != null)
						{
							request.OnProgress.Invoke(currentProgress);
						}
					}
				}, delegate(Exception e)
				{
					// Transport failure, code 1000.
					lastError = new SGServerErrorResponse("1000", "WWWException: http response status is not ok!");
					lastException = new SGServerErrorException(url, lastError, e);
				});
				// Polls once per frame until a callback sets Response or lastException.
				while (request.Response == null && lastException == null)
				{
					yield return null;
					// Cancellation disposes the transfer and exits without OnComplete, OnException
					// or HandleRequestComplete, though the next queued request starts.
					if (request.HasBeenCancelled)
					{
						www.Dispose();
						this.StartNextQueued();
						yield break;
					}
					// Example: Timeout 10, sent at 100, last progress at 104; the attempt fails on
					// the first frame with Time.time at or above 114.
					if (Time.time - time >= request.Timeout)
					{
						this.LogError(string.Concat(new object[]
						{
							".:: Server Request Failed ",
							i + 1,
							"/",
							request.Retries,
							" ::.\n\ttimeout: ",
							request.Timeout,
							"\n\turl: ",
							url,
							"\n\tpost: ",
							(post != null) ? this.Encoder.GetString(post) : string.Empty,
							" ::."
						}));
						// Only the last attempt turns a timeout into an exception; earlier ones
						// break and retry.
						if (i == request.Retries - 1)
						{
							lastException = new SGServerTimeoutException(url, request.Timeout, request.Retries);
						}
						break;
					}
				}
				www.Dispose();
				continue;
			}
			try
			{
			if (request.Response != null)
			{
				try
				{
					// The response is broadcast first, then each non-null feature value as its own
					// message, then OnComplete. Only IOException is turned into OnException; other
					// exceptions propagate.
					this.Broadcast(request.Response);
					if (request.Response.Feature != null)
					{
						foreach (object feature in request.Response.Feature.Values)
						{
							if (feature != null)
							{
								this.Broadcast(feature);
							}
						}
					}
					request.OnComplete.Invoke();
				}
				catch (IOException ex)
				{
					// GetUrl serializes again, so cache_defeat in this URL differs from the one
					// sent.
					request.OnException.Invoke(new SGServerIoException(this.GetUrl(request), ex));
				}
			}
			else
			{
				// This holds the timeout or server error exception, or null if no attempt ran.
				request.OnException.Invoke(lastException);
			}
			}
			finally
			{
				// Runs after success and failure, also when a handler throws, so the next queued
				// request starts; after a cancellation it starts above.
				this.HandleRequestComplete(request);
			}
			yield break;
		}
		/// <summary>
		/// A fake response skips the null and IsOk checks applied to real replies. If the text does
		/// not yield an ISGServerResponse, Response stays null and the real request is sent.
		/// </summary>
		protected virtual void HandleRequestStarted(ISGServerRequest request)
		{
			if (request.FakeJson != null)
			{
				object response = this.Serializer.Deserialize(request.FakeJson.text, request.ResponseType);
				request.Response = (response as ISGServerResponse);
			}
		}
		protected virtual void HandleLogServerResponseOk(string url, string sResponse)
		{
			this.Log(".:: Server Response ::.\n\turl: " + url + "\n\tresponse: " + sResponse);
		}
		protected virtual void HandleLogServerResponseFailed(string url, string sResponse)
		{
			this.LogError(".:: Server Error Response ::.\n\turl: " + url + "\n\tresponse: " + sResponse);
		}
		/// <summary>
		/// Overrides must call the base, or a Syncronous queue never advances.
		/// </summary>
		protected virtual void HandleRequestComplete(ISGServerRequest request)
		{
			this.StartNextQueued();
		}
		/// <summary>
		/// Removes the finished head, which in Syncronous mode is the only running request, then
		/// starts the next one. It does nothing in Asyncronous mode.
		/// </summary>
		private void StartNextQueued()
		{
			if (this.QueueMode == SGServerService.Mode.Syncronous && this.Queue.Count > 0)
			{
				this.Queue.Dequeue();
				if (this.Queue.Count > 0)
				{
					base.StartCoroutine(this.DoHandleServerRequest(this.Queue.Peek()));
				}
			}
		}
		/// <summary>
		/// Copies CommonHeader so request entries never change it, and request keys win. Common
		/// {A:1,B:2} with request {B:3} gives {A:1,B:3}; both null gives null.
		/// </summary>
		private Dictionary<string, string> GetCombinedHeader(Dictionary<string, string> current)
		{
			Dictionary<string, string> dictionary = null;
			if (this.CommonHeader != null)
			{
				dictionary = new Dictionary<string, string>(this.CommonHeader);
			}
			if (current != null)
			{
				if (dictionary == null)
				{
					dictionary = new Dictionary<string, string>();
				}
				using (Dictionary<string, string>.Enumerator enumerator = current.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<string, string> entry = enumerator.Current;
						dictionary[entry.Key] = entry.Value;
					}
				}
			}
			return dictionary;
		}
		/// <summary>
		/// Null means no body; otherwise PostData is serialized and encoded with Encoder.
		/// </summary>
		private byte[] GetPostData(ISGServerRequest request)
		{
			if (request != null && request.PostData != null)
			{
				return this.Encoder.GetBytes(this.Serializer.Serialize(request.PostData));
			}
			return null;
		}
		public virtual T AddRecord<T>(T record = null) where T : class, ISGRecord
		{
			return this.Records.Add(record);
		}
		public virtual bool HasRecord<T>() where T : class, ISGRecord
		{
			return this.Records.Has<T>();
		}
		public virtual T GetRecord<T>() where T : class, ISGRecord
		{
			return this.Records.Get<T>();
		}
		public virtual object RemoveRecord<T>() where T : class, ISGRecord
		{
			return this.Records.Remove<T>();
		}
		/// <summary>
		/// Resets in place: a fresh T's defaults are populated onto the existing record, so
		/// references to it stay valid. Uses JsonConvert defaults with collections replaced, not the Serializer's settings.
		/// Does nothing without a record.
		/// </summary>
		public virtual void ResetRecord<T>() where T : class, ISGRecord
		{
			T record = this.GetRecord<T>();
			if (record == null)
			{
				return;
			}
			T value = Activator.CreateInstance<T>();
			string value2 = JsonConvert.SerializeObject(value);
			JsonConvert.PopulateObject(value2, record, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
		}
		public virtual void Log(string message)
		{
			base.Log(message);
		}
		public virtual void LogError(string message)
		{
			base.LogError(message);
		}
		/// <summary>
		/// Serializer is set only from the JSON "serializer" property, so records work only if it
		/// was loaded before this call. The first matching converter becomes the record store.
		/// </summary>
		public override void Initialize(ISGClient provider)
		{
			base.Initialize(provider);
			if (this.Serializer != null && this.Serializer.SerializationSettings != null)
			{
				using (IEnumerator<JsonConverter> enumerator = this.Serializer.SerializationSettings.Converters.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						JsonConverter current = enumerator.Current;
						object obj = current as SGRecordConverter;
						if (obj != null)
						{
							this.Records = (current as SGRecordConverter);
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Syncronous runs one request at a time in arrival order; Asyncronous runs them
		/// concurrently.
		/// </summary>
		protected enum Mode
		{
			Syncronous,
			Asyncronous
		}
	}
}
