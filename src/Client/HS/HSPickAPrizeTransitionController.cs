/*
 * Runs the pick-a-prize curtain and logo animations from broadcast events and opens the manager's
 * main popup. Start hides the loading spinner, subscribes, then broadcasts a close event so the
 * curtains begin closed; the handlers are added before that broadcast so it can reach them.
 */
using UnityEngine;
using RENNOTIA.Client;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
    internal class HSPickAPrizeTransitionController : HSMonoBehaviour
    {
        public HSPickAPrizeManagerController pickAPrizeManager;

        [SerializeField]
        private Animator leftCurtain;
        [SerializeField]
        private Animator rightCurtain;

        [SerializeField]
        private Animator pickAPrizeLogo;

        private bool mainPopupCalled { get; set; }

        protected void Start()
        {
			Broadcast(new HSLoadingSpinnerHideEvent());

            Add<HSPickAPrizeCurtainEvent>(HandleCurtainTransition);
			Add<HSPickAPrizeRaiseLogoEvent> (HandleRaiseLogo);

			// Start curtains closed and start main popup
			Broadcast(new HSPickAPrizeCurtainEvent(false));
            mainPopupCalled = false;

        }

        protected void OnDestroy()
        {
            Remove<HSPickAPrizeCurtainEvent>(HandleCurtainTransition);
			Remove<HSPickAPrizeRaiseLogoEvent> (HandleRaiseLogo);
        }

        /// <summary>
        /// Opens the main popup at most once per component, and only when the manager has a popup
        /// request controller.
        /// </summary>
        public void TransitionPopup()
        {
            if(pickAPrizeManager.PickAPrizePopupRequestController != null && mainPopupCalled == false)
            {
                pickAPrizeManager.PickAPrizePopupRequestController.HandleOnClick();
                mainPopupCalled = true;
            }
        }

		/// <summary>
		/// Sets CurtainEvent to 1 to open or 0 to close on both curtains; nothing happens unless
		/// both animators are assigned.
		/// </summary>
		protected void HandleCurtainTransition(HSPickAPrizeCurtainEvent evnt)
		{
			if (leftCurtain != null && rightCurtain != null)
			{ 
				if (evnt.open)
				{
					leftCurtain.SetInteger ("CurtainEvent", 1);
					rightCurtain.SetInteger ("CurtainEvent", 1);
				}
				else
				{
					leftCurtain.SetInteger ("CurtainEvent", 0);
					rightCurtain.SetInteger ("CurtainEvent", 0);
				}
			}
		}

		protected void HandleRaiseLogo(HSPickAPrizeRaiseLogoEvent evnt)
		{
			if (pickAPrizeLogo != null)
			{
                // Trigger logo raise animation
                pickAPrizeLogo.SetTrigger("Raise");
			}
		}
	}
}
