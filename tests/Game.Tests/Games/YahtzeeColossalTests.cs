using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels;
using RENNOTIA.Foundation.Slot.Hydra.ColossalHD.ForbiddenDragonsHD;
using RENNOTIA.Foundation.Slot.Hydra.Yahtzee;
using RENNOTIA.Foundation.Slot.ColossalWonderland;
using UnityEngine;
using Xunit;

namespace Game.Tests.Games
{
	/// <summary>
	/// The Yahtzee and colossal-reel games loaded as the client loads a slot: SGSlotGameInterface.DoLoad
	/// instantiates the prefab description from src/Resources/Slots, and each game reads its math
	/// data and layout from its bundle folder there. Features run with insta spins (no waiting for
	/// the player's cup throw) and are forced through the games' own cheats.
	/// </summary>
	public class YahtzeeColossalTests : SlotGameTestBase
	{
		const long BetPerLine = 10;
		const long Bankroll = 100000;

		readonly List<int> m_BonusesStarted = new List<int>();

		public YahtzeeColossalTests() : base("games-c-")
		{
		}

		T Load<T>(string prefab) where T : HydraReelSlotGame
		{
			T game = LoadGame<T>(prefab, Bankroll, BetPerLine);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, e => m_BonusesStarted.Add(((SlotEventBonusStarted)e).bonusID));
			return game;
		}

		/// <summary>
		/// Spins (or, with spin false, only waits) until the game reports the spin done.
		/// </summary>
		void RunSpin(bool spin = true)
		{
			int submitted = m_Submitted.Count;
			if (spin)
				m_Slot.Spin();
			for (int i = 0; i < 5000 && m_Submitted.Count == submitted; i++)
				PlayerLoop.Tick(0.02f);
			Assert.Equal(submitted + 1, m_Submitted.Count);
		}

		/// <summary>
		/// Ticks until the game starts the bonus step bonusID (the dice cheats only hold once the
		/// dice bonus is under way).
		/// </summary>
		void TickUntilBonus(int bonusID)
		{
			for (int i = 0; i < 5000 && !m_BonusesStarted.Contains(bonusID); i++)
				PlayerLoop.Tick(0.02f);
			Assert.Contains(bonusID, m_BonusesStarted);
		}

		static void PressCheat(HydraReelSlotGame game, string label, int times = 1)
		{
			for (int i = 0; ; i++)
			{
				if (game.pCheatWindow.GetCustomCheat(i).sText == label)
				{
					for (int t = 0; t < times; t++)
						game.pCheatWindow.Press(i);
					return;
				}
			}
		}

		static long LineWins(HydraReelSlotGame game, int set, bool onlyWithWild = false)
		{
			long total = 0;
			foreach (WinningLineInfo line in game.GetReelSet(set).pCurrentWinningLines)
			{
				if (line.winningLineType == WinningLineTypes.NORMAL_PAYLINE && (!onlyWithWild || line.ContainsAPayingWildSymbol()))
					total += line.creditsWon;
			}
			return total;
		}

		long TotalBet(HydraReelSlotGame game)
		{
			return game.GetTotalBetAmount(true);
		}

		[Fact]
		public void YahtzeeSeededSpinLandsTheMathStopsAndPaysItsLines()
		{
			YahtzeeSlotGame game = Load<YahtzeeSlotGame>("Yahtzee");
			// 25 lines plus the feature bet that funds the dice bonus.
			Assert.Equal((25 + 5) * BetPerLine, m_Slot.TotalBet);

			const int seed = 52;
			UnityEngine.Random.seed = seed;
			int[] stops = new int[YahtzeeSlotGameEnums.REELS_COUNT];
			for (int r = 0; r < stops.Length; r++)
				stops[r] = game.mathModel.GetNextReelStop(YahtzeeSlotGameEnums.REELSET_MAIN, r);
			UnityEngine.Random.seed = seed;

			RunSpin();

			HydraReelSet set = game.GetReelSet(YahtzeeSlotGameEnums.REELSET_MAIN);
			for (int r = 0; r < stops.Length; r++)
				Assert.Equal(stops[r], set.GetReel(r).GetReelPosition());
			// These stops pay three lines and start no feature.
			PhantomArrayList<WinningLineInfo> lines = set.GetDummyPaylines(TotalBet(game), BetPerLine, false);
			Assert.Equal(3, lines.Count);
			long wins = lines.ConvertAll(l => l.creditsWon).Sum();
			Assert.Equal(wins, LineWins(game, YahtzeeSlotGameEnums.REELSET_MAIN));
			Assert.Equal(wins, m_Submitted[0]);
			Assert.Equal(Bankroll - TotalBet(game) + wins, m_Slot.Bankroll);
		}

		/// <summary>
		/// The dice bonus with its pad prizes: prize(matching dice) x bet per line x symbols collected.
		/// </summary>
		static long PadPrize(YahtzeeSlotGame game, int matching, int symbols)
		{
			return ((YahtzeeMathClass)game.mathModel).GetPrizeForRoll(matching) * BetPerLine * symbols;
		}

		/// <summary>
		/// Loads Yahtzee with insta spins and four bonus symbols landed; the cheat lands the fifth,
		/// and the spin runs until the dice bonus shakes its cup.
		/// </summary>
		YahtzeeSlotGame StartDiceBonus()
		{
			YahtzeeSlotGame game = Load<YahtzeeSlotGame>("Yahtzee");
			game.bInstaSpinsEnabled = true;
			game.numBonusSymbolsLanded = 4;
			PressCheat(game, "Land Bonus Symbol");
			m_Slot.Spin();
			TickUntilBonus((int)YahtzeeTask.YahtzeeIndexBonus.CHANCEY_SHAKE);
			return game;
		}

		[Fact]
		public void YahtzeeFifthBonusSymbolStartsTheDiceBonusWhichPaysTheHeldDice()
		{
			YahtzeeSlotGame game = StartDiceBonus();
			PressCheat(game, "Yahtzee 4OAK");

			RunSpin(false);

			// Four alike on the first roll are held over the two rolls left and pay four of a kind.
			Assert.Contains((int)YahtzeeTask.YahtzeeIndexBonus.TRANS_IN, m_BonusesStarted);
			Assert.Equal(3, m_BonusesStarted.FindAll(id => id == (int)YahtzeeTask.YahtzeeIndexBonus.DICE_ROLL).Count);
			long bonus = PadPrize(game, 4, 5);
			long lines = LineWins(game, YahtzeeSlotGameEnums.REELSET_MAIN);
			Assert.Equal(lines + bonus, m_Submitted[0]);
			Assert.Equal(Bankroll - TotalBet(game) + lines + bonus, m_Slot.Bankroll);
			Assert.Equal(0, game.numBonusSymbolsLanded);
			Assert.False(game.doingYahtzeeBonus);
		}

		[Fact]
		public void YahtzeeOnTheFirstRollPlaysTheBackToBackRound()
		{
			YahtzeeSlotGame game = StartDiceBonus();
			PressCheat(game, "Yahtzee 5OAK");

			RunSpin(false);

			Assert.Contains((int)YahtzeeTask.YahtzeeIndexBonus.BACK_TO_BACK, m_BonusesStarted);
			YahtzeeMathClass math = (YahtzeeMathClass)game.mathModel;
			long first = math.GetYahtzeePrize((int)YahtzeeMathClass.YahtzeeKeys.EDK_YAHTZEE4FREE_CODE_B) * BetPerLine * 5;
			long backToBack = math.GetYahtzeePrize((int)YahtzeeMathClass.YahtzeeKeys.EDK_4OAK_2_5_ND_TIME) * BetPerLine * 5;
			// The back-to-back round adds three or four of a kind to the first Yahtzee; a second
			// Yahtzee replaces it with the back-to-back prize.
			long paid = m_Submitted[0] - LineWins(game, YahtzeeSlotGameEnums.REELSET_MAIN);
			Assert.Contains(paid, new[] { first, first + PadPrize(game, 3, 5), first + PadPrize(game, 4, 5), backToBack });
		}

		[Fact]
		public void PlayBonusButtonPlaysTheCollectedSymbolsAndThreeRollsWithoutAPairPayChance()
		{
			YahtzeeSlotGame game = Load<YahtzeeSlotGame>("Yahtzee");
			game.bInstaSpinsEnabled = true;
			PressCheat(game, "Land Bonus Symbol");
			RunSpin();
			Assert.Equal(1, game.numBonusSymbolsLanded);
			Assert.True(game.pButton_PlayBonus.GetEnabled());
			long afterSpin = m_Slot.Bankroll;

			game.pButton_PlayBonus.buttonEventHandler(new ButtonEvent());
			TickUntilBonus((int)YahtzeeTask.YahtzeeIndexBonus.CHANCEY_SHAKE);
			PressCheat(game, "Chance Feature");
			PressCheat(game, "Chance Feature Dice", 4);
			RunSpin(false);

			// No pair in three rolls: the Chance die (face 4 by the cheat) multiplies the base value,
			// feature bet x bet per line x symbols collected.
			Assert.Contains((int)YahtzeeTask.YahtzeeIndexBonus.YAHTZEE_CHANCE_FEATURE, m_BonusesStarted);
			long chance = game.m_iFeatureBet * BetPerLine * 1 * game.ChanceMultiplier[3];
			Assert.Equal(afterSpin + chance, m_Slot.Bankroll);
			Assert.Equal(0, game.numBonusSymbolsLanded);
		}

		[Fact]
		public void FiveRollsStartTheFreeRollWhoseBackToBackYahtzeePays()
		{
			YahtzeeSlotGame game = Load<YahtzeeSlotGame>("Yahtzee");
			game.bInstaSpinsEnabled = true;
			PressCheat(game, "42Y B2B 5OAK");

			RunSpin();

			Assert.Equal(5, game.numRollSymbolsLanded);
			Assert.Contains((int)YahtzeeTask.YahtzeeIndexBonus.FREE_BALL, m_BonusesStarted);
			Assert.Contains((int)YahtzeeTask.YahtzeeIndexBonus.BACK_TO_BACK_TALLY, m_BonusesStarted);
			long yahtzee = ((YahtzeeMathClass)game.mathModel).GetYahtzeePrize((int)YahtzeeMathClass.YahtzeeKeys.EDK_4OAK_2_5_ND_TIME) * BetPerLine;
			long lines = LineWins(game, YahtzeeSlotGameEnums.REELSET_MAIN);
			Assert.Equal(lines + yahtzee, m_Submitted[0]);
			Assert.Equal(Bankroll - TotalBet(game) + lines + yahtzee, m_Slot.Bankroll);
			Assert.False(game.doing42Yahtzee);
		}

		[Fact]
		public void WildMultiplierMultipliesTheLinesItsWildsPay()
		{
			YahtzeeSlotGame game = Load<YahtzeeSlotGame>("Yahtzee");
			game.bInstaSpinsEnabled = true;
			PressCheat(game, "Wild Multiplier");
			PressCheat(game, "WildMultLeftDice", 4);
			PressCheat(game, "WildMultRightDice", 5);
			long withWild = 0, withoutWild = 0;
			foreach (WinningLineInfo line in game.GetReelSet(YahtzeeSlotGameEnums.REELSET_MAIN).GetDummyPaylines(TotalBet(game), BetPerLine, false))
			{
				if (line.ContainsAPayingWildSymbol()) withWild += line.creditsWon; else withoutWild += line.creditsWon;
			}
			Assert.True(withWild > 0);

			RunSpin();

			// Dice 3 and 4, added or multiplied.
			Assert.Contains(game.iWildMultiplierTotal, new[] { 7, 12 });
			long win = withoutWild + withWild * game.iWildMultiplierTotal;
			Assert.Equal(win, m_Submitted[0]);
			Assert.Equal(Bankroll - TotalBet(game) + win, m_Slot.Bankroll);
		}

		[Fact]
		public void BattleshipSeededSpinLandsBothReelSetsOnTheMathStopsAndPaysThem()
		{
			BattleshipColossalReelsSlotGame game = Load<BattleshipColossalReelsSlotGame>("BattleshipColossalReels");
			Assert.Equal(40 * BetPerLine, m_Slot.TotalBet);

			const int seed = 17;
			UnityEngine.Random.seed = seed;
			int[][] stops = new int[2][];
			for (int set = 0; set < 2; set++)
			{
				stops[set] = new int[5];
				for (int r = 0; r < 5; r++)
					stops[set][r] = game.mathModel.GetNextReelStop(set, r);
			}
			UnityEngine.Random.seed = seed;

			RunSpin();

			long wins = 0;
			for (int set = 0; set < 2; set++)
			{
				for (int r = 0; r < 5; r++)
					Assert.Equal(stops[set][r], game.GetReelSet(set).GetReel(r).GetReelPosition());
				wins += LineWins(game, set);
			}
			Assert.Equal(wins, m_Submitted[0]);
			Assert.Equal(Bankroll - TotalBet(game) + wins, m_Slot.Bankroll);
		}

		[Fact]
		public void BattleBoardPrizesPlayTheBattleshipSpinsWhoseWildsSinkTheShips()
		{
			BattleshipColossalReelsSlotGame game = Load<BattleshipColossalReelsSlotGame>("BattleshipColossalReels");
			game.bInstaSpinsEnabled = true;
			List<long> payouts = new List<long>();
			m_Slot.OnPayout.AddListener((s, pay) => payouts.Add(pay.Credits));
			int freeSpins = 0;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, e => { if (((SlotEventSpinStarted)e).bFreeSpin) freeSpins++; });
			// Bonus symbols on reels 1, 3 and 5 of both sets; the designer's wild-transfer board.
			game.pCheatWindow.PressFreeSpinCheat();
			PressCheat(game, "Battle Board Wild Transfer");

			RunSpin();

			// Picks: full reel wilds on reels 2 and 4 (the second gives one more pick), reel 3,
			// then 10 credits per line paid when the board ends.
			Assert.Equal(BattleshipColossalReelsSlotGame.BONUS_BATTLE_BOARD, m_BonusesStarted[0]);
			Assert.Equal(new[] { 2, 6, 2, 3 }, game.pList_RevealedPrizes.ConvertAll(p => p.iPrizeType));
			Assert.Equal(10 * BetPerLine, game.lBattleBoardCredits);
			Assert.Contains(10 * BetPerLine, payouts);
			// Six bonus symbols give 6 spins (more with retriggers); the wilds sink every ship.
			Assert.True(freeSpins >= 6);
			Assert.Equal(game.shipHitTotals, game.shipHit);
			Assert.Equal(4, m_BonusesStarted.FindAll(id => id == BattleshipColossalReelsSlotGame.BONUS_SHIP_SUNK).Count);
			long[] shipPrizes = { 2, 5, 10, 25 };
			Assert.Equal(Array.ConvertAll(shipPrizes, p => p * TotalBet(game)), game.queueBattleshipPrize.ToArray().Select(p => p.iPrizeValue));
			Assert.Equal(Bankroll - TotalBet(game) + m_Submitted[0], m_Slot.Bankroll);
			Assert.False(game.bGoingToFreeSpins);
		}

		[Fact]
		public void ControllerOnlyGamesLoadAndTakeTheirBet()
		{
			ColossalWonderlandSlotGame wonderland = Load<ColossalWonderlandSlotGame>("ColossalWonderland");
			// The controller gives the game its 96% math and sets the family's settings.
			Assert.IsType<ColossalWonderland96Percent>(wonderland.mathModel);
			Assert.True(FiveReelsNamedSpace.OBDERELFiveReelSlotGame.useHelpScreenSubRegion);
			Assert.False(OBDERELColossalReelsSlotGame.CONFIG_bDisplayColossalUI);
			m_Slot.NextHelpPage();
			Assert.True(wonderland.m_pPaychartObject.IsOpen());
			m_Slot.HideHelp();
			Assert.False(wonderland.m_pPaychartObject.IsOpen());

			RunSpin();
			Assert.Equal(0, m_Submitted[0]);
			Assert.Equal(Bankroll - TotalBet(wonderland), m_Slot.Bankroll);
		}
	}

	static class ListSum
	{
		public static long Sum(this List<long> values)
		{
			long total = 0;
			foreach (long v in values)
				total += v;
			return total;
		}
	}
}
