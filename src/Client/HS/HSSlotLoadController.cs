/*
 * Runs the slot-game loading screen on top of the base request sequence. Start unloads the current
 * slot and hooks the error, progress and reload events. It also tags each configured request by
 * type, so that each request's start, error and completion are reported as transactions and
 * breadcrumbs, and it starts layered loading music. While loading it pauses popups; DoDestroy
 * unpauses them and removes every listener added here. The cancel button appears only after the
 * lobby unload completes and is hidden again when the download item finishes. CancelSlotDownload
 * aborts the download and asks for the lobby to reload.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSSlotLoadController : HSAsyncRequestController
	{
		public Button CancelButton;

		public int DownloadIndex;

		public Text LoadingText;
		public Text DescriptionText;
		public HSSoundInstanceController loadingMusic;

		[SerializeField] bool randomizeLoadingText;

		private float bassMusicTimer;
		private float pianoMusicTimer;

		public int TimesToLoopDrums = 4;
		public int TimesToLoopBass = 4;

	    public float drumsVolume = 1;
        public float bassVolume = 1;
        public float pianoVolume = 0.75f;

		[SerializeField] HSLobbyManagerLoadRequest reloadLobbyRequest;
		[SerializeField] RectTransform LoadingBarTransform;
		[SerializeField] RectTransform LoadingBarParent;
		[SerializeField] Text PctText;

		public string downloadingText = "SLOT DOWNLOADING";

		float LoadingBarMaxWidth = 0.0f;
		float LoadingBarWidthOffset = 20.0f;

		SGSlotGameDownloadRequest gameDownloadRequest;

		Vector2 barTransform = new Vector2();
		float m_barProgress = 0.0f;
		/// <summary>
		/// For example, a 280-wide bar at 0.5 progress becomes 140 wide and shows "50%".
		/// </summary>
		public float BarProgress
		{
			get { return this.m_barProgress; }
			set
			{
				m_barProgress = value;
				barTransform.x = LoadingBarMaxWidth*m_barProgress;
				barTransform.y = LoadingBarTransform.sizeDelta.y;

				LoadingBarTransform.sizeDelta = barTransform;
				PctText.text = ((int)(m_barProgress*100.0f)).ToString()+"%";
			}
		}
		protected override void Start()
		{
			this.Client.Slots.Interface.Unload();

			OnError.AddListener( HandleSlotLoadError );

			// A parent 300 wide gives a maximum bar width of 280. Progress set before this line
			// runs draws a zero-width bar.
			LoadingBarMaxWidth = LoadingBarParent.rect.width - LoadingBarWidthOffset; //assumes a small (20.0f) 1:1 anchor padding on each side of the bar. 

			// Cancel stays hidden until HandleLobbyUnloadComplete shows it.
			CancelButton.gameObject.SetActive( false );

			Add<HSReloadGameEvent>( HandleGameReloadEvent, uint.MaxValue );
			Add<HSReloadLobbyEvent>( HandleLobbyReloadEvent, uint.MaxValue );
			Client.Slots.Interface.OnSlotBundleErrorUpdated.AddListener( HandleSlotBundleError );

			OnProgress.AddListener( SetProgress );

			AddListenersToRequests();

			DescriptionText.text = Client.HSPlayer.slotToLoadData.Description;

		    // The music needs at least three sounds, used by index as drums, bass and piano. Only
		    // the drums start audible.
		    if (loadingMusic && loadingMusic.Sounds.Length >= 3)
		    {
                if (loadingMusic.Type == HSSoundInstanceController.SoundType.Music)
                {
                    // A Music-type controller follows the music setting, and any other type
                    // follows the sound effects setting. When that setting is off, all three
                    // volumes are zero.
                    if (this.Client.SettingsModel.Music == false)
                    {
                        drumsVolume = 0;
                        bassVolume = 0;
                        pianoVolume = 0;
                    }
                }
                else if (this.Client.SettingsModel.SoundEffects == false)
                {
                    drumsVolume = 0;
                    bassVolume = 0;
                    pianoVolume = 0;
                }

                loadingMusic.SetSoundVolume(0, drumsVolume);
                loadingMusic.SetSoundVolume(1, 0);
                loadingMusic.SetSoundVolume(2, 0);

                // For example, a 2.5 s drums clip looped 4 times brings in the bass after 10 s. A
                // 3 s bass clip looped 4 times then brings in the piano 12 s after that.
                bassMusicTimer = TimesToLoopDrums*loadingMusic.Sounds[0].clip.length;
		        pianoMusicTimer = TimesToLoopBass*loadingMusic.Sounds[1].clip.length;
		    }

			// By default we're going to send a downloadcomplete event to ensure
			// that the list isn't sitting closed for longer than necessary
			Broadcast( new HSGameDownloadCompleteEvent() );

			// Pause any popups which come from Crosspromo/MOTD or Friend Rewards (HSFeatureManager.cs)
			Broadcast( new HSPausePopupsEvent() );

			// let listeners know the load game controller is ready to accept commands
			Broadcast( this );

			base.Start();
		}

		protected void Update()
		{
		    // The timers run one after another: the piano only counts down once the bass timer has
		    // reached zero. Neither timer runs without loading music.
		    if (bassMusicTimer > 0)
		    {
		        bassMusicTimer -= Time.deltaTime;
                if (bassMusicTimer <= 0f)
                {
                    loadingMusic.SetSoundVolume(1, bassVolume);
                }
		    }
		    else if (pianoMusicTimer > 0)
		    {
		        pianoMusicTimer -= Time.deltaTime;
		        if (pianoMusicTimer <= 0f)
		        {
		            loadingMusic.SetSoundVolume(2, pianoVolume);
		        }
		    }
		}

		protected void AddListenersToRequests()
		{
			for( int i = 0; i < AllRequests.Count; ++i )
			{
				// IsAssignableFrom matches subclasses too, and the first matching branch wins.
				// Requests of any other type get no listeners.
				if( typeof( HSLobbyManagerLoadRequest ).IsAssignableFrom( AllRequests[i].Request.GetType() ) )
				{
					AllRequests[i].OnItemStarted.AddListener( HandleLobbyUnloadStarted );
					AllRequests[i].OnItemError.AddListener( HandleLobbyUnloadError );
					AllRequests[i].OnItemComplete.AddListener( HandleLobbyUnloadComplete );
				}
				else if( typeof( SGSlotGameDownloadRequest ).IsAssignableFrom( AllRequests[i].Request.GetType() ) )
				{
					AllRequests[i].OnItemComplete.AddListener( HandleSlotDownloadComplete );
					AllRequests[i].OnItemError.AddListener( HandleSlotDownloadError );
					// If there are several download requests, the last one is kept for the cancel
					// and cache checks.
					gameDownloadRequest = AllRequests[i].Request as SGSlotGameDownloadRequest;
				}
				else if( typeof( SGSlotGameLoadRequest ).IsAssignableFrom( AllRequests[i].Request.GetType() ) )
				{
					AllRequests[i].OnItemStarted.AddListener( HandleSlotGameLoadStarted );
					AllRequests[i].OnItemError.AddListener( HandleSlotGameLoadError );
					AllRequests[i].OnItemComplete.AddListener( HandleSlotGameLoadCompleted );
				}
			}
		}

		protected void RemoveRequestListeners()
		{
			for( int i = 0; i < AllRequests.Count; ++i )
			{
				// All listeners are removed from every request, including any that were added
				// outside this controller.
				AllRequests[i].OnItemStarted.RemoveAllListeners();
				AllRequests[i].OnItemProgress.RemoveAllListeners();
				AllRequests[i].OnItemError.RemoveAllListeners();
				AllRequests[i].OnItemComplete.RemoveAllListeners();
			}
		}

		public void SetProgress(float progress)
		{
			this.BarProgress = progress;
		}

		protected void HandleLobbyUnloadStarted()
		{
			// The "Unloading Lobby" transaction opened here is closed by the completion handler or
			// failed by the error handler, under the same name.
			Client.CrittercismService.BeginTransaction( "Unloading Lobby" );
			LoadingText.text = "LEAVING LOBBY...";
		}

		protected void HandleLobbyUnloadError( System.Exception ex )
		{
			Client.CrittercismService.FailTransaction( "Unloading Lobby" );
			Client.CrittercismService.LeaveBreadcrumb( "Failed to unload lobby" );
		}

		protected void HandleLobbyUnloadComplete()
		{
			Client.CrittercismService.EndTransaction( "Unloading Lobby" );

			CancelButton.gameObject.SetActive( true );

			// A cached slot needs no download, so the text is blank. With no download request, the
			// downloading text shows.
			if( gameDownloadRequest != null && gameDownloadRequest.SlotInfo.IsCached == true )
			{
				LoadingText.text = string.Empty;
			}
			else
			{
				LoadingText.text = downloadingText+"...";
			}

			Client.CrittercismService.LeaveBreadcrumb( "Unloaded lobby" );
		}

		protected void HandleSlotLoadError( System.Exception ex )
		{
			Client.CrittercismService.LogHandledException( ex );
			Client.CrittercismService.LeaveBreadcrumb( "Slot load failed" );

			Client.CrittercismService.FailTransaction( "Slot Loading" );
			// Each failure is recorded under the generic name and under a per-slot one, for
			// example "Slot Loading (42)" for slot id 42.
			Client.CrittercismService.FailTransaction( string.Format( "{0} ({1})", "Slot Loading", Client.HSPlayer.slotToLoadData.Id ) );
		}

		protected void HandleSlotDownloadComplete()
		{
			Client.CrittercismService.EndTransaction( "Downloading slot game" );
			Client.CrittercismService.EndTransaction( string.Format( "{0} ({1})", "Downloading slot game", Client.HSPlayer.slotToLoadData.Id ) );

			Client.CrittercismService.LeaveBreadcrumb( "Finished downloading slot "+Client.HSPlayer.slotToLoadData.Id );
		}

		protected void HandleSlotDownloadError( System.Exception ex )
		{
			Client.CrittercismService.FailTransaction( "Downloading slot game" );
			Client.CrittercismService.FailTransaction( string.Format( "{0} ({1})","Downloading slot game", Client.HSPlayer.slotToLoadData.Id ) );

			Client.CrittercismService.LeaveBreadcrumb( "Failed to download slot "+Client.HSPlayer.slotToLoadData.Id );
		}

		protected void HandleSlotGameLoadStarted()
		{
			Client.CrittercismService.BeginTransaction( "Loading slot game" );
			Client.CrittercismService.BeginTransaction( string.Format( "{0} ({1})", "Loading slot game", Client.HSPlayer.slotToLoadData.Id ) );

			Client.CrittercismService.LeaveBreadcrumb( "Started loading slot "+Client.HSPlayer.slotToLoadData.Id );
		}

		protected void HandleSlotGameLoadCompleted()
		{
			// Ends both the generic name and the same per-slot string that
			// HandleSlotGameLoadStarted began.
			Client.CrittercismService.EndTransaction( "Loading slot game" );
			Client.CrittercismService.EndTransaction( string.Format( "{0} ({1})", "Loading slot game", Client.HSPlayer.slotToLoadData.Id ) );

			Client.CrittercismService.LeaveBreadcrumb( "Finished loading slot "+Client.HSPlayer.slotToLoadData.Id );
		}

		protected void HandleSlotGameLoadError( System.Exception ex )
		{
			Client.CrittercismService.FailTransaction( "Loading slot game" );
			Client.CrittercismService.FailTransaction( string.Format( "{0} ({1})", "Loading slot game", Client.HSPlayer.slotToLoadData.Id ) );

			Client.CrittercismService.LeaveBreadcrumb( "Failed to load slot "+Client.HSPlayer.slotToLoadData.Id );
		}

		protected void HandleGameReloadEvent( HSReloadGameEvent evnt )
		{
			DoDestroy();
		}

		protected void HandleLobbyReloadEvent( HSReloadLobbyEvent evnt )
		{
			DoDestroy();
		}

		protected void HandleSlotBundleError( string errorMessage )
		{
			// Unloads the slot and stops coroutines, but leaves the controller and its listeners
			// in place.
			Client.Slots.Interface.Unload();
			StopAllCoroutines();
		}

		public override void DoDestroy ()
		{
			StopAllCoroutines();

			// Ends the popup pause broadcast in Start.
			Broadcast( new HSUnpausePopupsEvent() );

			OnError.RemoveListener( HandleSlotLoadError );

			Remove<HSReloadGameEvent>( HandleGameReloadEvent );
			Remove<HSReloadLobbyEvent>( HandleLobbyReloadEvent );
			Client.Slots.Interface.OnSlotBundleErrorUpdated.RemoveListener( HandleSlotBundleError );

			OnProgress.RemoveListener( SetProgress );

			RemoveRequestListeners();

			base.DoDestroy();
		}

		public void DownloadItemComplete()
		{
			if( CancelButton != null )
			{
				// The cancel button is hidden once the download item is done.
				CancelButton.gameObject.SetActive( false );
			}

			LoadingText.text = getRandomLoadingText() + "...";

			// This is a second download-complete broadcast; Start already sent one.
			Broadcast( new HSGameDownloadCompleteEvent() );
		}

		public void LoadItemComplete()
		{
			if( LoadingText != null )
			{
				LoadingText.text = getRandomLoadingText() + "...";
			}
		}

		public void CancelSlotDownload()
		{
			Broadcast( new HSSlotDownloadCancelledEvent() );
			// The player flags change even when no download request exists. The cancel, the lobby
			// reload and the teardown need one.
			Client.HSPlayer.playerLoadingSlotGame = false;
			Client.HSPlayer.PlayerRecentlyCanceledSlotGame = true;
			if( gameDownloadRequest != null )
			{
				Broadcast( new HSGameDownloadCanceledEvent() );
				gameDownloadRequest.Cancel();
				Broadcast( reloadLobbyRequest );
				DoDestroy();
				Client.CrittercismService.LeaveBreadcrumb( "Player canceled loading slot" );
			}
		}

		public void LoadingFinished()
		{
			Broadcast( new HSSlotLoadingFinishedEvent() );
		}

		private string getRandomLoadingText()
		{
			int randomPos = 0;
			if( randomizeLoadingText )
			{
				// Random.Range with int bounds excludes the maximum, so a list of 3 gives an index
				// from 0 to 2. Without randomizing, the first entry is used.
				randomPos = Random.Range( 0, Client.loadingTextList.Count );
			}
			string resultString = Client.loadingTextList[randomPos];

			// The chosen text is removed from the shared list so it won't repeat, until only one
			// entry is left. An empty list makes the index access throw.
			if( Client.loadingTextList.Count > 1 )
			{
				Client.loadingTextList.Remove( resultString );
			}
			return resultString;
		}
	}
}
