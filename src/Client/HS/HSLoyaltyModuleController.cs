/*
 * Switches a loyalty popup between its regained-status and new-status object sets and sends its
 * close request. InitializeObjects shows the regain set when statusId is below lastCycleStatusId,
 * otherwise the new-status set; it runs in Start when initializeOnStart is set, and on the first
 * HSFadeInLoyaltyPopupEvent. Each show method deactivates the other set before activating its own,
 * skipping null entries.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSLoyaltyModuleController : HSMonoBehaviour {
	
		public GameObject[] regainObjects;
		public GameObject[] newStatusObjects;

		[SerializeField] private bool initializeOnStart;

		private bool initialized;

		public void showNewStatusObjects()
		{
			foreach(GameObject obj in regainObjects)
			{
				if(obj != null)
				{
					obj.SetActive(false);
				}
			}
			foreach(GameObject obj in newStatusObjects)
			{
				if(obj != null)
				{
					obj.SetActive(true);
				}
			}
		}
		public void showRegainStatusObjects()
		{
			foreach(GameObject obj in newStatusObjects)
			{
				if(obj != null)
				{
					obj.SetActive(false);
				}
			}
			foreach(GameObject obj in regainObjects)
			{
				if(obj != null)
				{
					obj.SetActive(true);
				}
			}
		}

		public void InitializeObjects()
		{
			if( Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId < Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastCycleStatusId )
			{
				showRegainStatusObjects();
			}
			else
			{
				showNewStatusObjects();
			}
		}

		protected virtual void Start()
		{
			Add<HSFadeInLoyaltyPopupEvent>(HandleFadeInLoyaltyPopupEvent, uint.MaxValue);

			if ( initializeOnStart )
			{
				InitializeObjects();
			}
		}
		
		public void CloseLoyaltyPopup()
		{
			Broadcast( new HSCloseLoyaltyPopupEvent() );
		}
		
		public void HandleFadeInLoyaltyPopupEvent( HSFadeInLoyaltyPopupEvent evt )
		{
			// Only this path sets initialized, so with initializeOnStart the first fade-in runs
			// InitializeObjects again.
			if ( !initialized )
			{
				InitializeObjects();
				initialized = true;
			}
		}

		protected virtual void OnDestroy()
		{
			Remove<HSFadeInLoyaltyPopupEvent>(HandleFadeInLoyaltyPopupEvent);
		}
	}
}
