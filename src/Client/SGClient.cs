using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public class SGClient : SGClient<SGClient>
	{
	}

	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGClient<C> : SGMonoBehaviourSingleton<C>, ISGClient where C : SGClient<C>
	{
		[JsonProperty("Device", Order=0)]
		private ISGDeviceService m_device;

		[JsonProperty("Logger", Order=1)]
		private ISGLoggingService m_logger;

		[JsonProperty("Server", Order=4)]
		private ISGServerService m_server;

		[JsonProperty("Assets", Order=5)]
		private ISGAssetService m_assets;

		private ISGPlayer m_player;

		[HideInInspector]
		[JsonProperty("product_name")]
		private string m_productName;

		[HideInInspector]
		[JsonProperty("bundle_identifier")]
		private string m_bundleIdentifier;

		[HideInInspector]
		[JsonProperty("version")]
		private string m_version;

		[HideInInspector]
		[JsonProperty("build_number")]
		private int m_buildNumber;

		[HideInInspector]
		[JsonProperty("env", Order=int.MaxValue-3)]
		private SGEnvironment m_environment;

		[HideInInspector]
		[JsonProperty("platform")]
		private SGClientPlatform m_platform;

		[HideInInspector]
		[JsonProperty("repository")]
		private string m_repository;

		[HideInInspector]
		[JsonProperty("fork")]
		private string m_fork;

		[HideInInspector]
		[JsonProperty("branch")]
		private string m_branch;

		private int m_suspendDeviceSleepTimer;
		
		protected SGClient()
		{
		}
		
		public static C Initialize(TextAsset configuration)
		{
			Release();
			var client = Instance;

			SGSingleton<SGGlobals>.Instance.Client = client;
			client.Setup(configuration);
			client.InitializeConfiguredServices();

			return client;
		}
		
		protected virtual void Setup(TextAsset configuration)
		{
			LoadConfiguration(configuration);
			OnSetupComplete();
		}

		protected virtual void OnSetupComplete()
		{
			if(Logger == null)
				Logger = Register<SGUnityLoggingService>();
		}

		private void LoadConfiguration(TextAsset configuration)
		{
			JsonConvert.PopulateObject(configuration.text, this, SGClientUtils.Instance.CreateConfigruationJsonSettings());
		}
		
		#region Services

		public ISGDeviceService Device
		{
			get
			{
				return m_device;
			}

			protected set
			{
				m_device = value;
			}
		}

		public ISGLoggingService Logger
		{
			get {
				return m_logger;
			}

			private set
			{
				m_logger = value;
			}
		}

		[JsonProperty("Serializer", Order=2)]
		public ISGSerializationService m_serializer { get; private set; }
		public ISGSerializationService Serializer
		{
			get
			{
				return m_serializer;
			}
			
			private set
			{
				m_serializer = value;
			}
		}

		[JsonProperty("Compression", Order=3)]
		public ISGCompressionService Compression { get; private set; }

		public ISGServerService Server
		{
			get
			{
				return m_server;
			}

			private set
			{
				m_server = value;
			}
		}

		public ISGAssetService Assets
		{
			get
			{
				return m_assets;
			}

			protected set
			{
				m_assets = value;
			}
		}

		[JsonProperty("AssetBundles", Order=6)]
		public ISGAssetBundleService AssetBundles { get; private set; }

		[JsonProperty("Slots", Order=7)]
		public ISGSlotGameService Slots { get; private set; }

		#endregion

		#region Config

		public virtual ISGPlayer Player 
		{ 
			get
			{
				return m_player;
			}
			set
			{
				m_player = value;
			}
		}
		
		public string ProductName 
		{
			get 
			{
				return m_productName;
			}
			set
			{
				m_productName = value;
			}
		}
		
		public string BundleIdentifier
		{
			get
			{
				return m_bundleIdentifier;
			}
			set
			{
				m_bundleIdentifier = value;
			}
		}

		public string Version
		{
			get
			{
				return m_version;
			}
			set
			{
				m_version = value;
			}
		}

		public int VersionCode
		{
			get
			{
				return int.Parse(Version.Replace(".", string.Empty));
			}
		}
		
		public int BuildNumber
		{
			get
			{
				return m_buildNumber;
			}
			set
			{
				m_buildNumber = value;
			}
		}

		public SGClientBuildTarget BuildTarget
		{
			get
			{
				#if UNITY_EDITOR
				return SGClientBuildTarget.editor;
				#elif UNITY_ANDROID
				return SGClientBuildTarget.android;
				#else
				return SGClientBuildTarget.ios;
				#endif
			}
		}
		
		public SGEnvironment Environment
		{
			get
			{
				return m_environment;
			}
			set
			{
				m_environment = value;
			}
		}
		
		public SGClientPlatform Platform
		{
			get
			{
				return m_platform;
			}
			set
			{
				m_platform = value;
			}
		}

		public string Repository
		{
			get
			{
				return m_repository;
			}
			set
			{
				m_repository = value;
			}
		}
		
		public string Fork
		{
			get
			{
				return m_fork;
			}
			set
			{
				m_fork = value;
			}
		}
		
		public string Branch
		{
			get
			{
				return m_branch;
			}
			set
			{
				m_branch = value;
			}
		}

		public string BranchBuildID
		{
			get
			{
				return SGClientUtils.Instance.ComputeBranchBuildID(Platform, VersionCode, Fork, Branch);
			}
		}

		public bool SuspendDeviceSleepTimer
		{
			set
			{
			}
		}

		private IEnumerator DelayedEnableOfSleepTimer()
		{
			yield return new WaitForSeconds(ScreenSleepReturnDelay);
			if (m_suspendDeviceSleepTimer == 0 && Screen.sleepTimeout != SleepTimeout.SystemSetting)
			{
				Logger.Log("Enabling Screen Sleeping!");
				Screen.sleepTimeout = SleepTimeout.SystemSetting;
			}
		}

		private float ScreenSleepReturnDelay = 15.0f;

		#endregion

		#region Disposable

		private bool disposed;
		
		protected bool Disposed
		{
			get
			{
				return disposed;
			}
			
			private set
			{
				disposed = value;
			}
		}
		
		public override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		protected virtual void Dispose(bool disposing)
		{
			if (Disposed)
			{
				return;
			}
			
			if (disposing)
			{
				RemoveAll();
				ReleaseServiceProvider();
				Device = null;
				Logger = null;
			}
			
			Disposed = true;
		}
		
		#endregion
		
		#region Broadcast
		
		protected class SGClientEventBroadcaster : SGBroadcaster<SGClientEventBroadcaster>
		{
		}
		
		protected ISGBroadcaster Broadcaster
		{
			get 
			{ 
				return SGSingleton<SGClientEventBroadcaster>.Instance;
			}
		}
		
		public void Add<T>(UnityAction<T> receiver, uint priority = UInt32.MaxValue)
		{
			Broadcaster.Add(receiver, priority); 
		}
		
		public bool Broadcast(object args)
		{
			return Broadcaster.Broadcast(args);
		}
		
		public void Cancel(object args)
		{
			Broadcaster.Cancel(args);
		}
		
		public void Remove<T>(UnityAction<T> receiver)
		{
			Broadcaster.Remove(receiver);
		}
		
		public void RemoveAll<T>()
		{
			Broadcaster.RemoveAll<T>();
		}
		
		public void RemoveAll()
		{
			Broadcaster.RemoveAll();
		}
		
		#endregion
		
		#region Serialization
		
		[HideInInspector]
		[JsonProperty("$type", Order=int.MinValue)]
		private string SerializeType
		{
			get
			{
				return GetType().FullName;
			}
			
			set
			{
				// We don't care about this value.  It's automatically set by
				// the deserializer, so we don't need to actually do anything
				// with it.
			}
		}
		
		#endregion
		
		#region Service Provider
		
		private Dictionary<Type, ISGProvidableService> m_serviceLookup = null;

		[HideInInspector]
		[JsonProperty("services", Order=int.MinValue+1)]
		private List<ISGProvidableService> m_registeredService = null;
		
		private GameObject m_servicesGameObject = null;

		private Dictionary<Type, ISGProvidableService> ServiceLookup
		{
			get 
			{
				if (m_serviceLookup == null)
				{
					m_serviceLookup = new Dictionary<Type, ISGProvidableService>();
					
					foreach (var service in RegisteredServices) 
					{
						
						if (!m_serviceLookup.ContainsKey(service.GetType()))
						{
							m_serviceLookup.Add(service.GetType(), service);
						}
						else if (m_serviceLookup[service.GetType()] != service)
						{
							throw new SGException("Two services of the same type cannot be registerered.  Please only register one service of type '" + service.GetType() + "'.");
						}
					}
				}
				
				return m_serviceLookup; 
			}

			set 
			{
				m_serviceLookup = value;
			}
		}
		
		private List<ISGProvidableService> RegisteredServices
		{
			get
			{
				if(m_registeredService == null)
					m_registeredService = new List<ISGProvidableService>();
				
				return m_registeredService;
			}
			
			set
			{
				m_registeredService = value;
			}
		}
		
		private GameObject ServicesGameObject
		{
			get
			{
				return m_servicesGameObject;
			}
			
			set
			{
				m_servicesGameObject = value;
			}
		}
		
		private void ReleaseServiceProvider()
		{
			foreach (var service in RegisteredServices)
			{
				service.Dispose();
			}
			
			ServiceLookup = null;
			RegisteredServices = null;
			
			var client = GameObject.Find("Services");
			if(client != null)
			{
				GameObject.Destroy(client);
				ServicesGameObject = null;
			}
		}

		private ISGService CreateService(Type t, bool initialize=true)
		{
			ISGProvidableService service;
			if (typeof(MonoBehaviour).IsAssignableFrom(t))
			{
				if (ServicesGameObject == null)
				{
					ServicesGameObject = new GameObject("Services");
					ServicesGameObject.isStatic = true;
					ServicesGameObject.hideFlags = Debug.isDebugBuild ? HideFlags.DontSave : HideFlags.HideAndDontSave;
					GameObject.DontDestroyOnLoad(ServicesGameObject);
				}

				service = ServicesGameObject.GetComponent(t) as ISGProvidableService;

				if (service == null)
				{
					SGSingleton<SGGlobals>.Instance.AllowAddMonoBehaviourService = true;
					service = ServicesGameObject.AddComponent(t) as ISGProvidableService;
				}
			}
			else
			{
				service = (ISGProvidableService) Activator.CreateInstance(t, true);
			}
			
			service.Id = Guid.NewGuid();
			
			if(initialize)
				service.Initialize(this);
			
			service.ReferenceCount = 1;
			ServiceLookup.Add(t, service);
			RegisteredServices.Add(service);
			
			return service;
		}

		protected virtual void InitializeConfiguredServices()
		{
			foreach (var service in RegisteredServices) 
			{
				service.Initialize(this);
			}

			foreach (var service in RegisteredServices) 
			{
				service.StartService();
			}
		}

		public IEnumerable<ISGService> Services
		{
			get
			{
				foreach(var service in RegisteredServices)
				{
					yield return service;
				}
			}
		}

		public U Register<U>() where U : class, ISGProvidableService
		{
			if (Provides<U>())
			{
				var registereredService = Get<U>();
				registereredService.ReferenceCount = registereredService.ReferenceCount + 1;
				return registereredService;
			}
			else
			{
				return CreateService(typeof(U)) as U;
			}
		}

		public bool Provides<U>() where U : ISGProvidableService
		{
			return (ServiceLookup.ContainsKey(typeof(U)));
		}
		
		public U Get<U>() where U : ISGProvidableService
		{
			return (U)ServiceLookup[typeof(U)];
		}
		
		public void Unregister<U>() where U : ISGProvidableService
		{
			if (Provides<U>())
			{
				var service = Get<U>() as ISGProvidableService;
				service.ReferenceCount = service.ReferenceCount - 1;
				if (service.ReferenceCount <= 0)
				{
					ServiceLookup.Remove(typeof(U));
					RegisteredServices.Remove(service);
					service.Dispose();
				}
			}
		}

		private string ServiceDebugWindowTabSelection {
			get {return m_serviceDebugWindowTabSelection;}
			set {m_serviceDebugWindowTabSelection = value;}
		}
		private string m_serviceDebugWindowTabSelection;

		private Vector2 ServiceDebugWindowTabScroll {
			get {return m_serviceDebugWindowTabScroll;}
			set {m_serviceDebugWindowTabScroll = value;}
		}
		private Vector2 m_serviceDebugWindowTabScroll;

		public void OnServiceDebugGUI()
		{
			if (!Debug.isDebugBuild)
			{
				return;
			}
			
			var windows = new List<ISGServiceDebugWindow>();
			var ids = new List<string>();
			foreach (var service in RegisteredServices)
			{
				if (service is ISGServiceDebugWindow)
				{
					var debugWindow = service as ISGServiceDebugWindow;
					windows.Add(debugWindow);
					ids.Add(debugWindow.DebugWindowID);
				}
			}
			
			if (windows.Count < 1)
			{
				return;
			}
			
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			ServiceDebugWindowTabScroll = GUILayout.BeginScrollView(ServiceDebugWindowTabScroll, GUILayout.MinHeight(48));
			var index = ids.IndexOf(ServiceDebugWindowTabSelection);
			index = index < 0 || index > ids.Count ? 0 : index;
			index = GUILayout.SelectionGrid(index, ids.ToArray(), ids.Count);
			ServiceDebugWindowTabSelection = ids[index];
			var window = windows[index];
			GUILayout.EndScrollView();
			GUILayout.EndHorizontal();
			GUILayout.BeginVertical();
			window.DebugWindowScroll = GUILayout.BeginScrollView(window.DebugWindowScroll);
			window.OnDebugWindow();
			GUILayout.EndScrollView();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		}
		
		#endregion
	}
}
