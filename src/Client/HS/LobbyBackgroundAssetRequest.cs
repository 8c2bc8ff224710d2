/*
 * An asset-service load request whose only item is a single background asset, set in the Inspector
 * or replaced through backgroundItem.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{

	public class LobbyBackgroundAssetRequest : SGAssetServiceLoadRequest
	{
		[SerializeField]
		protected SGAssetServiceLoadRequest.Item m_backgroundItem;

		protected IHSClient Client {
			get { return base.Client as IHSClient; }
		}

		public virtual SGAssetServiceLoadRequest.Item backgroundItem {
			get { return m_backgroundItem; }
			set { m_backgroundItem = value; }
		}

		/// <summary>
		/// Yields exactly one element, the current backgroundItem.
		/// </summary>
		public override IEnumerable<ISGAssetServiceLoadRequestItem> Items {
			get {
				yield return backgroundItem;
			}
		}
	}
}
