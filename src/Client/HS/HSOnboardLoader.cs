/*
 * Onboarding loading screen held in a static Instance that other controllers drive directly.
 * Progress resizes the bar and the percentage text, and State sets the Animator's "state" integer.
 * HandleException chooses a retry or a quit screen by exception type. UI buttons call the public
 * click methods, which raise the serialized UnityEvents. RetryClicked waits two frames and then
 * raises OnSlotBundleErrorRetry or OnErrorRetry, depending on the exception that HandleException
 * saved.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections;

namespace RENNOTIA.Client.HS
{
	public class HSOnboardLoader : MonoBehaviour
	{
		public static HSOnboardLoader Instance { get; private set; }

		[SerializeField] public UnityEvent OnFacebookLogin;
		[SerializeField] public UnityEvent OnGuestLogin;
		[SerializeField] public UnityEvent OnErrorRetry;
		[SerializeField] public UnityEvent OnSlotBundleErrorRetry;

		[SerializeField]
		private Animator Animator = null;

		[SerializeField]
		private Text ErrorMessage = null;

		[SerializeField]
		private Text ErrorCode = null;

		[SerializeField]
		private Text PctText = null;

		[SerializeField]
		private RectTransform LoadingBarTransform = null;

		[SerializeField]
		private float LoadingBarMaxWidth = 0.0f;

		[SerializeField]
		public Text LoadingText = null;

		private Vector2 barTransform = new Vector2();

		private System.Exception exception;

		private float m_progress = 0.0f;
		public float Progress
		{
			get { return this.m_progress; }
			set
			{
				m_progress = value;
				// Width is the maximum width times progress, and the height is kept. A maximum of
				// 400 with progress 0.25 gives a bar 100 wide and "25%". A progress of 0.999
				// truncates to "99%".
				barTransform.x = LoadingBarMaxWidth*m_progress;
				barTransform.y = LoadingBarTransform.sizeDelta.y;

				LoadingBarTransform.sizeDelta = barTransform;
				PctText.text = ((int)(m_progress*100.0f)).ToString() + "%";
			}
		}

		public enum States
		{
			ErrorQuit = -2,
			ErrorRetry = -1,
			Loading = 0,
			Login = 1,
			Idle = 2,
			ForcedUpdate = 3,
			AgeGate = 4,
		}


		private States m_state = States.Loading;
		public States State
		{
			get { return this.m_state; }
			set
			{
				// The Animator receives the enum's integer value, for example -1 for ErrorRetry.
				this.Animator.SetInteger("state", (int)value);
				this.m_state = value;
			}
		}

		protected virtual void Awake()
		{
			// The first loader to wake becomes Instance. A later one leaves it unchanged.
			if( Instance == null )
			{
				Instance = this;
			}
		}

		public void SetProgress(float progress)
		{
			this.Progress = progress;
		}

		public void SetState(int state)
		{
			this.State = (States) state;
		}

		public void HandleException(System.Exception ex)
		{
			ErrorCode.text = "<" + HSClient.GetErrorCode( ex ) + ">";

			// Server, WWW and cached asset bundle failures offer a retry and are remembered for
			// DoRetryClicked. Any other exception leaves only the quit option.
			if( ex is SGServerException || ex is SGWWWException || ex is SGCachedAssetBundleLoadException )
			{
				//Show retry options
				State = States.ErrorRetry;

				exception = ex;

				ErrorMessage.text = "Oops! Something went wrong! Please check your network connection and retry!";
			}
			else
			{
				//Show quit application options.
				State = States.ErrorQuit;

				ErrorMessage.text = "Oops! Something went wrong! Please restart!";
			}

			bool hasClient = ( SGMonoBehaviourSingleton<HSClient>.Instance != null && SGMonoBehaviourSingleton<HSClient>.Instance.CrittercismService != null );

			if( hasClient )
			{
				SGMonoBehaviourSingleton<HSClient>.Instance.CrittercismService.LogHandledException( ex );
			}
		}

		public void HandleForcedUpdate(int current, int minimum)
		{
			State = States.ForcedUpdate;
		}

		public void FacebookButtonClicked()
		{
			OnFacebookLogin.Invoke();
		}

		public void GuestButtonClicked()
		{
			OnGuestLogin.Invoke();
		}

		public void RetryClicked()
		{
			State = States.Loading;
			StartCoroutine( DoRetryClicked() );
		}

		IEnumerator DoRetryClicked()
		{
			yield return null;
			yield return null;

			// A null or non-bundle exception raises OnErrorRetry. This includes a retry clicked
			// before any retryable error was stored.
			if( exception is SGCachedAssetBundleLoadException )
			{
				OnSlotBundleErrorRetry.Invoke();
			}
			else
			{
				OnErrorRetry.Invoke();
			}
		}

		public void QuitApplication()
		{
			Application.Quit();
		}

		public void GoToAppStore()
		{
			bool hasClient = SGMonoBehaviourSingleton<HSClient>.Instance != null;
			if( !hasClient )
			{
				Application.Quit();
				// With no client there is no store URL, so the application quits and throws. An
				// empty URL opens nothing.
				throw new SGException( "Forced Updated Failed!, No Configured Client!" );
			}

			// grab app store url from client!
			string appStoreUrl = SGMonoBehaviourSingleton<HSClient>.Instance.AppStoreUrl;
			if( appStoreUrl != string.Empty )
			{
				Application.OpenURL( appStoreUrl );
			}
		}
	}
}
