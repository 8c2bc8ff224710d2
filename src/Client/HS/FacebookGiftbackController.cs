/*
 * Sends a Facebook gift to the given friend IDs and, once the gift dialog returns request IDs,
 * copies the configured request, marks it as a gift with those IDs, queues it as the only request
 * and triggers it. Calls are ignored while a request is processing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
	public class FacebookGiftbackController : HSAsyncRequestController
	{
		public SGAsyncRequestItem SendGiftbackRequestItem;

		public void SendRequests(List<string> GiftbackIdList, UnityAction giftbackClose)
		{
			if(Processing)
				return;

			UnityAction<List<string>, string> closeCallback = delegate(List<string> requestIDs, string trackingTag) {
				HSSendRequestRequest request = Object.Instantiate(SendGiftbackRequestItem.Request) as HSSendRequestRequest;
				request.RequestType = HSSendRequestRequest.SendRequestType.gift;
				request.RequestIDList = requestIDs;
				SendGiftbackRequestItem.Request = request;

				ClearAllRequests ();
				AddRequest (SendGiftbackRequestItem);
				Trigger ();
				giftbackClose();
			};

            Client.FacebookService.GiftFriends(GiftbackIdList.ToArray(), null, "social_center", true, closeCallback, giftbackClose);
		}
	}
}
