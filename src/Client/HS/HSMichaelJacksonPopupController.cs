/*
 * Drives a promo popup: it sends analytics events when shown and when play is clicked, and opens a
 * store link picked per platform from serialized fields.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	internal class HSMichaelJacksonPopupController : HSMonoBehaviour
	{
		[SerializeField]
		private string androidLink;
		[SerializeField]
		private string kindleLink;
		[SerializeField]
		private string iPhoneLink;
		[SerializeField]
		private string iPadLink;

		[Space(6f)]
		[Header("Analytics Labels")]
		[SerializeField]
		private string ImpressionName;

		[SerializeField]
		private string ClickedName;

		private void Start()
		{
			// A null label skips the event; an empty label is still sent.
			if (this.ImpressionName != null)
			{
				base.Broadcast(new HSAnalyticsEvent(this.ImpressionName));
			}
		}

		public void OnPlayButtonClicked()
		{
			if (this.ClickedName != null)
			{
				base.Broadcast(new HSAnalyticsEvent(this.ClickedName));
			}
		}

		/// <summary>
		/// Platforms other than android, kindle and iOS leave the text empty, so nothing is opened.
		/// </summary>
		public void GoToAppStore()
		{
			string text = string.Empty;
			switch (Client.Platform)
			{
			case SGClientPlatform.android:
				text = this.androidLink;
				break;
			case SGClientPlatform.kindle:
				text = this.kindleLink;
				break;
			case SGClientPlatform.iOS:
				// iOS devices whose model string contains "iPad" get the iPad link; all other iOS
				// devices get the iPhone link.
				if (SystemInfo.deviceModel.Contains("iPad"))
				{
					text = this.iPadLink;
				}
				else
				{
					text = this.iPhoneLink;
				}
				break;
			}
			if (text != string.Empty)
			{
				base.OpenURL(text);
			}
		}
	}
}
