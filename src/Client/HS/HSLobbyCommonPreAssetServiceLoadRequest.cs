/*
 * Builds the lazily enumerated list of assets to load before the common lobby. It yields sticker
 * prefabs first. When a loyalty config exists, it then yields loyalty stickers, shared loyalty
 * items, one of two dialog sets and a transition asset. The base request's items always come last.
 * Because Items is an iterator, the client and player state it reads is checked each time the
 * sequence is enumerated, not when the request is created.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSLobbyCommonPreAssetServiceLoadRequest : SGAssetServiceLoadRequest
	{
		[SerializeField]
		private AssetLoadingTemplate StickerLoadingTemplate;
		[SerializeField]
		private AssetLoadingTemplate LoyaltyTransitionLoadingTemplate;
		[SerializeField]
		private Item[] LoyaltyCommonItems;
		[SerializeField]
		private Item[] LoyaltyDialogs;
		[SerializeField]
		private Item[] Loyalty4ctDialogs;
		[SerializeField]
		private HSStickerTypeData StickerTypeData;
		[SerializeField]
		private HSStickerTypeData LoyaltyStickerTypeData;

		protected IHSClient Client
		{
			get { return base.Client as IHSClient; }
		}

		public override IEnumerable<ISGAssetServiceLoadRequestItem> Items
		{
			get
			{
				// An ignored template becomes null, which switches off every sticker item below,
				// both the regular and the loyalty ones.
				var StickerTemplate = StickerLoadingTemplate.ignore ? null : StickerLoadingTemplate.template;
				var LoyaltyTransitionTemplate = LoyaltyTransitionLoadingTemplate.ignore ? null : LoyaltyTransitionLoadingTemplate.template;

				if (StickerTemplate != null)
				{
					for (int i = 0; i < StickerTypeData.StickerTypeInfos.Length; i++)
					{
						yield return new Item(StickerTypeData.StickerTypeInfos[i].PrefabName, StickerTemplate.Load, StickerTemplate.InstantiateCount, StickerTemplate.Unload);
					}
				}

				// Loyalty stickers and the shared loyalty items are queued only when the player's
				// loyalty info carries a config.
				if (Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null)
				{
					if (StickerTemplate != null)
					{
						for (int i = 0; i < LoyaltyStickerTypeData.StickerTypeInfos.Length; i++)
						{
							yield return new Item(LoyaltyStickerTypeData.StickerTypeInfos[i].PrefabName, StickerTemplate.Load, StickerTemplate.InstantiateCount, StickerTemplate.Unload);
						}
					}

					for (int i = 0; i < LoyaltyCommonItems.Length; i++)
					{
						yield return new Item(LoyaltyCommonItems[i].AssetName,
							LoyaltyCommonItems[i].Load,
							LoyaltyCommonItems[i].InstantiateCount,
							LoyaltyCommonItems[i].Unload);
					}
				}

				// Loyalty ================
				if (Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null)
				{
					// Dialogs are queued only for a player who is logged out or inside a slot
					// game. A lobbyPage above zero selects Loyalty4ctDialogs instead of
					// LoyaltyDialogs, so at most one of the two sets is yielded.
					if (!(Client.HSPlayer.PlayerIsLoggedIn) || Client.HSPlayer.PlayerIsInSlotGame)
					{
						if (Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.lobbyPage > 0)
						{
							for (int i = 0; i < Loyalty4ctDialogs.Length; i++)
							{
								yield return new Item(Loyalty4ctDialogs[i].AssetName,
													  Loyalty4ctDialogs[i].Load,
													  Loyalty4ctDialogs[i].InstantiateCount,
													  Loyalty4ctDialogs[i].Unload);
							}
						}
						else
						{
							for (int i = 0; i < LoyaltyDialogs.Length; i++)
							{
								yield return new Item(LoyaltyDialogs[i].AssetName,
													  LoyaltyDialogs[i].Load,
													  LoyaltyDialogs[i].InstantiateCount,
													  LoyaltyDialogs[i].Unload);
							}
						}
					}

					// An ignored transition template is null and queues nothing, as with the
					// sticker template.
					if (!(Client.HSPlayer.PlayerIsLoggedIn) && LoyaltyTransitionTemplate != null)
					{
						yield return new Item(LoyaltyTransitionTemplate.AssetName, LoyaltyTransitionTemplate.Load,
							LoyaltyTransitionTemplate.InstantiateCount, LoyaltyTransitionTemplate.Unload);
					}
				}
				
				// Base items are appended after every item added above.
				foreach (var item in base.Items)
				{
					yield return item;
				}
			}
		}
	}
}
