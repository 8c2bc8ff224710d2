/*
 * Loads a slot game's logo by looking the game up by ID, broadcasting an asset request named after
 * its short name plus "_Logo", and handing the loaded object to the caller's callback.
 */
using UnityEngine;
using RENNOTIA;
using RENNOTIA.Client;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
	public class HSSlotLogoLoader : HSMonoBehaviour
	{
		public void LoadSlotLogo(SGMonoBehaviour a_requester, int a_GameId, UnityEngine.Events.UnityAction<GameObject> a_Callback)
		{
			SGAssetServiceLoadRequest _assetRequest = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
			// Adapts the asset service's two-argument callback to the caller's one-argument
			// callback, dropping the index.
			UnityAction<GameObject, int> assetLoaded = (GameObject a_Instance, int index) =>
			{
				if (a_Callback != null)
				{
					a_Callback.Invoke(a_Instance);
				}
			};

			HSSlotData slotData;
			if (Client.gameListClient.TryGetValue(a_GameId, out slotData))
			{
                _assetRequest.Add(new SGAssetServiceLoadRequest.Item(slotData.ShortName + "_Logo", true, 1, false, assetLoaded));
				Client.Broadcast(_assetRequest);
			}
			else
			{
				// Unknown game IDs are answered at once with null.
				if (a_Callback != null)
				{
					a_Callback.Invoke(null);
				}
			}
		}
	}
}
