using System;
using System.Collections.Generic;
using System.Linq;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.Clue;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.ThunderhornHD;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.GamesFromLobby
{
	/// <summary>
	/// Games opened from their lobby icons and played to the spin's submission: Clue's bet, its
	/// magnifying-glass wilds and pick'em free spins, and the dashboard through a free-spins round.
	/// </summary>
	public class SlotPlayTests : LobbyHost
	{
		const int Clue = 2;
		const int ChimneyStacks = 3;
		const int Thunderhorn = 14;
		/// <summary>Clue bets every line of PaylineConfiguration_50_Lines_5x4.</summary>
		const int ClueLines = 50;

		int m_Submitted;

		/// <summary>
		/// Taps Spin, then ticks (the player tapping the game's screen at tap() whenever it gives a
		/// point) until the spin is submitted.
		/// </summary>
		T SpinToSubmission<T>(Func<T, Vector3?> tap = null, Action<T> everyFrame = null) where T : HydraReelSlotGame
		{
			T game = (T)Client.Slots.Interface.Slot;
			Client.Add<HSSpinSubmitComplete>(e => m_Submitted++);
			TapSpin();
			for (int i = 0; i < 40000 && m_Submitted == 0; i++)
			{
				Input.ResetInputState();
				Vector3? at = tap == null ? null : tap(game);
				if (at.HasValue)
				{
					Input.mousePosition = at.Value;
					Input.SetMouseButton(0, false, true, true);
				}
				PlayerLoop.Tick(1f / 20f);
				if (everyFrame != null)
					everyFrame(game);
				if (i % 50 == 0)
					System.Threading.Thread.Sleep(1);
			}
			Input.ResetInputState();
			TickUntil(() => m_Submitted == 1);
			Assert.Equal(1, m_Submitted);
			return game;
		}

		static Vector3 ScreenPoint(PhantomPoint at)
		{
			return new Vector3(at.x * Screen.width, (1f - at.y) * Screen.height, 0f);
		}

		static int Cheat(HydraReelSlotGame game, string text)
		{
			for (int i = 0; ; i++)
				if (game.pCheatWindow.GetCustomCheat(i).sText == text)
					return i;
		}

		/// <summary>
		/// What Clue's lines pay on a window (symbol IDs by reel and row 1-4), from the game's pays
		/// and paylines: each line pays its run from the first reel of its first symbol other than
		/// the wild (0), wilds standing in, or its run of wilds, whichever pays more.
		/// </summary>
		static long ClueLinePays(int[,] window, int[][] lines, HydraPhantomMathModel math, long betPerLine)
		{
			long total = 0;
			foreach (int[] line in lines)
			{
				int[] symbols = Enumerable.Range(0, line.Length).Select(reel => window[reel, line[reel]]).ToArray();
				int first = symbols.FirstOrDefault(s => s != 0);
				int run = symbols.TakeWhile(s => s == first || s == 0).Count();
				int wilds = symbols.TakeWhile(s => s == 0).Count();
				long pay = Math.Max(math.GetHydraSymbolPays(first)[run - 1], wilds > 0 ? math.GetHydraSymbolPays(0)[wilds - 1] : 0);
				total += pay * betPerLine;
			}
			return total;
		}

		static int[,] Window(HydraReelSet set)
		{
			int[,] window = new int[set.GetNumberOfReels(), 5];
			for (int reel = 0; reel < set.GetNumberOfReels(); reel++)
				for (int row = 1; row <= set.GetNumberOfVisibleRowsForReel(reel); row++)
					window[reel, row] = set.GetSymbolImageIndex(reel, row);
			return window;
		}

		/// <summary>
		/// Clue opens at the bet the server gives the player, which BetUp then BetDown come back to,
		/// and its spin takes all fifty lines at that bet.
		/// </summary>
		[Fact]
		public void Clue_OpensAtThePlayersBet_AndSpinsAtIt()
		{
			OpenGame(Clue);
			long tableBet = Client.HSPlayer.LastBetAmount;
			Assert.Contains(tableBet, Client.HSPlayer.HSBetAmounts);
			Assert.Equal(tableBet, Client.Slots.Interface.BetPerLine);
			Assert.Equal(ClueLines * tableBet, Client.Slots.Interface.TotalBet);
			Tap("SlotDashboard/BetUp");
			Tap("SlotDashboard/BetDown");
			Assert.Equal(ClueLines * tableBet, Client.Slots.Interface.TotalBet);

			long before = ServerCredits();
			long won = -1;
			Client.Slots.Interface.OnDoSubmitSpin.AddListener((slot, done) => won = slot.AccumulatedPayout);
			SpinToSubmission<ClueSlotGame>();

			Assert.Equal(before - ClueLines * tableBet + won, ServerCredits());
		}

		/// <summary>
		/// A magnifying glass on the middle reel turns five symbols wild before the payout, and the
		/// spin pays the lines the reels show with them.
		/// </summary>
		[Fact]
		public void Clue_MagnifyingGlassWilds_ArePaidInTheSpinsWin()
		{
			OpenGame(Clue);
			ClueSlotGame clue = (ClueSlotGame)Client.Slots.Interface.Slot;
			clue.pCheatWindow.Press(Cheat(clue, "Magnifying Glass"));
			clue.pCheatWindow.Press(Cheat(clue, "Cheat Wilds"));
			HydraReelSet set = clue.GetReelSet(ClueSlotEnums.REEL_SET_MAIN);
			int[,] landed = null;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, e => landed = landed ?? Window(set));
			long before = ServerCredits();
			long bet = Client.Slots.Interface.TotalBet;

			SpinToSubmission<ClueSlotGame>();

			int[,] shown = Window(set);
			int newWilds = 0;
			for (int reel = 0; reel < ClueSlotEnums.REELS_COUNT; reel++)
				for (int row = 1; row <= ClueSlotEnums.ROWS_COUNT; row++)
					newWilds += shown[reel, row] == 0 && landed[reel, row] != 0 ? 1 : 0;
			Assert.Equal(5, newWilds);
			int[][] shapes = clue.pPaylineConfigData.GetPaylineShapes();
			long win = ClueLinePays(shown, shapes, clue.mathModel, Client.Slots.Interface.BetPerLine);
			Assert.True(win > ClueLinePays(landed, shapes, clue.mathModel, Client.Slots.Interface.BetPerLine));
			Assert.Equal(before - bet + win, ServerCredits());
			Assert.Equal(ServerCredits(), Client.HSPlayer.Credits);
		}

		/// <summary>
		/// The pick'em (started by bonus symbols on reels 1, 3 and 5, the game's free-spin cheat)
		/// with "Cheat Free Spins" at 7: its first picks give five spins, the rest two, and the round
		/// plays all seven on the suspect reels of the card "Cheat Pickem" chose.
		/// </summary>
		[Fact]
		public void Clue_Pickem_PlaysThePickedNumberOfFreeSpins()
		{
			OpenGame(Clue);
			ClueSlotGame clue = (ClueSlotGame)Client.Slots.Interface.Slot;
			clue.pCheatWindow.Press(Cheat(clue, "Cheat Pickem"));
			for (int i = 0; i < 3; i++)
				clue.pCheatWindow.Press(Cheat(clue, "Cheat Free Spins"));
			Games.SlotGameTestBase.PressFreeSpinCheat(clue.pCheatWindow);
			List<int> freeSpinSets = new List<int>();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, e =>
			{
				if (((SlotEventSpinStarted)e).bFreeSpin)
					freeSpinSets.Add(Enumerable.Range(0, 4).First(s => clue.GetReelSet(s).GetIsActive()));
			});
			HydraReelSet main = clue.GetReelSet(ClueSlotEnums.REEL_SET_MAIN);
			int picks = 0;

			SpinToSubmission<ClueSlotGame>(game => game.m_eGameState == GameStates.DOING_BONUS
				? ScreenPoint(main.GetHydraSymbolImage(picks % 5, 1 + picks++ / 5 % 4).GetRectAtCurrentPosition().Center()) : (Vector3?)null);

			Assert.Equal(Enumerable.Repeat(ClueSlotEnums.REEL_SET_FREE_PEOPLE, 7), freeSpinSets);
			Assert.Equal(ServerCredits(), Client.HSPlayer.Credits);
		}

		/// <summary>
		/// A spin that starts free spins keeps Home off until it is submitted with the round's
		/// wins: Chimney Stacks through its free-spin cheat (its trigger waits for a tap), Thunderhorn
		/// through bonus symbols landed on its first three reels.
		/// </summary>
		[Theory]
		[InlineData(ChimneyStacks)]
		[InlineData(Thunderhorn)]
		public void FreeSpinsRound_KeepsHomeOffUntilTheSpinIsSubmitted(int id)
		{
			OpenGame(id);
			HydraReelSlotGame game = (HydraReelSlotGame)Client.Slots.Interface.Slot;
			if (id == ChimneyStacks)
				Games.SlotGameTestBase.PressFreeSpinCheat(game.pCheatWindow);
			else
				LandBonusSymbols(game.GetReelSet(ThunderhornHDEnum.REEL_SET_MAIN), ThunderhornHDEnum.SYMBOL_BONUS);
			Button home = Live("SlotDashboard/HomeButton").GetComponent<Button>();
			Assert.True(home.interactable);
			int freeSpins = 0;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, e => freeSpins += ((SlotEventSpinStarted)e).bFreeSpin ? 1 : 0);
			bool homeOn = false;
			long before = ServerCredits();
			long bet = Client.Slots.Interface.TotalBet;
			long won = -1;
			Client.Slots.Interface.OnDoSubmitSpin.AddListener((slot, done) => won = slot.AccumulatedPayout);

			SpinToSubmission<HydraReelSlotGame>(g => g.m_eGameState == GameStates.DOING_BONUS ? ScreenPoint(new PhantomPoint(0.5f, 0.5f)) : (Vector3?)null,
				g => homeOn |= home.interactable && m_Submitted == 0);

			Assert.True(freeSpins > 0);
			Assert.False(homeOn);
			Assert.Equal(before - bet + won, ServerCredits());
			Assert.Equal(ServerCredits(), Client.HSPlayer.Credits);
		}

		/// <summary>The next spin of the set lands the symbol on reels 1 to 3 and not on 4 and 5.</summary>
		static void LandBonusSymbols(HydraReelSet set, int symbol)
		{
			int[][] stops = new int[set.GetNumberOfReels()][];
			for (int reel = 0; reel < stops.Length; reel++)
			{
				HydraSlotReel r = set.GetReel(reel);
				stops[reel] = new[] { Enumerable.Range(0, r.GetNumberOfStops()).First(p =>
					Enumerable.Range(0, r.GetNumberOfVisibleRows()).Any(k => r.GetSymbolIDAtReelStop(p + k) == symbol) == reel < 3) };
			}
			set.CheatAllReels(stops);
			set.SetReelsToCheat();
		}
	}
}
