/*
 * For each game ID from 1 to 27, these tests open the game from its lobby icon and check that it
 * is unlocked and loaded. They then tap spin once and wait for one HSSpinSubmitComplete. The
 * server's own credit total must equal the starting credits minus the bet plus the single win, and
 * the client's credits and the slot bankroll must agree with it.
 */
using System.Collections.Generic;
using System.Linq;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.GamesFromLobby
{
	/// <summary>Every wired game, listed by the server, opens from its lobby icon and spins against the server.</summary>
	public class GamesFromLobbyTests : LobbyHost
	{
		[Theory]
		[InlineData(1)]
		[InlineData(2)]
		[InlineData(3)]
		[InlineData(4)]
		[InlineData(5)]
		[InlineData(6)]
		[InlineData(7)]
		[InlineData(8)]
		[InlineData(9)]
		[InlineData(10)]
		[InlineData(11)]
		[InlineData(12)]
		[InlineData(13)]
		[InlineData(14)]
		[InlineData(15)]
		[InlineData(16)]
		[InlineData(17)]
		[InlineData(18)]
		[InlineData(19)]
		[InlineData(20)]
		[InlineData(21)]
		[InlineData(22)]
		[InlineData(23)]
		[InlineData(24)]
		[InlineData(25)]
		[InlineData(26)]
		[InlineData(27)]
		public void UnlockedGame_OpensFromItsLobbyIcon_AndASpinSettlesWithTheServer(int id)
		{
			Assert.False(OpenGame(id).Locked());
			Assert.Equal(id, Client.Slots.Interface.Info.ID);

			List<long> wins = new List<long>();
			Client.Slots.Interface.OnDoSubmitSpin.AddListener((slot, done) => wins.Add(slot.AccumulatedPayout));
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);
			long bet = Client.Slots.Interface.TotalBet;
			TapSpin();
			TickUntil(() => answered == 1);

			Dictionary<string, List<string>> args = new Dictionary<string, List<string>> { { "player_id", new List<string> { Client.HSPlayer.ID.ToString() } } };
			// The server is queried directly with a player_id argument, so its balance is read
			// independently of what the client shows.
			long server = (long)Server.Players.Handle("HSBaseServerRequest", new StandIns.Call(args, null))["player"]["credits"];
			Assert.Single(wins);
			Assert.Equal(StandIns.Players.StartCredits - bet + wins[0], server);
			Assert.Equal(server, Client.HSPlayer.Credits);
			Assert.Equal(server, Client.Slots.Interface.Bankroll);
			Assert.Null(Live("ErrorPopup"));
		}
	}
}
