using System;
using System.IO;
using System.Runtime.CompilerServices;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using UnityEngine;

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

		static string SourceFile([CallerFilePath] string path = null) { return path; }
	}
}
