/*
 * Asset load request for a popup whose single item is the popup prefab; Items yields only
 * popupItem.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSPopupAssetRequest : SGAssetServiceLoadRequest
	{
		[UnityEngine.SerializeField]
		protected SGAssetServiceLoadRequest.Item m_popupItem;

		protected IHSClient Client
		{
			get
			{
				return base.Client as IHSClient;
			}
		}

		public virtual SGAssetServiceLoadRequest.Item popupItem
		{
			get
			{
				return this.m_popupItem;
			}
			set
			{
				this.m_popupItem = value;
			}
		}

		public override IEnumerable<ISGAssetServiceLoadRequestItem> Items
		{
			get
			{
				// Reads through the virtual property, so subclasses that override popupItem decide
				// what gets loaded.
				yield return this.popupItem;
			}
		}
	}
}
