using System;
using System.Collections.Generic;
using System.Linq;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.Social
{
	/// <summary>
	/// The Facebook side of the lobby after a Facebook login: the gift centre (gifts and asks friends
	/// sent), sending and asking, invites and sharing. The stand-in server gives the first player the
	/// Facebook id of the stand-in's test user; its friend 100000000000002 plays on another device.
	/// </summary>
	public class SocialTests : LobbyHost
	{
		private const string Friend = "100000000000002";

		/// <summary>Starts the server, logs in with Facebook, answers the age gate and ticks into the lobby.</summary>
		private void EnterLobby()
		{
			StartServer();
			LogIn(true);
			PassAgeGate();
			Assert.True(InLobby());
		}

		private static HSGiftController[] Tiles()
		{
			return Live("GiftingCenterPopup/Collect/Gifts").GetComponentsInChildren<HSGiftController>();
		}

		/// <summary>Friends' gifts wait on the server; the next session's top bar polls them and the gift centre lists them.</summary>
		private void OpenGiftCentre(int gifts, bool ask, bool giftedTheFriend = false)
		{
			EnterLobby();
			string me = Client.HSPlayer.FacebookId;
			if (giftedTheFriend)
			{
				// The player's own gift to the friend, sent from another device, makes the friend's gift a giftback.
				Dictionary<string, List<string>> args = new Dictionary<string, List<string>>
				{
					{ "player_id", new List<string> { Client.HSPlayer.ID.ToString() } }, { "type", new List<string> { "gift" } }, { "ids", new List<string> { Friend } },
				};
				Server.Players.Handle("HSSendRequestRequest", new StandIns.Call(args, null));
			}
			for (int i = 0; i < gifts; i++) Server.Players.GiftFrom(Friend, me);
			if (ask) Server.Players.AskFrom(Friend, me);
			Restart();
			TapGiftsInTheTopBar();
		}

		/// <summary>Waits in the lobby for the top bar's gifts button, taps it and waits for the gift centre's tiles.</summary>
		private static void TapGiftsInTheTopBar()
		{
			TickUntil(() => InLobby() && Live("BaseLobby/TopBar/Gifts") != null && Live("BaseLobby/TopBar/Gifts").activeSelf);
			Assert.True(Live("BaseLobby/TopBar/Gifts").activeSelf);
			Tap("BaseLobby/TopBar/Gifts");
			TickUntil(() => Opened("GiftingCenterPopup") && Tiles().Length > 0);
		}

		[Fact]
		public void GiftCentre_ListsFriendsGifts_AcceptRaisesCredits_DeclineDropsTheGift()
		{
			OpenGiftCentre(2, true);
			string me = Client.HSPlayer.FacebookId;
			HSGiftController[] gifts = Tiles().Where(t => t.Type == NotificationType.GiftToCollect).ToArray();
			Assert.Equal(2, gifts.Length);
			Assert.Equal("Ann M sent you some coins!", gifts[0].Message.text);
			Assert.Contains(Tiles(), t => t.Type == NotificationType.RequestedHelp && t.Message.text == "Ann M requested your help!");
			Assert.Equal("2", Live("GiftingCenterPopup/Collect/Notifications/Count").GetComponent<Text>().text);
			// The giver's Facebook picture is downloaded once and shown on its tiles.
			TickUntil(() => gifts[1].FbProfilePicture.sprite != null);
			Assert.Equal("FacebookSprite" + Friend, gifts[1].FbProfilePicture.sprite.name);
			Assert.Same(Client.FacebookService.GetFacebookPicture(Friend), gifts[0].FbProfilePicture.sprite);

			long before = Server.Players.CreditsOf(me);
			Press(gifts[0].transform.Find("Accept").gameObject);
			TickUntil(() => !gifts[0]);
			Assert.Equal(before + 10000, Server.Players.CreditsOf(me));
			Assert.Equal(1, ServerCalls("HSAcceptGiftRequest"));
			Assert.Equal("You can receive 49 more gifts today!", TextOf("GiftingCenterPopup/Collect/ReceiveText"));

			Press(gifts[1].transform.Find("Decline").gameObject);
			TickUntil(() => !gifts[1]);
			Assert.Equal(1, ServerCalls("HSDeclineRequestRequest"));
			Assert.Empty(Server.Players.GiftsOf(me));
			Assert.Equal(before + 10000, Server.Players.CreditsOf(me));
		}

		/// <summary>Decline on a friend's help request sends the decline and the tile leaves, also when the centre reopens and at the next lobby entry.</summary>
		[Fact]
		public void GiftCentre_DeclineAHelpRequest_SendsTheDeclineAndDropsTheTile()
		{
			OpenGiftCentre(1, true);
			HSGiftController ask = Tiles().Single(t => t.Type == NotificationType.RequestedHelp);
			Press(ask.transform.Find("Decline").gameObject);
			TickUntil(() => !ask);
			Assert.Equal(1, ServerCalls("HSDeclineRequestRequest"));
			Assert.DoesNotContain(Tiles(), t => t.Type == NotificationType.RequestedHelp);

			// Reopened at once, and again after a slot and Home, the centre has no tile for it.
			ClosePopup("GiftingCenterPopup", "CloseButton");
			TapGiftsInTheTopBar();
			Assert.DoesNotContain(Tiles(), t => t.Type == NotificationType.RequestedHelp);
			ClosePopup("GiftingCenterPopup", "CloseButton");
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(InSlot);
			Tap("SlotDashboard/HomeButton");
			TapGiftsInTheTopBar();
			Assert.DoesNotContain(Tiles(), t => t.Type == NotificationType.RequestedHelp);
		}

			/// <summary>Collect all takes every gift; closing the centre then gifts the givers back through a Facebook request.</summary>
		[Fact]
		public void GiftCentre_CollectAll_ThenCloseGiftsTheGiversBack()
		{
			OpenGiftCentre(2, false);
			string me = Client.HSPlayer.FacebookId;
			long before = Server.Players.CreditsOf(me);
			Tap("GiftingCenterPopup/Collect/CollectAll");
			TickUntil(() => ServerCalls("HSAcceptAllGiftsRequest") == 1 && Tiles().Length == 0);
			Assert.Equal(before + 20000, Server.Players.CreditsOf(me));
			Assert.Empty(Server.Players.GiftsOf(me));
			Assert.False(Live("GiftingCenterPopup/Collect/Notifications").activeSelf);

			FB.Calls.Clear();
			Tap("GiftingCenterPopup/CloseButton");
			TickUntil(() => ServerCalls("HSSendRequestRequest") == 1 && Live("GiftingCenterPopup") == null);
			Assert.Contains(FB.Calls, c => c.StartsWith("AppRequest(") && c.Contains("to=" + Friend));
			Assert.Equal(1, ServerCalls("HSSendRequestRequest"));
			Assert.Contains(Friend, Client.FacebookService.GetAlreadyGiftedIds());
			Assert.Null(Live("GiftingCenterPopup"));
		}

		/// <summary>One gift collected, then Collect All: every collected tile leaves, and no accept reaches a gift already taken.</summary>
		[Fact]
		public void GiftCentre_CollectOne_ThenCollectAll_LeavesNoCollectedTile()
		{
			OpenGiftCentre(3, false);
			Func<HSGiftController[]> gifts = () => Tiles().Where(t => t.Type == NotificationType.GiftToCollect && !t.BeingDestroyed).ToArray();
			Press(gifts()[0].transform.Find("Accept").gameObject);
			TickUntil(() => ServerCalls("HSAcceptGiftRequest") == 1 && gifts().Length == 2);
			Tap("GiftingCenterPopup/Collect/CollectAll");
			TickUntil(() => ServerCalls("HSAcceptAllGiftsRequest") == 1 && gifts().Length == 0);
			Assert.Empty(gifts());
			Assert.Empty(Server.Players.GiftsOf(Client.HSPlayer.FacebookId));
			Assert.DoesNotContain(ServerLog, l => l.Contains(" error "));
		}

		/// <summary>
		/// No giftback is sent when its dialog is cancelled (no friend picked), nor for a gift that answers
		/// the player's own gift; the centre closes either way.
		/// </summary>
		[Theory]
		[InlineData(true, false)]
		[InlineData(false, true)]
		public void GiftCentre_NoGiftback_WhenCancelledOrTheGiftWasAGiftback(bool cancel, bool giftedTheFriend)
		{
			OpenGiftCentre(1, false, giftedTheFriend);
			Press(Tiles().Single(t => t.Type == NotificationType.GiftToCollect).transform.Find("Accept").gameObject);
			TickUntil(() => ServerCalls("HSAcceptGiftRequest") == 1 && !Tiles().Any(t => t.Type == NotificationType.GiftToCollect));
			FB.CancelNextDialog = cancel;
			FB.Calls.Clear();
			Tap("GiftingCenterPopup/CloseButton");
			TickUntil(() => Live("GiftingCenterPopup") == null);
			PlayerLoop.Run(30, 1f / 60f);
			Assert.Null(Live("GiftingCenterPopup"));
			Assert.Equal(0, ServerCalls("HSSendRequestRequest"));
			Assert.Equal(cancel ? 1 : 0, FB.Calls.Count(c => c.StartsWith("AppRequest(")));
		}
			/// <summary>Rows of a send or ask panel (Facebook friends who play), by name.</summary>
		private static HSGiftFriendController Row(string panel, string name)
		{
			return Live("GiftingCenterPopup/" + panel + "/Friends").GetComponentsInChildren<HSGiftFriendController>().SingleOrDefault(r => r.Name.text == name);
		}

		/// <summary>
		/// The send panel gifts the friends picked, then (none picked) all the rest; each sent friend leaves
		/// the list. The ask panel with none picked asks every playing friend for coins.
		/// </summary>
		[Fact]
		public void SendAndAsk_GiftThePickedFriendThenTheRest_AskAll()
		{
			OpenGiftCentre(0, false);
			string me = Client.HSPlayer.FacebookId;
			Tap("GiftingCenterPopup/SendTab");
			Assert.True(Live("GiftingCenterPopup/Send").activeSelf);
			Assert.NotNull(Row("Send", "Ann M"));
			Assert.Equal("Select & Send All", Live("GiftingCenterPopup/Send/SendButton/Text").GetComponent<Text>().text);

			Press(Row("Send", "Bob S").gameObject);
			Assert.Equal("Send Help", Live("GiftingCenterPopup/Send/SendButton/Text").GetComponent<Text>().text);
			Tap("GiftingCenterPopup/Send/SendButton");
			TickUntil(() => ServerCalls("HSSendRequestRequest") == 1 && Row("Send", "Bob S") == null && !Live("GiftingCenterPopup/Send").GetComponent<HSFacebookSendController>().Processing);
			Assert.Equal(new[] { "100000000000003" }, Server.Players.SentBy(me, "gift"));
			Assert.NotNull(Row("Send", "Ann M"));

			Tap("GiftingCenterPopup/Send/SendButton");
			TickUntil(() => ServerCalls("HSSendRequestRequest") == 2 && Row("Send", "Ann M") == null);
			Assert.Equal(new[] { Friend, "100000000000003" }, Server.Players.SentBy(me, "gift"));
			Assert.True(Live("GiftingCenterPopup/Send/EmptyText").activeSelf);
			Assert.False(Live("GiftingCenterPopup/Send/SendButton").GetComponent<Button>().interactable);

			Tap("GiftingCenterPopup/AskTab");
			Assert.False(Live("GiftingCenterPopup/Send").activeSelf);
			Tap("GiftingCenterPopup/Ask/RequestButton");
			TickUntil(() => ServerCalls("HSSendRequestRequest") == 3 && Row("Ask", "Ann M") == null);
			Assert.Equal(new[] { Friend, "100000000000003" }, Server.Players.SentBy(me, "askfor"));
			Assert.Null(Row("Ask", "Bob S"));
		}
			private static HSInviteFriendController Invitee(string name)
		{
			GameObject popup = Live("InvitePopup");
			return popup == null ? null : popup.GetComponentsInChildren<HSInviteFriendController>().SingleOrDefault(r => r.Name.text == name);
		}

		/// <summary>
		/// The top bar's invite lists the stand-in's invitable friends; the one picked is invited and leaves the
		/// list. From settings the invited friend is left out; a cancelled dialog sends nothing; the bonus
		/// wheel's event opens the list, and with none picked every friend left is invited.
		/// </summary>
		[Fact]
		public void Invite_FromTopBarSettingsAndEvent_LeavesInvitedFriendsOut()
		{
			EnterLobby();
			string me = Client.HSPlayer.FacebookId;
			Tap("BaseLobby/TopBar/Invite");
			TickUntil(() => Invitee("Dan F") != null && Invitee("Cara D") != null);
			Press(Invitee("Dan F").gameObject);
			Assert.Equal("Invite", Live("InvitePopup/InviteButton/Text").GetComponent<Text>().text);
			Tap("InvitePopup/InviteButton");
			TickUntil(() => ServerCalls("HSSendRequestRequest") == 1 && Invitee("Dan F") == null);
			Assert.Equal(new[] { "AVkInvitable0002" }, Server.Players.SentBy(me, "invite"));
			Assert.NotNull(Invitee("Cara D"));
			Tap("InvitePopup/CloseButton");
			TickUntil(() => Live("InvitePopup") == null);

			Tap("BaseLobby/TopBar/Settings");
			TickUntil(() => Live("SettingsPopup") != null);
			Tap("SettingsPopup/Invite");
			TickUntil(() => Invitee("Cara D") != null);
			Assert.Null(Invitee("Dan F"));
			FB.CancelNextDialog = true;
			Tap("InvitePopup/InviteButton");
			PlayerLoop.Run(30, 1f / 60f);
			Assert.Equal(1, ServerCalls("HSSendRequestRequest"));
			Tap("InvitePopup/CloseButton");
			TickUntil(() => Live("InvitePopup") == null);
			Assert.NotNull(Live("SettingsPopup"));
			Tap("SettingsPopup/CloseButton");
			TickUntil(() => Live("SettingsPopup") == null);

			Client.Broadcast(new HSShowFacebookInvitePopupEvent());
			TickUntil(() => Invitee("Cara D") != null);
			Tap("InvitePopup/InviteButton");
			TickUntil(() => ServerCalls("HSSendRequestRequest") == 2 && Invitee("Cara D") == null);
			Assert.Equal(new[] { "AVkInvitable0001", "AVkInvitable0002" }, Server.Players.SentBy(me, "invite"));
			Assert.False(Live("InvitePopup/InviteButton").GetComponent<Button>().interactable);
		}

		/// <summary>Settings under Invite takes no tap until Invite closes; both closed, the lobby takes taps.</summary>
		[Fact]
		public void Settings_UnderInvite_TakesNoTapUntilInviteCloses()
		{
			EnterLobby();
			Tap("BaseLobby/TopBar/Settings");
			TickUntil(() => Opened("SettingsPopup"));
			Tap("SettingsPopup/Invite");
			TickUntil(() => Opened("InvitePopup"));
			Assert.Throws<InvalidOperationException>(() => Tap("SettingsPopup/CloseButton"));
			ClosePopup("InvitePopup", "CloseButton");
			ClosePopup("SettingsPopup", "CloseButton");
			Tap("BaseLobby/TopBar/Settings");
			TickUntil(() => Opened("SettingsPopup"));
			Assert.True(Opened("SettingsPopup"));
		}

			/// <summary>A big win's popup offers "Share" after a Facebook login; it posts the server's big-win text filled in.</summary>
		[Fact]
		public void Share_BigWinPostsTheFilledInFeed()
		{
			EnterLobby();
			Press(Live("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1"));
			TickUntil(() => Client.HSPlayer.PlayerIsInSlotGame && Object.FindObjectOfType<HSSlotDashboardController>() != null && Object.FindObjectOfType<HSSlotLoadController>() == null);

			// This seed wins 420 coins on a 25 coin bet.
			UnityEngine.Random.seed = 15;
			TapSpin();
			TickUntil(() => Live("BigWinPopup/Amount")?.GetComponent<Text>().text == "420");
			Assert.Equal("Share", Live("BigWinPopup/ContinueButton/Label").GetComponent<Text>().text);
			FB.Calls.Clear();
			Press(Live("BigWinPopup/ContinueButton"));
			TickUntil(() => Live("BigWinPopup") == null);
			string feed = Assert.Single(FB.Calls, c => c.StartsWith("Feed("));
			Assert.Contains("to=" + Client.HSPlayer.FacebookId + ",", feed);
			Assert.Contains("caption=Big win of 420 coins!,description=A big win on Billie Jean One.", feed);
		}
	}
}
