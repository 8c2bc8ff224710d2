/*
 * Prepends the admin panel asset to the base request's items, but only until the player has
 * reached the login screen; after that only the base items are enumerated.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSLoginAssetServiceLoadRequest : SGAssetServiceLoadRequest
	{
		[SerializeField]
		private Item adminPanelTemplate;

		protected IHSClient Client
		{
			get { return base.Client as IHSClient; }
		}

		public override IEnumerable<ISGAssetServiceLoadRequestItem> Items
		{
			get
			{
				if (!Client.HSPlayer.PlayerHitLoginScreen)
				{
					yield return new Item(adminPanelTemplate.AssetName, adminPanelTemplate.Load, adminPanelTemplate.InstantiateCount, adminPanelTemplate.Unload);
				}

				foreach (var item in base.Items)
				{
					yield return item;
				}
			}
		}
	}
}
