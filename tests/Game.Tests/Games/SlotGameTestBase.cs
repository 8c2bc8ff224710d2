using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using Xunit;

namespace Game.Tests.Games
{
	/// <summary>
	/// Shared setup of the game tests: a fresh player loop and data folder, Resources read from
	/// src/Resources, no slot bundle cache and a clean slot event dispatcher; put back afterwards.
	/// </summary>
	public abstract class SlotGameTestBase : IDisposable
	{
		public class CoroutineHost : MonoBehaviour { }

		protected readonly string m_Dir;
		readonly string m_OldRoot = Resources.RootPath;
		protected readonly SGSlotGameInterface m_Slot = new SGSlotGameInterface();
		protected readonly List<long> m_Submitted = new List<long>();

		protected SlotGameTestBase(string folderPrefix)
		{
			PlayerLoop.Reset();
			m_Dir = Path.Combine(Path.GetTempPath(), folderPrefix + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_Dir);
			Application.persistentDataPath = m_Dir;
			PhantomAssetBundle.PersistentDataRelativePath = null;
			Resources.RootPath = Path.Combine(Path.GetDirectoryName(SourceFile()), "..", "..", "..", "src", "Resources");
			SlotEventDispatcher.DeInit();
		}

		public virtual void Dispose()
		{
			SlotEventDispatcher.DeInit();
			Resources.RootPath = m_OldRoot;
			try { Directory.Delete(m_Dir, true); } catch (IOException) { }
		}

		/// <summary>
		/// Loads the game of the prefab description Slots/prefab as the client does (SGSlotGameInterface.DoLoad),
		/// with the bankroll and bets of 1, 5 and betPerLine a line (betPerLine chosen); each spin's
		/// submission is recorded in m_Submitted and accepted.
		/// </summary>
		protected T LoadGame<T>(string prefab, long bankroll, long betPerLine) where T : SlotGame
		{
			SGSlotGameInfo info = ScriptableObject.CreateInstance<SGSlotGameInfo>();
			info.Name = prefab;
			info.SlotPrefabResourcesPath = "Slots/" + prefab;
			bool loaded = false;
			Exception error = null;
			m_Slot.OnLoaded.AddListener(s => loaded = true);
			m_Slot.OnLoadException.AddListener((s, e) => error = e);
			m_Slot.OnDoSubmitSpin.AddListener((s, done) => { m_Submitted.Add(m_Slot.AccumulatedPayout); done(true); });
			new GameObject("Host").AddComponent<CoroutineHost>().StartCoroutine(m_Slot.DoLoad(info, bankroll, betPerLine, new long[] { 1, 5, betPerLine }));
			for (int i = 0; i < 100 && !loaded && error == null; i++)
				PlayerLoop.Tick(0.02f);
			Assert.Null(error);
			Assert.True(loaded);
			return Assert.IsAssignableFrom<T>(m_Slot.Slot);
		}

		/// <summary>A tap on the game's free-spin cheat, made while cheats are on (they act only then).</summary>
		public static void PressFreeSpinCheat(HydraCheatWindow window)
		{
			bool cheating = PhantomGame.CONFIG_IsCheatingEnabled;
			PhantomGame.CONFIG_IsCheatingEnabled = true;
			window.PressFreeSpinCheat();
			PhantomGame.CONFIG_IsCheatingEnabled = cheating;
		}

		static string SourceFile([CallerFilePath] string path = null) { return path; }
	}
}
