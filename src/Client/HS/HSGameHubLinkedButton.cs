/*
 * When clicked, opens the link stored under a serialized key in the game hub model's link table; a
 * missing key does nothing.
 */
using RENNOTIA.Support.Logger;
using System;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
    public class HSGameHubLinkedButton : HSMonoBehaviour
    {
        [SerializeField]
        private String UrlKey;

        public void HandleClick()
        {
            String outUrl = String.Empty;
            if(this.Client.GameHubModel.Links.TryGetValue(UrlKey, out outUrl))
            {
                Application.OpenURL(outUrl);
            }
        }
    }
}
