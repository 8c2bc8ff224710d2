/*
 * Shows a spinner panel with a text and an icon loaded asynchronously when
 * HSLoadingSpinnerShowEvent arrives, and hides it on HSLoadingSpinnerHideEvent or
 * HSReloadGameEvent. The show, hide and icon-callback paths share the isShowing flag, so an icon
 * that finishes loading after a hide is destroyed rather than kept.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSEventLoadingSpinnerController : HSAsyncRequestController
	{
		[SerializeField] GameObject content;
		[SerializeField] Text loadingText;
		[SerializeField] string defaultSpinnerIconName;
		[SerializeField] SGAsyncRequestItem iconRequest;

		GameObject currSpinnerObj;
		SGAssetServiceLoadRequest.Item spinnerItem;
		bool isShowing = false;

		protected override void Start()
		{
			Add<HSLoadingSpinnerShowEvent>( ShowSpinner, uint.MaxValue );
			Add<HSLoadingSpinnerHideEvent>( HideSpinner, uint.MaxValue );
			Add<HSReloadGameEvent>( HandleReloadGameEvent, uint.MaxValue );
			content.SetActive( false );
		}

		private void ShowSpinner( HSLoadingSpinnerShowEvent evt )
		{
			// A show that arrives while the spinner is already visible is ignored, including its
			// text and icon name.
			if( isShowing == false )
			{
				content.SetActive( true );
				isShowing = true;
				loadingText.text = evt.showText;
				SGAssetServiceLoadRequest request = Object.Instantiate( iconRequest.Request ) as SGAssetServiceLoadRequest;
				// An empty icon name selects defaultSpinnerIconName. For example, new
				// HSLoadingSpinnerShowEvent("Loading") leaves iconPrefabName empty and loads the
				// default icon.
				spinnerItem = new SGAssetServiceLoadRequest.Item( (evt.iconPrefabName == string.Empty ? defaultSpinnerIconName : evt.iconPrefabName), useFullResource: true );
				spinnerItem.OnInstantiated.AddListener( spinnerIconInstantiated );
				request.Add( spinnerItem );

				iconRequest.Request = request;

				// The icon request becomes the only request before Trigger starts it.
				ClearAllRequests();
				AddRequest( iconRequest );
				Trigger();
			}
		}

		void spinnerIconInstantiated( GameObject iconInstance, int index )
		{
			// The spinner was hidden before the icon arrived, so the late instance is discarded.
			if( isShowing == false )
			{
				Object.Destroy( iconInstance );
			}
			else
			{
				currSpinnerObj = iconInstance;
				spinnerItem.OnInstantiated.RemoveListener( spinnerIconInstantiated );
			}
		}

		private void HideSpinner( HSLoadingSpinnerHideEvent evt )
		{
			DoHideSpinner();
		}

		void HandleReloadGameEvent( HSReloadGameEvent evt )
		{
			DoHideSpinner();
		}

		void DoHideSpinner()
		{
			this.StopAllCoroutines();
			isShowing = false;
			if( currSpinnerObj != null )
			{
				Object.Destroy( currSpinnerObj );
				currSpinnerObj = null;
			}
			content.SetActive( false );
		}

		protected override void OnDestroy()
		{
			this.StopAllCoroutines();

			Remove<HSLoadingSpinnerShowEvent>( ShowSpinner );
			Remove<HSLoadingSpinnerHideEvent>( HideSpinner );
			Remove<HSReloadGameEvent>( HandleReloadGameEvent );
		}
	}
}
