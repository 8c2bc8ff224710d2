/*
 * Loads a collectible store tag asset when the current date-challenges checkpoint rewards a
 * collectable. Start copies the serialized request, adds one item named from the minigame name,
 * and triggers it as the only queued request.
 */
using UnityEngine;
using System;
namespace RENNOTIA.Client.HS
{
	public class HSChallengesStoreTagController : HSAsyncRequestController
	{
		
		[SerializeField]
		private SGAsyncRequestItem storeTagRequest;
		
		private SGAssetServiceLoadRequest.Item requestItem;
		
		[SerializeField]
		private string StoreTagName = "{0}CollectibleStoreTag";
		
		protected override void Start ()
		{
			// The count check keeps the current checkpoint index inside the board's checkpoints
			// before the lookup.
			if (Client.DateChallengesMinigameModel.Name != null && Client.DateChallengesMinigameModel.Boards.Checkpoints.Count > Client.DateChallengesMinigameModel.PlayerData.Checkpoint) {
				
				if (Client.DateChallengesMinigameModel.Boards.Checkpoints[Client.DateChallengesMinigameModel.PlayerData.Checkpoint.ToString()].Reward.CollectableCollectible) {
					// The copy leaves the shared serialized request unchanged when the item is
					// added.
					SGAssetServiceLoadRequest request = UnityEngine.Object.Instantiate(storeTagRequest.Request) as SGAssetServiceLoadRequest;
					// With Name "Beach", this gives "BeachCollectibleStoreTag".
					requestItem = new SGAssetServiceLoadRequest.Item(string.Format(StoreTagName,Client.DateChallengesMinigameModel.Name),true);
					request.Add(requestItem);
					storeTagRequest.Request = request;
					ClearAllRequests();
					AddRequest(storeTagRequest);
					Trigger();
				}
			}
		} 
		
		protected override void OnDestroy ()
		{
			// Stops any coroutines still running on this component.
			StopAllCoroutines();
		}
	}
}
