/*
 * Keeps a master table of stickers keyed by the string form of an object ID, and gives each object
 * its list when that object's sticker controller announces itself on the event bus. Sticker
 * containers from the game locking, game preview, jackpot, cash wheel and pick-a-prize models are
 * merged in whenever those models update. After each merge, their add and remove maps are cleared
 * so the same changes aren't applied twice. A reload event empties the table.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace RENNOTIA.Client.HS
{
	public class HSStickerManagerController : HSMonoBehaviour
	{
		protected bool ProcessingStickers = false;

		/// <summary>
		/// Each object ID string maps to its stickers; within one list a Type appears at most once,
		/// because merges skip a Type that is already present.
		/// </summary>
		protected Dictionary<string, List<HSStickerModel>> MasterStickerList = new Dictionary<string, List<HSStickerModel>>();

		protected void Start()
		{
			Add<IHSStickerController>(HandleStickerableObject, uint.MaxValue);
			Add<HSReloadGameEvent>(HandleReloadGameEvent, uint.MaxValue);

			Client.GameLockingModel.OnUpdated.AddListener(HandleGameLockingStickerData);
			Client.GamePreview.OnUpdated.AddListener(HandleGamePreviewStickerData);
			Client.Jackpots.OnUpdated.AddListener(HandleGameJackpotStickerData);
			Client.CashWheel.OnUpdated.AddListener(HandleGameCashWheelStickerData);
			Client.PickAPrize.OnUpdated.AddListener(HandleGamePickAPrizeStickerData);
		}

		protected void OnDestroy()
		{
			Remove<IHSStickerController>(HandleStickerableObject);
			Remove<HSReloadGameEvent>(HandleReloadGameEvent);
		}

		/// <summary>
		/// Stickers are delivered only when an object announces itself; later merges change the
		/// table but are not pushed to objects already announced.
		/// </summary>
		protected void HandleStickerableObject(IHSStickerController stickerable)
		{
			List<HSStickerModel> stickerList = new List<HSStickerModel>();

			// IDs are ints on the controller side, so the table keys must be their ToString form,
			// e.g. 12 becomes "12".
			if(MasterStickerList.TryGetValue(stickerable.ID.ToString(), out stickerList))
			{
				stickerable.AddStickers(stickerList);
			}
		}

		/// <summary>
		/// Applies changes in a fixed order: type-wide removals across every object, then
		/// per-object removals by type, then additions. Example: if "12" holds types A and B, and
		/// the container removes all B, removes A for "12" and adds C for "12", the list ends as
		/// [C].
		/// </summary>
		protected void HandleNewStickerData(HSStickersContainerModel newStickerInfo)
		{
			List<HSStickerModel> stickerList;

			if(newStickerInfo.RemoveAllStickerTypes != null)
			{
				foreach(string item in newStickerInfo.RemoveAllStickerTypes)
				{
					foreach (KeyValuePair<string, List<HSStickerModel>> entry in MasterStickerList)
					{
						// Iterating backwards lets RemoveAt run without skipping the element that
						// shifts into the freed slot.
						for (int i = entry.Value.Count - 1; i >= 0; i--)
						{
							if (entry.Value[i].Type == item)
							{
								entry.Value.RemoveAt(i);
							}
						}
					}
				}
			}

			if(newStickerInfo.StickersToRemove != null)
			{
				foreach(KeyValuePair<string, HSStickerModel> item in newStickerInfo.StickersToRemove)
				{
					stickerList = new List<HSStickerModel>();

					// A removal for an ID not in the table is ignored.
					if(MasterStickerList.TryGetValue(item.Key, out stickerList))
					{
						for (int i = stickerList.Count - 1; i >= 0; i--)
						{
							if (stickerList[i].Type == item.Value.Type)
							{
								stickerList.RemoveAt(i);
							}
						}
					}
				}
			}

			if(newStickerInfo.StickersToAdd != null)
			{
				foreach(KeyValuePair<string, HSStickerModel> item in newStickerInfo.StickersToAdd)
				{
					stickerList = new List<HSStickerModel>();

					if(MasterStickerList.TryGetValue(item.Key, out stickerList))
					{
						bool keyMatches = false;

						// If a sticker of the same Type already exists, the new one is dropped,
						// even when its parameters differ.
						for(int i = 0; i < stickerList.Count; i++)
						{
							if(stickerList[i].Type == item.Value.Type)
							{
								keyMatches = true;

								break;
							}
						}

						if(!keyMatches)
						{
							stickerList.Add(item.Value);
						}
					}
					else
					{
						// The first sticker for an unknown ID creates that ID's list.
						stickerList = new List<HSStickerModel>();

						stickerList.Add(item.Value);

						MasterStickerList.Add(item.Key, stickerList);
					}
				}
			}
		}

		protected void HandleGameLockingStickerData()
		{
			if(Client.GameLockingModel == null || Client.GameLockingModel.Stickers == null)
			{
				return;
			}

			HandleNewStickerData(Client.GameLockingModel.Stickers);

			// Only the add and remove maps are cleared here; RemoveAllStickerTypes stays in the
			// container and is applied again on every later update of this model.
			if(Client.GameLockingModel.Stickers.StickersToAdd != null)
			{
				Client.GameLockingModel.Stickers.StickersToAdd.Clear();
			}

			if(Client.GameLockingModel.Stickers.StickersToRemove != null)
			{
				Client.GameLockingModel.Stickers.StickersToRemove.Clear();
			}
		}

		protected void HandleGameJackpotStickerData()
		{
			if(Client.Jackpots == null || Client.Jackpots.JackpotStickers == null)
			{
				return;
			}

			HandleNewStickerData(Client.Jackpots.JackpotStickers);

			if(Client.Jackpots.JackpotStickers.StickersToAdd != null)
			{
				Client.Jackpots.JackpotStickers.StickersToAdd.Clear();
			}

			if(Client.Jackpots.JackpotStickers.StickersToRemove != null)
			{
				Client.Jackpots.JackpotStickers.StickersToRemove.Clear();
			}
		}

		protected void HandleGamePreviewStickerData()
		{
			if(Client.GamePreview == null || Client.GamePreview.Stickers == null)
			{
				return;
			}

			HandleNewStickerData(Client.GamePreview.Stickers);

			if(Client.GamePreview.Stickers.StickersToAdd != null)
			{
				Client.GamePreview.Stickers.StickersToAdd.Clear();
			}

			if(Client.GamePreview.Stickers.StickersToRemove != null)
			{
				Client.GamePreview.Stickers.StickersToRemove.Clear();
			}
		}

		protected void HandleGameCashWheelStickerData()
		{
			if(Client.CashWheel == null || Client.CashWheel.Stickers == null)
			{
				return;
			}

			HandleNewStickerData(Client.CashWheel.Stickers);

			if(Client.CashWheel.Stickers.StickersToAdd != null)
			{
				Client.CashWheel.Stickers.StickersToAdd.Clear();
			}

			if(Client.CashWheel.Stickers.StickersToRemove != null)
			{
				Client.CashWheel.Stickers.StickersToRemove.Clear();
			}
		}

		protected void HandleGamePickAPrizeStickerData()
		{
			if(Client.PickAPrize == null || Client.PickAPrize.Stickers == null)
			{
				return;
			}

			HandleNewStickerData(Client.PickAPrize.Stickers);

			if(Client.PickAPrize.Stickers.StickersToAdd != null)
			{
				Client.PickAPrize.Stickers.StickersToAdd.Clear();
			}

			if(Client.PickAPrize.Stickers.StickersToRemove != null)
			{
				Client.PickAPrize.Stickers.StickersToRemove.Clear();
			}
		}

		/// <summary>
		/// Clears all stored stickers so data from before the reload isn't handed to new objects.
		/// </summary>
		public void HandleReloadGameEvent(HSReloadGameEvent request)
		{
			if(MasterStickerList != null)
			{
				MasterStickerList.Clear();
			}
		}
	}
}
