using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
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
	public sealed class LockItLinkVelranexHost : IDisposable
	{
		public class CoroutineHost : MonoBehaviour { }

		public const long BetPerLine = 10;

		readonly string m_Dir;
		readonly string m_OldRoot = Resources.RootPath;
		public readonly SGSlotGameInterface Slot = new SGSlotGameInterface();
		public readonly List<SlotLinePay> LinePays = new List<SlotLinePay>();
		public readonly List<long> Payouts = new List<long>();
		public readonly List<long> Submitted = new List<long>();
		public int BonusesStarted;

		public LockItLinkVelranexHost()
		{
			PlayerLoop.Reset();
			m_Dir = Path.Combine(Path.GetTempPath(), "ga-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_Dir);
			Application.persistentDataPath = m_Dir;
			PhantomAssetBundle.PersistentDataRelativePath = null;
			Resources.RootPath = Path.Combine(Path.GetDirectoryName(SourceFile()), "..", "..", "..", "src", "Resources");
			SlotEventDispatcher.DeInit();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = false;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = false;
		}

		public void Dispose()
		{
			SlotEventDispatcher.DeInit();
			Resources.RootPath = m_OldRoot;
			try { Directory.Delete(m_Dir, true); } catch (IOException) { }
		}

		static string SourceFile([CallerFilePath] string path = null) { return path; }

		/// <summary>
		/// The game of the prefab Slots/name, loaded with the bankroll and bets of 1, 5 and 10 per
		/// line (10 chosen).
		/// </summary>
		public T Load<T>(string name, long bankroll) where T : SlotGame
		{
			SGSlotGameInfo info = ScriptableObject.CreateInstance<SGSlotGameInfo>();
			info.Name = name;
			info.SlotPrefabResourcesPath = "Slots/" + name;
			bool loaded = false;
			Exception error = null;
			Slot.OnLoaded.AddListener(s => loaded = true);
			Slot.OnLoadException.AddListener((s, e) => error = e);
			Slot.OnLinePayout.AddListener((s, pay) => LinePays.Add(pay));
			Slot.OnPayout.AddListener((s, pay) => Payouts.Add(pay.Credits));
			Slot.OnBonusStarted.AddListener(s => BonusesStarted++);
			Slot.OnDoSubmitSpin.AddListener((s, done) => { Submitted.Add(Slot.AccumulatedPayout); done(true); });
			new GameObject("Host").AddComponent<CoroutineHost>().StartCoroutine(Slot.DoLoad(info, bankroll, BetPerLine, new long[] { 1, 5, 10 }));
			for (int i = 0; i < 100 && !loaded && error == null; i++)
				PlayerLoop.Tick(0.02f);
			Assert.Null(error);
			Assert.True(loaded);
			return Assert.IsAssignableFrom<T>(Slot.Slot);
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
