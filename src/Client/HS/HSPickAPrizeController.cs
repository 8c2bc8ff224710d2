/*
 * Drives the pick-a-prize scene: presents get distinct random colours, idle presents jiggle on a
 * timer, and clicking one reveals multipliers from the manager's spin result and locks further
 * picks. It also sends curtain, logo and bankroll count-up events and can share the payout to
 * Facebook. mgr must be set, with its spinResult filled, before a present is clicked or the payout
 * is shared or counted up. Destroying the component turns dashboard input back on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Client;
using RENNOTIA.Client.HS;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
    internal class HSPickAPrizeController : HSMonoBehaviour
    {
        [SerializeField]
        [Header("Inspector Vars")]
        protected List<GameObject> Presents;

        [SerializeField]
        protected List<GameObject> PresentLids;

        [SerializeField]
        protected List<Text> Multipliers;

        [SerializeField]
        private Text shareButtonText;

        [SerializeField]
        private List<Color> presentColors;

        [SerializeField]
        private HSSoundInstanceController BounceSound;

        [SerializeField]
        private HSSoundInstanceController PrizeSelectedSound;

        [SerializeField]
        public float m_minJiggleTime = 3f;

        [SerializeField]
        public float m_maxJiggleTime = 3f;

        [HideInInspector]
        public HSPickAPrizeManagerController mgr;

        /// <summary>
        /// Points added to the picked present's multiplier font size so the chosen prize stands
        /// out.
        /// </summary>
        private int selectedMultiplierSize = 25;

        private bool m_allowJiggleAnim;

        /// <summary>
        /// Setting true starts a jiggle coroutine whose interval is drawn once between
        /// m_minJiggleTime and m_maxJiggleTime. The flag is stored after the coroutine starts,
        /// which works because the loop reads it only after its first wait.
        /// </summary>
        public bool PlayJiggle
        {
            get
            {
                return m_allowJiggleAnim;
            }

            set
            {
                if(value)
                {
                    float randomRange = UnityEngine.Random.Range(m_minJiggleTime, m_maxJiggleTime);
                    StartCoroutine(JiggleRandomPresent(randomRange));
                }
                m_allowJiggleAnim = value;
            }
        }

        /// <summary>
        /// Clears the flag without going through the setter; the running loop ends at its next
        /// check.
        /// </summary>
        public void StopJiggle()
        {
            m_allowJiggleAnim = false;
        }

        protected void OnDestroy()
        {
            // Enable Dashboard hits again on post Pick A Prize
            Client.Broadcast(new HSHandleDashboardInputToggleEvent(true));
        }

        public void TriggerCurtainClose()
        {
			Broadcast(new HSPickAPrizeCurtainEvent(false));
        }

		public void TriggerCurtainOpen()
		{
			Broadcast(new HSPickAPrizeCurtainEvent(true));
        }

        public void TriggerLogoRaise()
        {
			Broadcast(new HSPickAPrizeRaiseLogoEvent());
        }

        /// <summary>
        /// Each present and its lid share one colour, redrawn until it differs from every colour
        /// already given to an earlier present. This needs at least as many colours as presents.
        /// </summary>
        protected void InitPresentColors()
        {
            List<int> prevRand = new List<int>();
            for(int i = 0; i < Presents.Count; i++)
            {
                int rand;
                do
                {
                    rand = UnityEngine.Random.Range(0, presentColors.Count);
                    Presents[i].GetComponentInChildren<MeshRenderer>().material.color = presentColors[rand];
                    PresentLids[i].GetComponentInChildren<MeshRenderer>().material.color = presentColors[rand];                   
                } while (prevRand.Contains(rand));

                prevRand.Add(rand);
            }
        }

        /// <summary>
        /// The share label is offered only when the player is logged in to Facebook and has the
        /// friends permission, the same check HandleContinueShareClicked makes.
        /// </summary>
        public void OnStartConfigure()
        {
            InitPresentColors();
            if(shareButtonText != null)
            {
                if(Client.FacebookService.IsLoggedIn && Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
                {
                    shareButtonText.text = "Collect & Share";
                }
                else
                {
                    shareButtonText.text = "Collect";
                }
            }
        }

        public void HandleContinueShareClicked()
        {
            if (Client.FacebookService.IsLoggedIn && Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
            {
                SharePayout();
            }
        }

        /// <summary>
        /// Fills the feed placeholders with the first name, the win and the chosen multiplier.
        /// CreditsGained is divided by 100 with integer division and grouped by thousands, so
        /// 1234567 becomes "12,345".
        /// </summary>
        protected void SharePayout()
        { 
            HSPlayerModel player = Client.Player as HSPlayerModel;
            if (player != null)
            {
                string creditString = string.Format("{0:#,###0}", (mgr.spinResult.CreditsGained / 100));
                HSFacebookShareDataList shareData = new HSFacebookShareDataList();
                shareData.shareData.Add(new HSFacebookShareData("~FIRST_NAME~", Client.HSPlayer.FirstName));
                shareData.shareData.Add(new HSFacebookShareData("~WIN_AMT~", creditString));
                shareData.shareData.Add(new HSFacebookShareData("~WIN_MULTIPLIER~X", mgr.spinResult.PrizeMultipliers[mgr.spinResult.PrizeIndex].ToString()));

                Client.FacebookService.PostFeed(shareData.shareData, Client.ShareData.PickAPrize.Caption, Client.ShareData.PickAPrize.Description, Client.ShareData.PickAPrize.PictureURL, "Timeline_PickAPrize", "pick_a_prize");
            }
        }

        /// <summary>
        /// Counts the bankroll from before the win up to the current balance: Credits 5000 and
        /// CreditsGained 1200 run from 3800 to 5000. This relies on Credits already including the
        /// prize.
        /// </summary>
        public void StartBankrollCountUp()
        {
            // Pick-A-Prize bankroll has been updated at server time and we should be able to surface new value
			Broadcast(new HSHideBankrollEvent(false));
			HSSlotBankrollCountUpEvent countupEvent = new HSSlotBankrollCountUpEvent();
			countupEvent.startBankroll = Client.HSPlayer.Credits - mgr.spinResult.CreditsGained;
			countupEvent.finalBankroll = Client.HSPlayer.Credits;
			Broadcast(countupEvent);
        }

        /// <summary>
        /// Disabling every collider after the reveal stops a second pick from registering.
        /// </summary>
        protected void OnClick(int PresentIndex)
        {
            AssignPrizeMultipliers(PresentIndex);
            DisablePresentInput();
            PrizeSelectedSound.Play();
        }

        protected void DisablePresentInput()
        {
            for(int i = 0; i < Presents.Count; i++)
            {
                Presents[i].GetComponent<BoxCollider>().enabled = false;
            }
        }

        public void DisableMultipliers()
        {
            for(int i = 0; i < Multipliers.Count; i++)
            {
                Multipliers[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Each pass picks an index from 0 to 7, fires that present's Jiggle trigger with a bounce
        /// sound, then waits the same fixed interval.
        /// </summary>
        protected IEnumerator JiggleRandomPresent(float randomTimeRange)
        {
            do
            {
                int randomIndex = UnityEngine.Random.Range(0, 8);

                // Trigger jiggle animation;
                Presents[randomIndex].gameObject.GetComponent<Animator>().SetTrigger("Jiggle");
                BounceSound.Play();

                yield return new WaitForSeconds(randomTimeRange);

            } while (m_allowJiggleAnim);
        }

        /// <summary>
        /// The picked present always shows the winning multiplier at PrizeIndex, enlarged. The
        /// present at PrizeIndex shows the multiplier from the picked slot instead, a swap, and the
        /// rest show their own. Example: multipliers [2,5,10], PrizeIndex 2, pick 0 gives 10x, 5x
        /// and 2x on presents 0, 1 and 2.
        /// </summary>
        protected void AssignPrizeMultipliers(int PresentIndex)
        {
            int selectedPresentIndex = 0;

            for (int i = 0; i < Presents.Count; i++)
            {
                if (i == PresentIndex)
                {
                    Multipliers[i].text = mgr.spinResult.PrizeMultipliers[mgr.spinResult.PrizeIndex].ToString() + "x";
                    Multipliers[i].fontSize += selectedMultiplierSize;
                    selectedPresentIndex = i; // don't loop through and setup the selected present
                    break;
                }
            }

            // Activates every label; the picked one already has its text from the first pass.
            for (int p = 0; p < Presents.Count; p++)
            {
                if (p != selectedPresentIndex)
                {
                    if (p == mgr.spinResult.PrizeIndex)
                    {
                        Multipliers[p].text = mgr.spinResult.PrizeMultipliers[selectedPresentIndex].ToString() + "x";
                        Multipliers[p].gameObject.SetActive(true);
                    }
                    else
                    {
                        Multipliers[p].text = mgr.spinResult.PrizeMultipliers[p].ToString() + "x";
                        Multipliers[p].gameObject.SetActive(true);
                    }
                }
                else
                {
                    Multipliers[selectedPresentIndex].gameObject.SetActive(true);
                }
            }
        }
    }
}
