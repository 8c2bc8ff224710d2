/*
 * The standard server reply: a status string, an error reason, and feature and config key
 * collections.
 */
using System;
using Newtonsoft.Json;
namespace RENNOTIA.Client
{
	public class SGServerResponse : ISGServerResponse
	{
		public SGServerResponse()
		{
		}
		/// <summary>
		/// Order int.MinValue + 1 writes status first when serialized.
		/// </summary>
		[JsonProperty(PropertyName = "status", Order = int.MinValue + 1)]
		private string Status
		{
			get;
			set;
		}
		[JsonProperty(PropertyName = "reason")]
		public string ErrorReason
		{
			get;
			set;
		}
		[JsonProperty("features")]
		public SGKeyObjects Feature
		{
			get;
			set;
		}
		[JsonProperty("config")]
		public SGKeyObjects Config
		{
			get;
			set;
		}
		/// <summary>
		/// Compared case-insensitively, so "OK" and "ok" both pass; a missing status fails.
		/// </summary>
		public bool IsOk
		{
			get
			{
				return string.Equals(this.Status, "ok", StringComparison.OrdinalIgnoreCase);
			}
		}
	}
}
