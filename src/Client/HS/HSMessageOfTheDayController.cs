/*
 * Shows the message-of-the-day popup. It sets the legal text, then downloads the header image, if
 * one is named, and the message background from the asset-bundle domain. Each download callback
 * marks its part done, and only when both are done does ShowContent make the texts and images
 * fully opaque and hide the spinner. The background's uvRect is cropped so the texture fills the
 * image, centred, without stretching.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSMessageOfTheDayController : HSMonoBehaviour
	{

		[SerializeField]
		private GameObject LoadingSpinner;
		[SerializeField]
		private Text TitleText;
		[SerializeField]
		private Text MessageText;
		[SerializeField]
		private Text LegalText;
		[SerializeField]
		private RawImage background;
		[SerializeField]
		private RawImage HeaderImage;
		private float OldWidth;
		private bool HeaderImagedDownloaded;
		private bool BackgroundImageDownloaded;

		IEnumerator Start()
		{
			HeaderImagedDownloaded = false;
			BackgroundImageDownloaded = false;

			Client.CrittercismService.LeaveBreadcrumb("Message Of The Day Popup Started.");

			if(LegalText != null)
			{
				LegalText.text = Client.MessageOfTheDayModel.LegalText;
			}
			yield return null;

			if(Client.MessageOfTheDayModel.HeaderImage != null)
			{
				StartCoroutine(Client.DownloadTexture(Client.AssetBundles.GetClientUrlDomain() + Client.MessageOfTheDayModel.HeaderImage, HandleHeaderDownloaded));
			}
			else
			{
				// A missing header counts as already downloaded, so ShowContent waits on the
				// background alone.
				HeaderImagedDownloaded = true;
			}

			StartCoroutine(Client.DownloadTexture(Client.AssetBundles.GetClientUrlDomain() + Client.MessageOfTheDayModel.Message, HandleBackgroundDownloaded));
		}

		private void OnDestroy()
		{
			// Stops the download coroutines started here, so their callbacks do not run after the
			// popup is gone.
			StopAllCoroutines();
		}
		
		void HandleHeaderDownloaded(Texture2D texture, string error)
		{
			HeaderImage.texture = texture;
			HeaderImagedDownloaded = true;
			ShowContent();
		}

		void HandleBackgroundDownloaded(Texture2D texture, string error)
		{
			BackgroundImageDownloaded = true;
			background.texture = texture;
			RepositionBackground(texture.width, texture.height);
			ShowContent();
		}

		void ShowContent()
		{
			// Both callbacks call this, and whichever finishes second reveals the content.
			if(HeaderImagedDownloaded && BackgroundImageDownloaded)
			{
				var color = MessageText.color;
				color.a = 1.0f;
				MessageText.color = color;

				if(LegalText != null)
				{
					color = LegalText.color;
					color.a = 1.0f;
					LegalText.color = color;
				}
				
				color = TitleText.color;
				color.a = 1.0f;
				TitleText.color = color;
				
				color = HeaderImage.color;
				color.a = 1.0f;
				HeaderImage.color = color;
				
				color = background.color;
				color.a = 1.0f;
				background.color = color;

				LoadingSpinner.SetActive(false);
			}
		}

		void RepositionBackground(float textureWidth, float textureHeight)
		{
			// Worked through for a 800x600 rect and a 1600x600 texture: the scaled width is 1600
			// and widthUv is 0.5. The scaled height is 300 and heightUv is 2.
			float imageWidthInPixels = (textureWidth / textureHeight) * background.rectTransform.rect.height;

			float widthUvPercent = background.rectTransform.rect.width / imageWidthInPixels;

			float imageHeightInPixels = background.rectTransform.rect.width * textureHeight / textureWidth;
			
			float heightUvPercent = background.rectTransform.rect.height / imageHeightInPixels;
			
			// The two ratios always multiply to 1, so one is below 1 unless both equal 1. The axis
			// below 1 is cropped and the other is kept whole, e.g. width 0.5 and height 1 in the
			// example above.
			if(widthUvPercent < 1.0f)
			{
				heightUvPercent = 1.0f;
			}
			else if(heightUvPercent < 1.0f)
			{
				widthUvPercent = 1.0f;
			}
			else
			{
				heightUvPercent = 1.0f;
				widthUvPercent = 1.0f;
			}
			
			Rect uvRect = background.uvRect;
			uvRect.width = widthUvPercent;
			uvRect.height = heightUvPercent;
			// Centres the crop, e.g. a width of 0.5 starts at x 0.25.
			uvRect.x = (1.0f - widthUvPercent) / 2.0f;
			uvRect.y = (1.0f - heightUvPercent) / 2.0f;
			background.uvRect = uvRect;
		}
	}
}
