/*
 * Shows the pick-a-prize eligibility bar on a slot screen. On Start it reads the minimum bet and
 * largest multiplier from the pick-a-prize instance keyed by the loaded slot's id, then reacts to
 * every total-bet change by toggling a checkmark, hint animations, topper icons, sounds, the
 * possible win and a coin pile. The threshold is (minimumBet / 100) × BetLines, compared with
 * totalBet / 100. Reload-lobby, reload-game and load-slot events destroy the object.
 */
using RENNOTIA;
using RENNOTIA.Core;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
    internal class HSPickAPrizeTopBarController : HSMonoBehaviour
    {
        [SerializeField]
        private SGAnimatorParameter EligibleHintActivateAnim;

        [SerializeField]
        private SGAnimatorParameter EligibleHintDeactivateAnim;

        [SerializeField]
        private SGAnimatorParameter NonEligibleHintActivateAnim;

        [SerializeField]
        private SGAnimatorParameter NonEligibleHintDeactivateAnim;

        [SerializeField]
        private Text NonEligibleMinBetText;

        [SerializeField]
        private HSCheckMark Check;

        [SerializeField]
        private Text PossibleWinText;

        [SerializeField]
        private Text PossibleWinAmountText;

        [SerializeField]
        private List<GameObject> coinPiles = new List<GameObject>();

        [SerializeField]
        private GameObject Present;

        [SerializeField]
        private GameObject PresentDisable;

        [SerializeField]
        private GameObject Logo;

        [SerializeField]
        private GameObject LogoDisabled;

        [SerializeField]
        private HSSoundInstanceController NonEligibleSFX;

        [SerializeField]
        private HSSoundInstanceController EligibleSFX;

        private long minimumBet;
        private int maxMultiplier;
        private int minBetIndex;

        protected void Start()
        {
            Client.Slots.Interface.OnTotalBetUpdated.AddListener(HandleTotalBetUpdated); // Listen for total bet changes

            Add<HSReloadLobbyEvent>(HandleReloadLobby);
			Add<HSReloadGameEvent> (HandleReloadGame);
            Add<HSLoadSlotGameEvent>(HandleLoadSlotGame);

            var prizeMult = Client.PickAPrize.Instances[Client.HSPlayer.slotToLoadData.Id.ToString()].PrizeMultipliers; // Grab the prize multipliers for the game.
            prizeMult.Sort();
            // After the ascending sort the last entry is the largest multiplier.
            maxMultiplier = prizeMult[prizeMult.Count - 1]; // Grab the max prize multiplier for the game.

            // HandleInitManager must run first, because FindBetRange, the win text and
            // SetCoinImage all read minimumBet.
            HandleInitManager();
            FindBetRange();

            UpdatePossibleWinAmountText(Client.Slots.Interface.TotalBet); // Update the possible prize display
            SetCoinImage();
        }

        /// <summary>
        /// Removes the same listener and handlers Start added, so a destroyed bar gets no more
        /// updates.
        /// </summary>
        protected void OnDestroy()
        {
            Client.Slots.Interface.OnTotalBetUpdated.RemoveListener(HandleTotalBetUpdated);

            Remove<HSReloadLobbyEvent>(HandleReloadLobby);
			Remove<HSReloadGameEvent> (HandleReloadGame);
            Remove<HSLoadSlotGameEvent>(HandleLoadSlotGame);
        }

        /// <summary>
        /// Example: minimumBet 5000 and 20 lines give a threshold of 1000, and a totalBet of 25000
        /// gives 250, below it. The eligible branch runs on every qualifying update but plays its
        /// sound only when the check was off; the other branch runs only when the check was on, so
        /// the text, icons and sound change only on a transition. Without Check neither branch does
        /// anything.
        /// </summary>
        protected void HandleTotalBetUpdated(long totalBet)
        {
            // Check eligability
            var minBet = (minimumBet/100) * Client.HSPlayer.slotToLoadData.BetLines;

            if (totalBet/100 >= minBet)
            {
                if (Check != null)
                {
                    // Set checkmark to active
                    if (EligibleHintActivateAnim != null)
                        EligibleHintActivateAnim.Trigger = true;

                    if (EligibleHintDeactivateAnim != null)
                        EligibleHintDeactivateAnim.Trigger = false;

                    if (NonEligibleHintActivateAnim != null)
                        NonEligibleHintActivateAnim.Trigger = false;

                    if (NonEligibleHintDeactivateAnim != null)
                        NonEligibleHintDeactivateAnim.Trigger = true;

					if(!Check.IsChecked)
						EligibleSFX.Play();
                    Check.IsChecked  = true;

                    // Update icons at top
                    UpdateTopperIcons(true);
                }
            }
            else if (Check != null && Check.IsChecked)
            {
                // Set checkmark to inactive
                if (EligibleHintActivateAnim != null)
                    EligibleHintActivateAnim.Trigger = false;

                if (EligibleHintDeactivateAnim != null)
                    EligibleHintDeactivateAnim.Trigger = true;

                if (NonEligibleHintActivateAnim != null)
                    NonEligibleHintActivateAnim.Trigger = true;

                if (NonEligibleHintDeactivateAnim != null)
                    NonEligibleHintDeactivateAnim.Trigger = false;

                Check.IsChecked  = false;

                if (NonEligibleMinBetText != null)
                    NonEligibleMinBetText.text = string.Format("{0:#,###0}", minBet);

                // Update icons at top
                UpdateTopperIcons(false);

				NonEligibleSFX.Play();
            }

            // update current pick-a-prize win amount
            UpdatePossibleWinAmountText(totalBet);

            // retrieve the appropriate image depending on the current bet amount
            SetCoinImage();
        }

        /// <summary>
        /// Shows the largest possible win, maxMultiplier × totalBet / 100, only while the bet meets
        /// the threshold: a max multiplier of 10 and totalBet 25000 show 2,500. Otherwise both
        /// texts are hidden.
        /// </summary>
        public void UpdatePossibleWinAmountText(long totalBet)
        {
            if (PossibleWinAmountText == null)
            {
                return;
            }

            var minBet = (minimumBet / 100) * Client.HSPlayer.slotToLoadData.BetLines;
            // only update values based on the pick-a-prize minimum bet
            if (totalBet/100 >= minBet)
            {
                PossibleWinAmountText.gameObject.SetActive(true);
                PossibleWinAmountText.text = String.Format("{0:#,###0}", maxMultiplier * (totalBet/100));


                if (PossibleWinText != null)
                    PossibleWinText.gameObject.SetActive(true);
            }
            else
            {
                PossibleWinAmountText.gameObject.SetActive(false);
                if (PossibleWinText != null)
                    PossibleWinText.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Stores the first BetAmounts index whose value reaches the threshold; if none does,
        /// minBetIndex keeps its previous value.
        /// </summary>
        private void FindBetRange()
        {
            var minBet = (minimumBet / 100) * Client.HSPlayer.slotToLoadData.BetLines;
            for(var i = 0; i < Client.Slots.Interface.BetAmounts.Length; i++)
            {
                if (Client.Slots.Interface.BetAmounts[i] >= minBet)
                {
                    minBetIndex = i;
                    break;
                }
            }

        }
        /// <summary>
        /// Walks bet levels from the highest down to minBetIndex, pairing each with a coin pile
        /// from the last one back. The pile whose level equals the current bet is shown; if none
        /// matched by pile 0, pile 0 is shown. Example: 3 piles, 6 levels and minBetIndex 2 map
        /// levels 5, 4 and 3 to piles 2, 1 and 0, so a bet at level 2 falls back to pile 0. Below
        /// the threshold all piles are hidden.
        /// </summary>
        private void SetCoinImage()
        {
            var minBet = (minimumBet / 100) * Client.HSPlayer.slotToLoadData.BetLines;
            var curBetIndex = Client.GetCurrentBetIndex();
            var bet = Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(Client.Slots.Interface.BetAmounts[curBetIndex] / 100);

            if (bet >= minBet)
            {
                var coinPile = coinPiles.Count - 1;
                var set = false;
                for (var i = Client.Slots.Interface.BetAmounts.Length - 1; i >= minBetIndex; i--)
                {
                    if(coinPile >= 0)
                    {
                        if ((coinPile == 0 && !set) || Client.Slots.Interface.BetAmounts[i] == bet)
                        {
                            coinPiles[coinPile].SetActive(true);
                            set = true;
                        }
                        else
                        {
                            coinPiles[coinPile].SetActive(false);
                        }
                        coinPile--;
                    }
                }
            }
            else
            {
                foreach (GameObject coinPile in coinPiles)
                {
                    coinPile.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Each topper object is swapped with its disabled counterpart, so one of each pair is
        /// visible.
        /// </summary>
        protected void UpdateTopperIcons(bool enabled)
        {
            Present.SetActive(enabled);
            PresentDisable.SetActive(!enabled);
            Logo.SetActive(enabled);
            LogoDisabled.SetActive(!enabled);
        }

		protected void HandleReloadLobby(HSReloadLobbyEvent evnt)
		{
			DestoryGameObject();
		}

		protected void HandleReloadGame(HSReloadGameEvent evnt)
		{
			DestoryGameObject();
        }

        protected void HandleInitManager()
        {
            HSPickAPrizeInstanceModel data = Client.PickAPrize.Instances[Client.HSPlayer.slotToLoadData.Id.ToString()];
            minimumBet = data.MinimumBet;
        }

        protected void HandleLoadSlotGame(HSLoadSlotGameEvent evnt)
        {
            DestoryGameObject();
        }
	}
}
