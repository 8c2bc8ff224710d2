/*
 * Loads feature bubble prefabs the first time the player reaches the lobby, gathers the created
 * bubbles under this object, and sizes a panel to fit them. Trigger starts the asset request. On
 * completion, TakeLoadedBubbles reparents the bubbles and calls BubblesUpdated, which also runs
 * whenever a bubble broadcasts HSFeatureBubblesUpdatedEvent. The manager destroys itself on a game
 * reload or when no bubble is left. Open and close events drive the panel through a single
 * animator bool.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
    public class HSFeatureBubbleManagerController : HSAsyncRequestController
    {
        [SerializeField]
        private Camera managerCamera;

        [SerializeField]
        private RectTransform Panel;
        [SerializeField]
        private Animator PanelAnimator;
        [SerializeField]
        private string AnimatorParameterName;
        private int AnimatorParameterHash;
        [SerializeField]
        private float PanelHeightPerBubble = 220f;

        protected override void Start()
        {
            // The camera stays off until BubblesUpdated has counted the bubbles and sized the
            // panel.
            if (managerCamera != null)
            {
                managerCamera.enabled = false;
            }

            Add<HSPlayerEnteredLobbyEvent>(PlayerEnteredLobby, uint.MaxValue);
            Add<HSReloadGameEvent>(ReloadLobby, uint.MaxValue);
            Add<HSFeatureBubblesUpdatedEvent>(HandleFeatureBubblesUpdated, uint.MaxValue);
            Add<HSFeatureManagerOpenEvent>(HandleFeatureMangerOpen, uint.MaxValue);
            Add<HSFeatureManagerCloseEvent>(HandleFeatureMangerClose, uint.MaxValue);
            OnComplete.AddListener(TakeLoadedBubbles);

            // Hashing the parameter name once lets every open, close and toggle call reuse the int
            // instead of the string.
            AnimatorParameterHash = Animator.StringToHash(AnimatorParameterName);

            base.Start();
        }

        protected override void OnDestroy()
        {
            Remove<HSPlayerEnteredLobbyEvent>(PlayerEnteredLobby);
            Remove<HSReloadGameEvent>(ReloadLobby);
            Remove<HSFeatureBubblesUpdatedEvent>(HandleFeatureBubblesUpdated);
            Remove<HSFeatureManagerOpenEvent>(HandleFeatureMangerOpen);
            Remove<HSFeatureManagerCloseEvent>(HandleFeatureMangerClose);

            base.OnDestroy();
        }

        protected void PlayerEnteredLobby(HSPlayerEnteredLobbyEvent evnt)
        {
            // Unsubscribing first means only the first lobby entry triggers the load; later lobby
            // entries are ignored.
            Remove<HSPlayerEnteredLobbyEvent>(PlayerEnteredLobby);
            Trigger();
        }

        protected void ReloadLobby(HSReloadGameEvent evnt)
        {
            Remove<HSReloadGameEvent>(ReloadLobby);
            DoDestroy();
        }

        /// <summary>
        /// The asset service creates each bubble at the root, named as its item: the manager takes
        /// the ones its request loaded as its children and counts them, so the panel is sized and
        /// its camera turned on, and a reload, which destroys the manager, takes them with it.
        /// </summary>
        protected void TakeLoadedBubbles()
        {
            foreach (SGAsyncRequestItem requestItem in RequestItems)
            {
                foreach (ISGAssetServiceLoadRequestItem item in ((ISGAssetServiceLoadRequest)requestItem.Request).Items)
                {
                    // The leading slash limits the search to root-level objects, so bubbles
                    // already parented under the manager are not found again.
                    GameObject bubble = GameObject.Find("/" + item.AssetName);
                    if (bubble != null)
                    {
                        bubble.transform.SetParent(transform, false);
                    }
                }
            }
            BubblesUpdated();
        }

        protected void HandleFeatureBubblesUpdated(HSFeatureBubblesUpdatedEvent evnt)
        {
            BubblesUpdated();
        }

        protected void HandleFeatureMangerOpen(HSFeatureManagerOpenEvent evnt)
        {
            OpenPanel();
        }

        protected void HandleFeatureMangerClose(HSFeatureManagerCloseEvent evnt)
        {
            ClosePanel();
        }
        
        [ContextMenu("BubblesUpdated")]
        public void BubblesUpdated()
        {
            List<HSFeatureBubbleController> featureBubbles =
                new List<HSFeatureBubbleController>(GetComponentsInChildren<HSFeatureBubbleController>());
            
            if (featureBubbles.Count > 0)
            {
                // Cycle through all features and all subfeatures. If one is found as a subfeature, remove it.
                for (int i = 0; i < featureBubbles.Count; i++)
                {
                    for (int j = i + 1; j < featureBubbles.Count; j++)
                    {
                        // A bubble nested inside an earlier one is a sub-feature and must not add
                        // panel height. Every nested match per outer bubble is removed.
                        if (featureBubbles[j].transform.IsChildOf(featureBubbles[i].transform))
                        {
                            // Removing by element and stepping j back keeps the next candidate
                            // from being skipped. For example, with [A, A1 inside A, B], i = 0
                            // removes A1 at j = 1; j returns to 1 and checks B. That leaves a
                            // count of 2 and, with the default 220 per bubble, a panel height of
                            // 440.
                            featureBubbles.Remove(featureBubbles[j]);
                            j--;
                        }
                    }
                }
            }
            else
            {
                // With no bubbles left the manager destroys itself. The steps below still run in
                // this call and set the panel height to zero.
                DoDestroy();
            }

            if(Panel != null)
            {
                Panel.sizeDelta = new Vector2(Panel.sizeDelta.x, PanelHeightPerBubble * featureBubbles.Count);
            }

            if(managerCamera != null)
            {
                managerCamera.enabled = true;
            }
        }

        public void TogglePanelOpen()
        {
            if(PanelAnimator != null)
            {
                // Toggling reads the current bool from the animator, so it stays consistent with
                // OpenPanel and ClosePanel, which set the same parameter.
                var isOpen = PanelAnimator.GetBool(AnimatorParameterHash);
                PanelAnimator.SetBool(AnimatorParameterHash, !isOpen);
            }
        }

        public void OpenPanel()
        {
            if(PanelAnimator != null)
            {
                PanelAnimator.SetBool(AnimatorParameterHash, true);
            }
        }

        public void ClosePanel()
        {
            if(PanelAnimator != null)
            {
                PanelAnimator.SetBool(AnimatorParameterHash, false);
            }
        }
    }
}
