using System;
using System.Collections.Generic;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using UnityEngine;
using Xunit;

namespace Game.Tests.Games
{
	/// <summary>
	/// Loads a LockItLink or Velranex game as the client does (SGSlotGameInterface.DoLoad on its
	/// prefab description under src/Resources/Slots), records what the slot interface reports,
	/// and runs spins to their submission.
	/// </summary>
	public sealed class LockItLinkVelranexHost : SlotGameTestBase
	{
		public const long BetPerLine = 10;

		public readonly List<SlotLinePay> LinePays = new List<SlotLinePay>();
		public readonly List<long> Payouts = new List<long>();
		public int BonusesStarted;

		public LockItLinkVelranexHost() : base("ga-")
		{
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = false;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = false;
		}

		public SGSlotGameInterface Slot { get { return m_Slot; } }
		public List<long> Submitted { get { return m_Submitted; } }

		/// <summary>
		/// The game of the prefab Slots/name, loaded with the bankroll and bets of 1, 5 and 10 per
		/// line (10 chosen).
		/// </summary>
		public T Load<T>(string name, long bankroll) where T : SlotGame
		{
			T game = LoadGame<T>(name, bankroll, BetPerLine);
			Slot.OnLinePayout.AddListener((s, pay) => LinePays.Add(pay));
			Slot.OnPayout.AddListener((s, pay) => Payouts.Add(pay.Credits));
			Slot.OnBonusStarted.AddListener(s => BonusesStarted++);
			return game;
		}

		/// <summary>
		/// Spins and ticks until the spin (with its bonuses) is submitted, at most frames frames;
		/// between ticks, step runs (a tap, say).
		/// </summary>
		public void SpinToEnd(int frames = 5000, Action step = null)
		{
			int before = Submitted.Count;
			Slot.Spin();
			for (int i = 0; i < frames && Submitted.Count == before; i++)
			{
				PlayerLoop.Tick(0.02f);
				if (step != null)
					step();
			}
			Assert.Equal(before + 1, Submitted.Count);
		}
	}
}
