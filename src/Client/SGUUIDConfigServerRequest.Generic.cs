/*
 * A config request whose endpoint and query depend on the device UUID and on client build and
 * asset information. All values are read from Client at serialization time.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
namespace RENNOTIA.Client
{
	public class SGUUIDConfigServerRequest<T> : SGServerRequest<T> where T : SGUUIDConfigServerResponse
	{
		[SerializeField]
		protected string NewUserEndpoint;
		[SerializeField]
		protected string ReturningUserEndpoint;
		public SGUUIDConfigServerRequest()
		{
		}
		/// <summary>
		/// A null or empty device UUID selects NewUserEndpoint, and any other value selects
		/// ReturningUserEndpoint.
		/// </summary>
		public override string EndPoint
		{
			get
			{
				return (string.IsNullOrEmpty(this.Client.Device.UUID)) ? this.NewUserEndpoint : this.ReturningUserEndpoint;
			}
		}
		[JsonProperty("uuid")]
		public string UUID
		{
			get
			{
				return this.Client.Device.UUID;
			}
		}
		[JsonProperty("version")]
		protected string Version
		{
			get
			{
				// Dots are removed: "1.2.3" becomes "123".
				return this.Client.Version.Replace(".", string.Empty);
			}
		}
		[JsonProperty("repository")]
		protected string Fork
		{
			get
			{
				return this.Client.Fork;
			}
		}
		[JsonProperty("branch")]
		protected string Branch
		{
			get
			{
				return this.Client.Branch;
			}
		}
		[JsonProperty("slot_version")]
		protected string SlotVersion
		{
			get
			{
				return this.Client.Slots.SlotAssetVersion;
			}
		}
		[JsonProperty("revision")]
		protected int Revision
		{
			get
			{
				// The current manifest revision of the asset service.
				return this.Client.Assets.ManifestRevision;
			}
		}
	}
}
