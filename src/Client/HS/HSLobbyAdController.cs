/*
 * Shows one lobby header ad. On Start, each instance claims the first element of header "0" whose
 * beingUsed flag is unset, so several instances share the list without showing the same element.
 * It releases that claim in OnDestroy. The element's action name and lock state decide whether the
 * button can be clicked, and its headline, logo and background textures are downloaded one after
 * another. A click broadcasts HSLobbyAdClicked carrying the element, and HSLobbyAdManager acts on
 * it.
 */
using RENNOTIA.Support.Logger;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
    public class HSLobbyAdController : HSMonoBehaviour
    {
        [SerializeField]
        private RawImage Headline;

        [SerializeField]
        private RawImage Logo;

        [SerializeField]
        private RawImage Background;

        [SerializeField]
        private Button button;

        private HSHeaderModel HeaderModel;

        /// <summary>
        /// The element claimed by this instance. It stays null when every element is already in
        /// use; then no content loads and a click sends a null element.
        /// </summary>
        private HSHeaderElementModel ElementModel;

        public void Start()
        {
            // Moves this ad to the front of its parent's child order.
            transform.SetAsFirstSibling();

			// Client was nil intermittently
			if (Client.LobbyContainers.Header == null)
			{
				return;
			}

            if (Client.LobbyContainers.Header.TryGetValue("0", out HeaderModel))
            {
                foreach (KeyValuePair<string, HSHeaderElementModel> element in this.HeaderModel.Elements)
                {
                    // Claiming the element before any other work stops a controller that starts
                    // later from picking the same one.
                    if (element.Value.beingUsed != true)
                    {
                        ElementModel = element.Value;
                        ElementModel.beingUsed = true;
                        HSGameLockInstanceModel model = null;
                        if (this.Client.GameLockingModel.GameLockInstances != null)
                        {
                            // Lock state is looked up by the element Id. With no lock table or no
                            // entry, the model stays null and a LaunchSlot ad counts as unlocked.
                            this.Client.GameLockingModel.GameLockInstances.TryGetValue(ElementModel.Id.ToString(), out model);
                        }

                        // Only the two actions HSLobbyAdManager handles get an enabled button, and
                        // the ad for a locked game stays disabled.
                        switch (ElementModel.Attributes.ActionName)
                        {
                            case "LaunchSlot":
                                if (model != null)
                                {
                                    button.interactable = !model.Locked;
                                }
                                else
                                {
                                    button.interactable = true;
                                }
                                break;
                            case "ShowPopup":
                                button.interactable = true;
                                break;
                            default:
                                button.interactable = false;
                                break;
                        }
                        StartCoroutine(LoadContent());
                        // Stops after the first free element, so each instance takes at most one.
                        break;
                    }
                }
            }
        }

        public void OnDestroy()
        {
            // Stopping coroutines first keeps pending downloads from calling back into a destroyed
            // object. Freeing the flag lets a later instance claim the element.
            this.StopAllCoroutines();
            if (ElementModel != null)
            {
                ElementModel.beingUsed = false;
            }
        }

        public void HandleOnClick()
        {
            HSLobbyAdClicked lobbyClick = new HSLobbyAdClicked();
            lobbyClick.Element = ElementModel;
            Broadcast(lobbyClick);
    }

        /// <summary>
        /// Each URL is the client URL domain plus the element's path. A missing image component or
        /// an empty path skips that download.
        /// </summary>
        private IEnumerator LoadContent()
        {
            if (Headline != null)
            {
                if (!string.IsNullOrEmpty(ElementModel.Attributes.Parameters.HeadlinePath))
                {
                    yield return StartCoroutine(this.Client.DownloadTexture(this.Client.AssetBundles.GetClientUrlDomain() + ElementModel.Attributes.Parameters.HeadlinePath, SetHeadlineTexture));
                }
            }

            if (Logo != null)
            {
                if (!string.IsNullOrEmpty(ElementModel.Attributes.Parameters.LogoPath))
                {
                    yield return StartCoroutine(this.Client.DownloadTexture(this.Client.AssetBundles.GetClientUrlDomain() + ElementModel.Attributes.Parameters.LogoPath, SetLogoTexture));
                }
            }

            if (Background != null)
            {
                if (!string.IsNullOrEmpty(ElementModel.Attributes.Parameters.BackgroundPath))
                {
                    yield return StartCoroutine(this.Client.DownloadTexture(this.Client.AssetBundles.GetClientUrlDomain() + ElementModel.Attributes.Parameters.BackgroundPath, SetBackgroundTexture));
                }
            }
        }

        /// <summary>
        /// On error, the image keeps its previous texture and tint. On success, the tint becomes
        /// opaque white so the texture shows in its own colors.
        /// </summary>
        private void SetHeadlineTexture(Texture2D image, string error)
        {
            if(string.IsNullOrEmpty(error))
            {
                Headline.texture = image;
                Headline.color = new Color(1f, 1f, 1f, 1f);
            }
        }

        private void SetLogoTexture(Texture2D image, string error)
        {
            if(string.IsNullOrEmpty(error))
            {
                Logo.texture = image;
                Logo.color = new Color(1f, 1f, 1f, 1f);
            }
        }

        private void SetBackgroundTexture(Texture2D image, string error)
        {
            if(string.IsNullOrEmpty(error))
            {
                Background.texture = image;
                Background.color = new Color(1f, 1f, 1f, 1f);
            }
        }
    }
}
