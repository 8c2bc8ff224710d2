using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The loader behind the slot asset maps. Each AssetConfig names an asset bundle: when the
	/// client's asset-bundle service has put that file in the slot bundle cache
	/// (PhantomAssetBundle.PersistentDataRelativePath, or Application.persistentDataPath when that
	/// is unset) it is read from there; otherwise the files come from Resources, under a folder
	/// named after the bundle without its extension ("ChimneyStacksHD.unity3d" reads
	/// Resources/ChimneyStacksHD/...). Textures, sounds and text files are loaded first; then the
	/// wrapped files: AE compositions (their XML text, with the layers' textures from the loaded
	/// atlases) and particle systems (their JSON text). A load finishes in Load itself when its
	/// bundles are ready, or in a later Update.
	/// </summary>
	public class Atlas : ILoader
	{
		private class LoadJob
		{
			public ILoadable loadable;
			public Action callback;
			public PhantomAssetBundle[] bundles;
			public bool bUnloadWhenDone;
		}

		private readonly List<LoadJob> m_Pending = new List<LoadJob>();
		private readonly Dictionary<ILoadable, List<Object>> m_LoadedObjects = new Dictionary<ILoadable, List<Object>>();
		private readonly List<ILoadable> m_UnloadQueue = new List<ILoadable>();

		public MemoryManager memoryManager { get; private set; }

		public Atlas()
		{
			memoryManager = new MemoryManager();
		}

		public void Load(ILoadable loadable, Action doneLoadingAssetsCallBack)
		{
			LoadJob job = new LoadJob();
			job.loadable = loadable;
			job.callback = doneLoadingAssetsCallBack;
			job.bundles = new PhantomAssetBundle[loadable.assetConfigs.Count];
			for (int i = 0; i < job.bundles.Length; ++i)
				job.bundles[i] = OpenBundle(loadable.assetConfigs[i].bundleName);
			m_Pending.Add(job);
			Update();
		}

		/// <summary>
		/// Safe to call from any thread (the asset maps call it from their finalizers); the unload
		/// happens in the next Update.
		/// </summary>
		public void QueueUnload(ILoadable loadable)
		{
			lock (m_UnloadQueue)
				m_UnloadQueue.Add(loadable);
		}

		public void Update()
		{
			ILoadable[] unloads;
			lock (m_UnloadQueue)
			{
				unloads = m_UnloadQueue.ToArray();
				m_UnloadQueue.Clear();
			}
			foreach (ILoadable loadable in unloads)
				Unload(loadable);

			for (int i = 0; i < m_Pending.Count; )
			{
				LoadJob job = m_Pending[i];
				if (Array.TrueForAll(job.bundles, b => b.ReadyForLoad()))
				{
					m_Pending.RemoveAt(i);
					Complete(job);
				}
				else
					++i;
			}
		}

		/// <summary>
		/// A load still in progress finishes (and calls back) first; its assets are then released.
		/// </summary>
		public void Unload(ILoadable loadable)
		{
			LoadJob pending = m_Pending.Find(j => j.loadable == loadable);
			if (pending != null)
			{
				pending.bUnloadWhenDone = true;
				return;
			}

			List<Object> objects;
			if (!m_LoadedObjects.TryGetValue(loadable, out objects))
				return;
			m_LoadedObjects.Remove(loadable);
			foreach (Object obj in objects)
			{
				if (memoryManager.DecrementReferenceCount(obj))
					Resources.UnloadAsset(obj);
			}
		}

		private static PhantomAssetBundle OpenBundle(string bundleName)
		{
			PhantomAssetBundle bundle = new PhantomAssetBundle();
			string directory = string.IsNullOrEmpty(PhantomAssetBundle.PersistentDataRelativePath)
				? Application.persistentDataPath + "/" : PhantomAssetBundle.PersistentDataRelativePath;
			if (File.Exists(directory + bundleName))
				bundle.Init(bundleName);
			else
			{
				int dot = bundleName.IndexOf('.');
				bundle.Init(bundleName, (dot > 0 ? bundleName.Substring(0, dot) : bundleName) + "/");
			}
			return bundle;
		}

		private void Complete(LoadJob job)
		{
			List<Object> objects;
			if (!m_LoadedObjects.TryGetValue(job.loadable, out objects))
			{
				objects = new List<Object>();
				m_LoadedObjects.Add(job.loadable, objects);
			}

			PhantomArrayList<AssetConfig> configs = job.loadable.assetConfigs;
			ResourceHolder holder = job.loadable.resourceHolder;
			for (int i = 0; i < job.bundles.Length; ++i)
			{
				if (configs[i].isCanceled)
					continue;
				foreach (AssetData file in configs[i].filesToLoad)
				{
					if (file.assetType != AssetType.Wrapped)
						LoadFile(job.bundles[i], file, holder, objects);
				}
				foreach (AssetData file in configs[i].filesToLoad)
				{
					if (file.assetType == AssetType.Wrapped)
						LoadWrapped(job.bundles[i], (WrappedAssetData)file, holder);
				}
			}
			foreach (PhantomAssetBundle bundle in job.bundles)
				bundle.Unload();

			if (job.callback != null)
				job.callback();
			if (job.bUnloadWhenDone)
				Unload(job.loadable);
		}

		private T LoadObject<T>(PhantomAssetBundle bundle, string filePath, List<Object> objects) where T : Object
		{
			T obj = bundle.Load(filePath, typeof(T)) as T;
			if (obj != null)
			{
				memoryManager.IncrementReferenceCount(obj);
				objects.Add(obj);
			}
			return obj;
		}

		/// <summary>
		/// A file the bundle lacks is left out of the holder (the bundle has logged it), so asking
		/// the map for it fails there; but art and sounds are not shipped, so a missing texture
		/// or sound is a blank one.
		/// </summary>
		private void LoadFile(PhantomAssetBundle bundle, AssetData file, ResourceHolder holder, List<Object> objects)
		{
			switch (file.assetType)
			{
				case AssetType.Texture:
					Texture2D texture = LoadObject<Texture2D>(bundle, file.filePath, objects) ?? new Texture2D(2, 2);
					holder.textureHolder[file.uniqueIdentifier] = texture;
					JsonAssetData jsonFile = file as JsonAssetData;
					if (jsonFile != null)
					{
						TextAsset description = LoadObject<TextAsset>(bundle, jsonFile.jsonTextFile.filePath, objects);
						if (description != null)
						{
							holder.textAssetHolder[jsonFile.jsonTextFile.uniqueIdentifier] = description;
							holder.jsonData.AddAtlas(texture, description.text);
						}
					}
					break;
				case AssetType.Audio:
					holder.audioClipHolder[file.uniqueIdentifier] = LoadObject<AudioClip>(bundle, file.filePath, objects) ?? new AudioClip();
					break;
				case AssetType.Text:
					TextAsset text = LoadObject<TextAsset>(bundle, file.filePath, objects);
					if (text != null)
						holder.textAssetHolder[file.uniqueIdentifier] = text;
					break;
			}
		}

		private static void LoadWrapped(PhantomAssetBundle bundle, WrappedAssetData file, ResourceHolder holder)
		{
			object wrapped = Activator.CreateInstance(file.wrappedType);
			AnimatingAEComposition aeComp = wrapped as AnimatingAEComposition;
			NewPhantomParticleSystem particles = wrapped as NewPhantomParticleSystem;
			if (aeComp != null)
			{
				if (holder.jsonData.dataMap.Count > 0)
					aeComp.LoadFromFile(bundle, file.filePath, string.Empty, holder.jsonData, file.viewWidth, file.viewHeight);
				else
					aeComp.LoadFromFile(bundle, file.filePath);
			}
			else if (particles != null)
			{
				// Particle art is not shipped either: without its description the system is empty.
				TextAsset description = bundle.Load(file.filePath, typeof(TextAsset)) as TextAsset;
				if (description != null)
					particles.LoadFromText(description.text);
			}
			holder.wrappedAssetHolder[file.uniqueIdentifier] = wrapped;
		}
	}
}
