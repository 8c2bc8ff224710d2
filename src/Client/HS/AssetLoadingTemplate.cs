/*
 * Pairs a load request item template with an ignore flag so callers can treat the template as
 * absent.
 */
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Support.Logger;

namespace RENNOTIA.Client.HS
{
    [System.Serializable]
    public class AssetLoadingTemplate
    {
        [SerializeField]
        public bool ignore;
        [SerializeField]
        public SGAssetServiceLoadRequest.Item template;
    }
}
