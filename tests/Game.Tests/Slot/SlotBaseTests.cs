/*
 * These tests exercise slot foundation pieces one at a time: the weight table draw, the math
 * loader, the vetoable event dispatcher, an asset map loading from a cached bundle, and a timed
 * sprite fade. The dispatcher and the bundle path are static, and PlayerLoop keeps shared time.
 * The constructor and Dispose reset them and give each test its own temporary persistent data
 * folder, so no state leaks between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using UnityEngine;
using Xunit;

namespace Game.Tests.Slot
{
	public class SlotBaseTests : IDisposable
	{
		/// <summary>
		/// Main holds two reel strips. Crowns holds three [id, weight] pairs whose weights add up
		/// to 50 + 25 + 5 = 80.
		/// </summary>
		const string MathJson = "{ \"reels\": { \"Main\": [[0, 3, 5, 1], [2, 4, 0]] }, \"weights\": { \"Crowns\": [[100, 50], [200, 25], [-1, 5]] } }";

		readonly string m_Dir;

		public SlotBaseTests()
		{
			PlayerLoop.Reset();
			m_Dir = Path.Combine(Path.GetTempPath(), "slotbase-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_Dir);
			Application.persistentDataPath = m_Dir;
			PhantomAssetBundle.PersistentDataRelativePath = null;
			SlotEventDispatcher.DeInit();
		}

		public void Dispose()
		{
			SlotEventDispatcher.DeInit();
			PhantomAssetBundle.PersistentDataRelativePath = null;
			// Deletion failures are ignored so cleanup never fails a test.
			try { Directory.Delete(m_Dir, true); } catch (IOException) { }
		}

		[Fact]
		public void WeightTableDrawsEachIdByItsShareOfTheWeight()
		{
			PhantomWeightTable table = new PhantomWeightTable();
			// The weights 1, 3, 0 and 6 total 10, so the expected shares are 0.1, 0.3, 0 and 0.6.
			// The fixed seed makes the 20000 draws repeatable.
			table.Add(7, 1);
			table.Add(8, 3);
			table.Add(9, 0);
			table.Add(10, 6);
			UnityEngine.Random.seed = 12345;
			Dictionary<int, int> counts = new Dictionary<int, int> { { 7, 0 }, { 8, 0 }, { 9, 0 }, { 10, 0 } };
			const int draws = 20000;
			for (int i = 0; i < draws; i++)
				counts[table.GetRandomID()]++;

			Assert.InRange(counts[7] / (double)draws, 0.08, 0.12);
			Assert.InRange(counts[8] / (double)draws, 0.27, 0.33);
			Assert.InRange(counts[10] / (double)draws, 0.57, 0.63);
			Assert.Equal(0, counts[9]);
			// An empty table has nothing to draw and gives −1.
			Assert.Equal(-1, new PhantomWeightTable().GetRandomID());
		}

		[Fact]
		public void MathLoaderReadsStripsAndWeightTablesFromItsText()
		{
			MathLoader loader = new MathLoader(new TextAsset(MathJson).text, false, false);

			int[][] strips = loader.GetReelProbs("Main");
			Assert.Equal(new[] { 0, 3, 5, 1 }, strips[0]);
			Assert.Equal(new[] { 2, 4, 0 }, strips[1]);
			PhantomWeightTable crowns = loader.GetWeightTable("Crowns");
			Assert.Equal(3, crowns.GetNumberOfItems());
			Assert.Equal(80, crowns.GetTotalWeight());
		}

		class Listener
		{
			public int handled;
			public void Handle(SlotEvent e) { handled++; }
		}

		[Fact]
		public void VetoableBroadcastRunsHandlersOnlyWhenAllowedAndNotDenied()
		{
			Listener listener = new Listener();
			SlotEvent spin = new SlotEvent(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL);

			// Vetoers but no handler: nobody to run.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL, null, e => VetoVote.ALLOW);
			Assert.Equal(VetoResult.NO_LISTENERS, SlotEventDispatcher.VetoableBroadcast(spin));

			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL, listener.Handle);
			Assert.Equal(VetoResult.ALLOWED, SlotEventDispatcher.VetoableBroadcast(spin));
			Assert.Equal(1, listener.handled);

			// A later DENY wins over an earlier ALLOW.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL, null, e => VetoVote.DENY);
			Assert.Equal(VetoResult.DENIED, SlotEventDispatcher.VetoableBroadcast(spin));
			Assert.Equal(1, listener.handled);

			// With no vetoer at all nothing allows the event, so it is denied; a plain broadcast ignores vetoes.
			Listener other = new Listener();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, other.Handle);
			// SPIN_ENDED has a handler but no vetoer, so the vetoable broadcast denies it.
			Assert.Equal(VetoResult.DENIED, SlotEventDispatcher.VetoableBroadcast(new SlotEvent(SlotEventTypes.SPIN_ENDED)));
			Assert.Equal(0, other.handled);
			Assert.Equal(VetoResult.ALLOWED, SlotEventDispatcher.Broadcast(spin));
			Assert.Equal(2, listener.handled);
		}

		class MathAssetMap : AssetMap
		{
			/// <summary>
			/// Captured inside InitializeAssets to show that the state is still Loading while
			/// assets are set up.
			/// </summary>
			public LoadingState stateWhileInitializing;
			public MathLoader maths;

			public MathAssetMap(Atlas atlas) : base((ILoader)atlas) { }

			protected override void InitAssetConfigs()
			{
				AssetConfig config = new AssetConfig("TestSlot.unity3d");
				config.AddFileToLoad(new AssetData("TestSlot96", AssetType.Text));
				assetConfigs.Add(config);
			}

			protected override void InitializeAssets()
			{
				stateWhileInitializing = loadingState;
				maths = GetMathLoader("TestSlot96", false, false);
			}
		}

		[Fact]
		public void AssetMapLoadsItsMathFromTheCachedBundle()
		{
			string cache = Path.Combine(m_Dir, "AssetBundles", "slots") + "/";
			Directory.CreateDirectory(cache);
			// The cached bundle is written as a zip archive with the math text as a .txt entry
			// named after the asset.
			using (ZipArchive zip = ZipFile.Open(cache + "TestSlot.unity3d", ZipArchiveMode.Create))
			using (StreamWriter writer = new StreamWriter(zip.CreateEntry("TestSlot96.txt").Open()))
				writer.Write(MathJson);
			PhantomAssetBundle.PersistentDataRelativePath = cache;

			MathAssetMap map = new MathAssetMap(new Atlas());
			int done = 0;
			map.doneLoadingAssetMapCallBack = () => done++;
			Assert.Equal(LoadingState.None, map.loadingState);

			// The assertions follow without any ticking, so loading from the cache completes
			// within Load.
			map.Load();

			Assert.Equal(LoadingState.Loading, map.stateWhileInitializing);
			Assert.Equal(LoadingState.Loaded, map.loadingState);
			Assert.Equal(1, done);
			Assert.Equal(new[] { 2, 4, 0 }, map.maths.GetReelProbs("Main")[1]);

			map.Unload();
			Assert.Equal(LoadingState.Unloaded, map.loadingState);
			map.Load();
			Assert.Equal(LoadingState.Loaded, map.loadingState);
			// Reloading after Unload calls the completion callback again, giving a count of 2.
			Assert.Equal(2, done);
		}

		[Fact]
		public void QueuedSpriteFadeFinishesAfterItsDelayAndDuration()
		{
			PhantomSprite sprite = new PhantomSprite();
			sprite.SetFadeLevel(0f);
			float start = PhantomUtil.PhantomGetTimeMS();
			// The fade starts 200 ms from now and goes from 0 to 1 over 500 ms, so it ends 700 ms
			// in.
			sprite.QueueFade(start + 200f, 0f, 1f, 500f);

			int frames = 0;
			float halfway = -1f;
			while (!sprite.ActionsComplete() && frames < 30)
			{
				PlayerLoop.Tick(0.05f);
				sprite.Update();
				frames++;
				// Nine ticks of 50 ms give 450 ms, which is 250 ms into the 500 ms fade, so the
				// level is about 0.5.
				if (frames == 9)
					halfway = sprite.GetFadeLevel();
			}

			Assert.True(sprite.ActionsComplete());
			// The 750 ms bound allows one 50 ms tick past the 700 ms end.
			Assert.InRange(PhantomUtil.PhantomGetTimeMS() - start, 700f, 750f);
			Assert.InRange(halfway, 0.4f, 0.6f);
			Assert.Equal(1f, sprite.GetFadeLevel());
		}
	}
}
