/*
 * Loads one asset bundle file from a platform-dependent location, either synchronously from disk
 * or asynchronously through WWW when the static compressed flag is set, and serves named assets
 * from it. When no bundle was opened, Load falls back to Resources.Load under a path prefix. The
 * expected order is Init, then polling ReadyForLoad, then Load, and finally Unload or Flush. Every
 * loaded object is counted in a static map shared by all instances, so Flush releases an asset
 * only when no other bundle instance still holds it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

namespace RENNOTIA.Foundation
{
    public class PhantomAssetBundle
    {
        /// <summary>
        /// Prefix placed before every Resources.Load path in Load; Init sets it from resourcePath.
        /// </summary>
        public string resourcePrefix;
        public static string urlPrefix;

        public string Filename
        {
            get;
            private set;
        }

        public int BundleSize
        {
            get;
            private set;
        }

        /// <summary>
        /// When set, Init loads from this prefix plus the file name ahead of any platform path. No
        /// separator is inserted between the two.
        /// </summary>
        public static string PersistentDataRelativePath = null;

        /// <summary>
        /// Holds a pending compressed load; Load moves its bundle into assetBundle and disposes it.
        /// </summary>
        private WWW www;
        private AssetBundle assetBundle;
        /// <summary>
        /// Gets one entry per successful Load, duplicates included, so Flush can release each
        /// reference it took.
        /// </summary>
        private PhantomArrayList<Object> loadedObjects = new PhantomArrayList<Object>();
        /// <summary>
        /// Static and read by Init, so it must be set before Init to choose WWW over
        /// AssetBundle.CreateFromFile.
        /// </summary>
        public static bool compressed = false;
        /// <summary>
        /// Shared by all instances. It counts how many Load calls across all bundles returned each
        /// object.
        /// </summary>
        private static Dictionary<Object, int> objectReferenceCountMap = new Dictionary<Object, int>();

        public PhantomAssetBundle()
        {
        }

        public void Init(string filename)
        {
            Init(filename, 0);
        }

        public void Init(string filename, string resourcePath)
        {
            Init(filename, 0, resourcePath);
        }

        public void Init(string filename, int version)
        {
            Init(filename, version, string.Empty);
        }

        /// <summary>
        /// A non-empty resourcePath skips opening any file: assetBundle stays null and every Load
        /// goes to Resources with that prefix.
        /// </summary>
        public void Init(string filename, int version, string resourcePath)
        {
            resourcePrefix = resourcePath;
            this.assetBundle = null;
            this.www = null;
            if (resourcePath == string.Empty)
            {
                string path = string.Empty;
                // Path choice, in order: PersistentDataRelativePath if set; on Windows, the folder
                // containing the data folder; on macOS, the folder above the data folder;
                // otherwise persistentDataPath.
                if (!String.IsNullOrEmpty(PersistentDataRelativePath))
                {
                    path = PersistentDataRelativePath + filename;
                }
                else if (Application.platform == RuntimePlatform.WindowsPlayer)
                {
                    FileInfo appDirInfo = new FileInfo(Application.dataPath);
                    path = appDirInfo.Directory.FullName + Path.DirectorySeparatorChar + filename;
                }
                else if (Application.platform == RuntimePlatform.OSXPlayer)
                {
                    path = Application.dataPath + Path.DirectorySeparatorChar + ".." + Path.DirectorySeparatorChar;
                    path = Path.GetFullPath(path + filename);
                }
                else
                {
                    path = Application.persistentDataPath + "/" + filename;
                }
                PhantomDebug.Log(PhantomDebug.DebugLevelEnum.MINOR, "Loading Asset Bundle at \"" + path + "\". Compressed: " + compressed);
                // A compressed bundle loads asynchronously, so callers poll ReadyForLoad before
                // the first Load.
                if (compressed)
                {
                    this.www = new WWW("file://" + path);
                }
                else
                {
                    try
                    {
                        if (File.Exists(path))
                        {
                            // The stream is opened only to read the file length into BundleSize.
                            // Filename is set only here, so it stays null for compressed or
                            // resource-only instances.
                            this.assetBundle = AssetBundle.CreateFromFile(path);
                            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            if (fs != null)
                            {
                                Filename = filename;
                                BundleSize = (int)fs.Length;
                            }
                            fs.Close();
                        }
                        else
                        {
                            // A missing file only logs an error; assetBundle stays null, so Load
                            // falls back to Resources.
                            Debug.LogError("Asset Bundle Does Not Exist: " + path);
                        }
                    }
                    catch
                    {
                        Debug.LogError("Error Loading Bundle: " + path);
                        Application.Quit();
                    }
                }
            }
        }

        /// <summary>
        /// True when no WWW load is pending or it has finished, so uncompressed and resource-only
        /// instances are always ready.
        /// </summary>
        public bool ReadyForLoad()
        {
            return (this.www == null || this.www.isDone);
        }

        /// <summary>
        /// Reads assetBundle directly, without the WWW handoff that Load performs, and adds no
        /// reference counts.
        /// </summary>
        public Object[] LoadAll(System.Type type)
        {
            return this.assetBundle.LoadAll(type);
        }

        public Object Load(string name, System.Type type)
        {
            return Load(name, type, string.Empty);
        }

        public Object Load(string name, System.Type type, string resourcePath)
        {
            // The first Load after a compressed load finishes takes the bundle out of the WWW and
            // disposes it; later calls use assetBundle directly.
            if (this.www != null && this.assetBundle == null)
            {
                this.assetBundle = this.www.assetBundle;
                this.www.Dispose();
                this.www = null;
            }
            if (this.assetBundle != null)
            {
                Object loadedObject = this.assetBundle.Load(name, type);
                if (null == loadedObject)
                {
                    PhantomDebug.Log(PhantomDebug.DebugLevelEnum.MAJOR, "Error Loading Bundle Asset: " + this.assetBundle.name + name);
                    SGUtils.Instance.StopEditor();
                }
                else
                {
                    // Every successful load adds a count, even for an object already loaded; Flush
                    // releases once per entry.
                    AddLoadedObjectReference(loadedObject);
                }
                return loadedObject;
            }
            // The resource path is resourcePrefix + resourcePath + name, so prefix "UI/" and name
            // "Button" give "UI/Button".
            Object resource = Resources.Load(resourcePrefix + resourcePath + name, type);
            if (null == resource)
            {
                PhantomDebug.Log(PhantomDebug.DebugLevelEnum.MAJOR, "Error Loading Resource: " + resourcePrefix + resourcePath + name);
                SGUtils.Instance.StopEditor();
            }
            else
            {
                AddLoadedObjectReference(resource);
            }
            return resource;
        }
        /// <summary>
        /// Unload(false) frees the bundle but keeps already loaded objects alive, and leaves the
        /// reference counts and loadedObjects untouched. The bundle unload call is skipped on
        /// WP8Player.
        /// </summary>
        public void Unload()
        {
            if (this.www != null)
            {
                PhantomDebug.Log(PhantomDebug.DebugLevelEnum.TRIVIAL, "Unloading Bundle");
                if (Application.platform != RuntimePlatform.WP8Player && this.www.assetBundle != null)
                {
                    this.www.assetBundle.Unload(false);
                }
                this.www.Dispose();
                this.www = null;
                this.assetBundle = null;
            }
            else if (this.assetBundle != null)
            {
                PhantomDebug.Log(PhantomDebug.DebugLevelEnum.TRIVIAL, "Unloading Bundle");
                if (Application.platform != RuntimePlatform.WP8Player)
                {
                    assetBundle.Unload(false);
                }
            }
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Unload(true) also destroys objects loaded from the bundle. Each recorded reference is
        /// then released and the list emptied.
        /// </summary>
        public void Flush()
        {
            if (this.www != null)
            {
                PhantomDebug.Log(PhantomDebug.DebugLevelEnum.TRIVIAL, "Unloading Bundle");
                if (this.www.assetBundle != null)
                {
                    this.www.assetBundle.Unload(true);
                }
                this.www.Dispose();
                this.www = null;
                this.assetBundle = null;
            }
            else if (this.assetBundle != null)
            {
                PhantomDebug.Log(PhantomDebug.DebugLevelEnum.TRIVIAL, "Unloading Bundle");
                assetBundle.Unload(true);
                assetBundle = null;
            }
            for (int i = 0; i < loadedObjects.Count; i++)
            {
                RemoveLoadedObjectReference(loadedObjects[i]);
            }
            loadedObjects.Clear();
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Like LoadAll, this reads assetBundle directly without the WWW handoff in Load.
        /// </summary>
        public bool Contains(string name)
        {
            return this.assetBundle.Contains(name);
        }

        private void AddLoadedObjectReference(Object obj)
        {
            loadedObjects.PushBack(obj);
            if (!objectReferenceCountMap.ContainsKey(obj))
            {
                objectReferenceCountMap.Add(obj, 1);
            }
            else
            {
                objectReferenceCountMap[obj]++;
            }
        }

        /// <summary>
        /// At the last reference the asset is removed from the map and unloaded. AudioClip and
        /// Texture2D, matched by exact type, get extra cleanup through PhantomSample and the game
        /// renderer. Objects missing from the map are ignored.
        /// </summary>
        private void RemoveLoadedObjectReference(Object obj)
        {
            if (objectReferenceCountMap.ContainsKey(obj))
            {
                if (objectReferenceCountMap[obj] > 1)
                {
                    objectReferenceCountMap[obj]--;
                }
                else
                {
                    if (obj.GetType() == typeof(AudioClip))
                    {
                        PhantomSample.UnloadSound((AudioClip)obj);
                    }
                    objectReferenceCountMap.Remove(obj);
                    Resources.UnloadAsset(obj);
                    if (obj.GetType() == typeof(Texture2D))
                    {
                        DrawUtils.GetGameRenderer().RemoveSharedMaterial((Texture2D)obj);
                    }
                }
            }
        }
    }
}
