/*
 * Makes sure a global client exists before the base items controller runs. Start launches a
 * coroutine that waits one frame, initializes a client by reflection when SGGlobals has none, and
 * only then calls the base Awake and Start. With CleanupScene set, Awake records the distinct
 * fonts of the scene's Text components and OnDestroy unloads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;


namespace RENNOTIA.Client
{
	public class SGStartClientItemController : SGAsyncRequestItemsController
	{
		[SerializeField]
		private TextAsset Configuration;

		[SerializeField]
		private string ClientType;

		[SerializeField]
		private bool CleanupScene = false;

		private Font[] SceneFonts
		{
			get;
			set;
		}


		protected override void Awake()
		{
			if (CleanupScene)
			{
				var fontList = new List<Font>();
				foreach (var textComponent in FindObjectsOfType<Text>())
				{
					if (!fontList.Contains(textComponent.font))
					{
						fontList.Add(textComponent.font);
					}
				}
				SceneFonts = fontList.ToArray();
			}
		}

		protected override void Start()
		{
			StartCoroutine(DoStartClient());
		}

		protected virtual void OnDestroy()
		{
			if (CleanupScene)
			{
				foreach (var font in SceneFonts)
				{
					Resources.UnloadAsset(font);
				}
				Resources.UnloadUnusedAssets();
			}
		}

		protected virtual IEnumerator DoStartClient()
		{
			yield return null;
                
			if (SGGlobals.Instance.Client == null) 
			{
				InitClient();
			}

			base.Awake();
			base.Start();
		}

		//! Actually initializes the client.
		private void InitClient()
		{
			var clientType = SGUtils.Instance.FindType(string.IsNullOrEmpty(ClientType) ? GetUndefinedClient() : ClientType);
			var baseClientType = clientType.BaseType;
			// Initialize is found as a public static method on the base type of the resolved type
			// and is called with the configuration asset as its only argument.
			var clientInitMethod = baseClientType.GetMethod("Initialize", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.IgnoreReturn );
			clientInitMethod.Invoke(null, new object[]{ Configuration });
		}
        
		/// <summary>
		/// Reads the third line of the configuration and returns the text between the first two
		/// double quotes after its first colon; e.g. "client": "GameClient", gives GameClient.
		/// </summary>
		private string GetUndefinedClient()
		{
			var configurationClient = Configuration.text.Split('\n')[2].ToString();
			var tokenIndex = configurationClient.IndexOf(":");
			var clientIndex = configurationClient.IndexOf('"', tokenIndex) + 1;
			var clientEndIndex = configurationClient.IndexOf('"', clientIndex);
			configurationClient = configurationClient.Substring(clientIndex, clientEndIndex - clientIndex);
			return configurationClient;
		}
	}
}
