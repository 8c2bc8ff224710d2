/*
 * The same request settings as SGServerRequest<T>, built on SGAsyncRequestObject. Here
 * ResponseType is a settable property that the constructor sets to typeof(T), so it can later
 * point to another response type.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;
using System.Collections.Generic;
namespace RENNOTIA.Client
{
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGServerRequestObject<T> : SGAsyncRequestObject, ISGAsyncRequest, ISGServerRequest where T : ISGServerResponse
	{
		[SerializeField]
		private string m_endpoint;
		/// <summary>
		/// When set, SGServerService deserializes this text as the response before sending, and no
		/// network call happens.
		/// </summary>
		[SerializeField]
		private TextAsset m_fakeJson;
		/// <summary>
		/// In seconds; SGServerService compares it against Time.time since the send or since the
		/// last progress increase.
		/// </summary>
		[SerializeField]
		public float m_timeout = 10;
		/// <summary>
		/// The number of attempts. Only timeouts lead to another attempt, and with 0 no request is
		/// sent.
		/// </summary>
		[SerializeField]
		private int m_retries = 3;
		public SGServerRequestObject()
		{
			this.ResponseType = typeof(T);
		}
		public virtual string EndPoint
		{
			get
			{
				return this.m_endpoint;
			}
			protected set
			{
				this.m_endpoint = value;
			}
		}
		public float Timeout
		{
			get
			{
				return this.m_timeout;
			}
		}
		public int Retries
		{
			get
			{
				return this.m_retries;
			}
		}
		/// <summary>
		/// Null means only the service's common header is sent.
		/// </summary>
		public virtual Dictionary<string, string> Header
		{
			get
			{
				return null;
			}
		}
		public virtual object PostData
		{
			get;
			set;
		}
		/// <summary>
		/// SGServerService deserializes replies into this type; the result must implement
		/// ISGServerResponse or Response stays null.
		/// </summary>
		public Type ResponseType
		{
			get;
			set;
		}
		public ISGServerResponse Response
		{
			get;
			set;
		}
		public TextAsset FakeJson
		{
			get
			{
				return this.m_fakeJson;
			}
			set
			{
				this.m_fakeJson = value;
			}
		}
		/// <summary>
		/// The high Order values place platform and cache_defeat after all other properties.
		/// </summary>
		[JsonProperty("platform", Order = int.MaxValue - 1)]
		protected SGLegacyPlatform Platform
		{
			get
			{
				return this.Client.Device.LegacyPlatform;
			}
		}
		/// <summary>
		/// A new Guid on every serialization, so each built URL differs from the last.
		/// </summary>
		[JsonProperty("cache_defeat", Order = int.MaxValue)]
		protected string CacheDefeat
		{
			get
			{
				return Guid.NewGuid().ToString();
			}
		}
		/// <summary>
		/// Clearing Response matters: SGServerService stops its retry loop as soon as Response is
		/// non-null.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.Response = null;
		}
	}
}
