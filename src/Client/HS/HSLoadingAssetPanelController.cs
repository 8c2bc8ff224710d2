/*
 * Shows a paged debug log on an admin panel. Log events, asset-bundle downloads and bundle loads
 * are appended as lines to the last page, and a new page starts when the text would reach
 * logLength characters. Pages are capped at maxNumberOfPages by dropping the oldest one. Buttons
 * flip pages, toggle following the newest page and clear the log. The panel's camera is shown in
 * development, or on lobby entry when the console is enabled; otherwise the panel destroys itself
 * at lobby entry.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using RENNOTIA;

namespace RENNOTIA.Client.HS
{
	public class HSLoadingAssetPanelController : HSMonoBehaviour
	{
		[SerializeField]
		public Text AdminLogText;

		[SerializeField]
		public Camera camera;

		[SerializeField]
		public Text pageCountText;

		[SerializeField]
		public Text pageIndexText;

		[SerializeField]
		public Text checkBoxText;

		[SerializeField]
		public int logLength = new int();

		[SerializeField]
		public int maxNumberOfPages	= 100;

		/// <summary>
		/// When true, every newly started page moves the view to that newest page.
		/// </summary>
		private bool showRunningLog = new bool();

		/// <summary>
		/// One string per page. After Start it always holds at least one entry, because
		/// StoreMessage and ClearLog add a page after any removal.
		/// </summary>
		private List<String> AdminLogTextStored = new List<String>();

		private Text AdminLogCompleteText {get;set;}

		private float loadTime {get;set;}

		private string currentPageLog;

		private int pageIndex = new int();

		protected void Start()
		{
			Add<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent, uint.MaxValue);
			Add<HSAdminPanelLogEvent>(HandleAdminPanelLogEvent, uint.MaxValue);
			Add<SGAssetLoadingEvent>(HandleAssetLoading, uint.MaxValue);
			Add<SGAssetManifest>(HandleDownloadBundle, uint.MaxValue);

			AdminLogTextStored.Add(string.Empty);

			if(Client.Environment == SGEnvironment.Development)
			{
				camera.gameObject.SetActive(true);
			}
		}
		
		protected void OnDestroy()
		{
			Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent);
			Remove<HSAdminPanelLogEvent>(HandleAdminPanelLogEvent);
			Remove<SGAssetLoadingEvent>(HandleAssetLoading);
			Remove<SGAssetManifest>(HandleDownloadBundle);


		}

		protected void UpdatePanel(string message) 
		{
			if (AdminLogText != null && AdminLogTextStored.Count > 0) 
			{
				// Example: with logLength 500 and a last page of 480 characters, a 25-character
				// message gives 505 >= 500, so a fresh page is started and the message goes there.
				// A message longer than logLength also goes alone onto a fresh page.
				if(AdminLogTextStored [AdminLogTextStored.Count - 1].Length + message.Length >= logLength)
				{
					StoreMessage();	
				}

				AdminLogTextStored[AdminLogTextStored.Count - 1] += message + "\n";

				// This redraws the page being viewed, not necessarily the one just written, so a
				// reader on an older page stays there.
				SetPage(pageIndex);
			}
		}

		public void TurnPageLeft()
		{
			if(pageIndex > 0) 
			{
				pageIndex --;

				SetPage(pageIndex);
			}
		}

		public void TurnPageRight()
		{
			if(pageIndex < AdminLogTextStored.Count - 1)
			{
				pageIndex ++;
				
				SetPage(pageIndex);
			}
		}

		public void SetPage(int index)
		{
			pageIndex = index;

			pageIndexText.text = (pageIndex + 1).ToString();
			
			AdminLogText.text = AdminLogTextStored[pageIndex];
		}

		private void StoreMessage()
		{
			// pageIndex is not shifted after the oldest page is removed, so the same index then
			// shows the next newer page.
			if(maxNumberOfPages <= AdminLogTextStored.Count)
			{
				AdminLogTextStored.RemoveAt(0);
			} 

			AdminLogTextStored.Add(string.Empty);

			if(showRunningLog)
			{
				SetPage(AdminLogTextStored.Count - 1);
			}

			// Update the count indicator on the admin panel
			pageCountText.text = AdminLogTextStored.Count.ToString();
		}

		protected void UpdateBundleTimer() 
		{	
			// Reset the timer
			loadTime = 0f;

			// Update the timer
			loadTime += UnityEngine.Time.deltaTime;
		}

		public void SetShowRunningLog() 
		{
			showRunningLog = !showRunningLog;

			if (showRunningLog == true) 
			{
				checkBoxText.text = "X";

				SetPage(AdminLogTextStored.Count - 1);
			} 
			else 
			{
				checkBoxText.text = string.Empty;
			}
		}

		/// <summary>
		/// Resets the log to a single empty page and shows page 1 of 1.
		/// </summary>
		public void ClearLog()
		{
			AdminLogText.text = string.Empty;
			AdminLogTextStored.Clear();

			AdminLogTextStored.Add(string.Empty);
			pageIndex = 0;

			pageCountText.text = AdminLogTextStored.Count.ToString();
			pageIndexText.text = (pageIndex + 1).ToString();
		}

		/// <summary>
		/// Reaching the lobby keeps the panel only when the debug console is enabled.
		/// </summary>
		protected void HandlePlayerEnteredLobbyEvent(HSPlayerEnteredLobbyEvent evt)
		{
			if(Client.DebugModel.consoleEnabled) 
			{
				camera.gameObject.SetActive(true);
			} 
			else 
			{
				Destroy(gameObject);
			}
		}

		protected void HandleAdminPanelLogEvent(HSAdminPanelLogEvent evt)
		{
			UpdatePanel(evt.logMessage);
		}

		protected void HandleDownloadBundle(SGAssetManifest download)
		{
			UpdatePanel("DOWNLOAD BUNDLE: " + download.Name + "... LOAD_TIME(ms)");
		}

		protected void HandleAssetLoading(SGAssetLoadingEvent evnt)
		{
			UpdatePanel("LOADING BUNDLE: " + evnt.sBundleName + "... " + loadTime + "(ms)");
		}
	}
}
