/*
 * Drives a slot machine's dashboard: Start subscribes to the slot interface's events, to the
 * player, level-up and game-lock models and to client broadcast events, then mirrors bankroll,
 * bet, win and spin counts into text with brief scale-up animations and maps spin and game states
 * onto which buttons are interactive. The spin, stop, bet, paychart, buy and sale buttons call
 * back into the slot interface, and holding the spin button past a threshold opens the autospin
 * panel instead of spinning. Each spin the interface submits becomes a server request whose
 * outcome reports success, opens a big-win popup, or shows an error and refunds the bet. Several
 * coroutines share the StoppedByOutsideForces flag and wait while it is set; popups, spin
 * submission and input-lock events raise and lower it. OnDestroy undoes the subscriptions made in
 * Start, the client-side ones only while Client is non-null.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Collections.Generic;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Service;
using RENNOTIA.Foundation.Player;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Audio;
using RENNOTIA.Foundation.Unity;
using RENNOTIA.Foundation.HTTP;
using RENNOTIA.Foundation.Common;
using RENNOTIA.Foundation.Wideband;
using RENNOTIA.Foundation.FacebookClient;

using SGProgressCallback = UnityEngine.Events.UnityAction<float>;
using SGErrorHandler = UnityEngine.Events.UnityAction<System.Exception>;


namespace RENNOTIA.Client.HS
{
    public class HSSlotDashboardController : HSMonoBehaviour
    {
        /// <summary>
        /// Seconds the spin button must stay down before Update treats the press as a hold and
        /// opens the autospin panel; with the default 1, a press released after 0.6 s spins
        /// normally.
        /// </summary>
        [SerializeField] private float autoSpinHoldThreshold = 1f;
        /// <summary>
        /// Seconds DoSubmitSpin waits on an unfinished spin request before broadcasting the loading
        /// spinner; with the default 2, a response that arrives within two seconds never shows it.
        /// </summary>
        public float TimeBeforeSpinnerIsShown = 2f;

        [SerializeField] private GameObject AutospinPanel;
        [SerializeField] private GameObject AutospinDisableArea;
        [SerializeField] private Text AutospinsRemaining;
        [SerializeField] private Animator AutospinTabAnimator;

        [SerializeField] private Text FreeSpinsRemaining;
        [SerializeField] private Animator FreeSpinsTabAnimator;
        /// <summary>
        /// Delay that DoHandleIsDoingFreeSpinsUpdated waits between closing one of the autospin and
        /// free-spin tabs and opening the other.
        /// </summary>
        public float TabCloseTime;

        /// <summary>
        /// Accumulated by Update while buttonDown is set, and reset only by
        /// HandleOnSpinButtonRelease.
        /// </summary>
        private float autoSpinHeldTime = 0f;

        /// <summary>
        /// Template that DoSubmitSpin instantiates afresh for each spin and casts to HSSpinRequest,
        /// so it must hold an HSSpinRequest.
        /// </summary>
        public ScriptableObject spinRequestObject;
        public HSPopupRequestController insuffiecientFundsRequest;
        public HSBigWinPopupRequestController bigWinRequest;
        public HSPopupRequestController SlotUnlockedRequest;
        public HSPopupRequestController BuyButtonController;
        public HSPopupRequestController SaleButtonController;
        public HSPopupRequestController AppReviewPopupRequestController;

        [SerializeField] private GraphicRaycaster graphicRayCaster;

        [SerializeField] private BoxCollider2D paytableInputBlocker;

        public Text Bankroll;
        public Animator BankrollAnimator;
        /// <summary>
        /// BankrollUpdating, TotalBetUpdating and WinAmountUpdating each pair with a timer: a value
        /// update sets the flag, starts the ScaleUp animation once and zeroes the timer, and Update
        /// clears ScaleUp once TextScaleUpDeactivateTime passes with no further update.
        /// </summary>
        private bool BankrollUpdating = false;
        private float BankrollScaleDownTimer = 0f;
        /// <summary>
        /// With the default 0.1, updates arriving every frame keep the text scaled up until 0.1 s
        /// after the last one.
        /// </summary>
        public float TextScaleUpDeactivateTime = 0.1f;

        public Text TotalBetText;
        public Animator TotalBetAnimator;
        private bool TotalBetUpdating = false;
        private float TotalBetScaleDownTimer = 0f;

        public Text WinAmountText;
        public Animator WinAmountAnimator;
        private bool WinAmountUpdating = false;
        private float WinAmountScaleDownTimer = 0f;

        public Text CenterMessage;

        /// <summary>
        /// Duration over which StartBankrollCountUp spreads a bankroll rise; the gain is divided by
        /// it, so a 3000-credit rise over 2 s climbs 1500 per second.
        /// </summary>
        [SerializeField]
        private float SecondsToRollup;
        public float SecondsToFillLevel = 3f;

        [SerializeField]
        Button HomeButton;

        [SerializeField]
        Button SettingsButton;

        [SerializeField]
        GameObject SpinButton;
        [SerializeField]
        GameObject StopButton;

        [SerializeField]
        GameObject BuyButton;
        [SerializeField]
        GameObject SaleButton;

        [SerializeField]
        Button IncBetButton;

        [SerializeField]
        Button DecBetButton;

        [SerializeField]
        Button PaychartsButton;
        [SerializeField]
        Button PaychartsTextButton;

        private Button spinButton;
        private Button buyButton;
        private Button saleButton;

        public GameObject MiddlePanel;
        public GameObject PaychartsPanel;

        /// <summary>
        /// Shared gate: the click, insufficient-funds, spin-state, game-state and dashboard-state
        /// coroutines wait in place while it is true. The Submitting spin state, the
        /// insufficient-funds popup and HSLockSlotInputEvent raise it; popup close and error
        /// callbacks, failed or non-big-win submissions and HSUnlockSlotInputEvent lower it.
        /// </summary>
        protected bool StoppedByOutsideForces = false;
        protected Animator dashAnimController;
        public Animator SlotUnlockComingSoonAnimator;
        public Text SlotUnlockComingSoonText;
        /// <summary>
        /// Counts down in Update from 5 at load, or from SlotUnlockSliderActiveTime when
        /// CheckSlockUnlockSliderShow opens the slider; reaching zero closes the coming-soon
        /// animator.
        /// </summary>
        private float SlotUnlockSliderTimer = 5f;
        [SerializeField] private GameObject SlotUnlockSlider;
        public float SlotUnlockSliderActiveTime = 5f;
        /// <summary>
        /// Next slot to unlock, fetched in Start and refreshed at the end of
        /// HandleGameUnlockedUpdated; an unlock popup appears only for this slot.
        /// </summary>
        private HSSlotData comingSoonSlotData = null;

        public Image BrandIcon;
        public Sprite WMSIcon;
        public Sprite PhantomIcon;
        public Sprite VelranexIcon;
        public Sprite ShuffleIcon;
        public Sprite BarcrestIcon;

        /// <summary>
        /// Dashboard modes that DoSetDashboardState translates into button interactability.
        /// </summary>
        public enum DashboardStates
        {
            Enabled,
            Spinning,
            Disabled
        }

        public HSParticleSystemController SpinButtonEmbers;
        public HSParticleSystemController CoinPurchaseSlotView;

        public HSSoundInstanceController ButtonPress;
        public HSSoundInstanceController CollectCoins;
        public HSSoundInstanceController LevelUpSound;

        public GameObject SGLogoObject;
        public GameObject LoyaltyBadgeObject;
        protected HSJackpotTopBarController m_JackpotTopBarController;
        public HSPopupRequestJackpotBetController m_JackpotBetPopupRequestController;

        protected bool IgnoreBonusEvents { get; set; }
        /// <summary>
        /// buttonDown means the spin button is pressed and still counting toward the hold
        /// threshold; buttonHeld is set once the threshold passes, so the click that follows the
        /// long press is consumed without a spin.
        /// </summary>
        protected bool buttonHeld = false;
        protected bool buttonDown = false;
        /// <summary>
        /// Bonus starts minus bonus ends; any value above zero blocks autospin holds, the settings,
        /// buy and sale popups, autospin resume and jackpot-spin analytics.
        /// </summary>
        protected int activeBonuses = 0;
        protected bool FreeSpinsActive = false;
        /// <summary>
        /// While true, HandleDashboardInputToggle changes no button, so spin and game state changes
        /// cannot re-enable a dashboard locked by HSHandleDashboardInputToggleEvent.
        /// </summary>
        protected bool lockDashUntilReleased { get; set; }
        protected int animStateHash = Animator.StringToHash("State");

        /// <summary>
        /// Each coroutine handle is stopped before its coroutine is restarted, so only the latest
        /// request of that kind waits on the gate and runs.
        /// </summary>
        private Coroutine HandleOnSpinButtonClickedCoroutine = null;
        private Coroutine HandleInsufficientFundsCoroutine = null;
        private Coroutine SpinStateChangeCoroutine = null;

        /// <summary>
        /// True only in the RollingUp spin state; while it is set, HandleStopButtonClicked requests
        /// a repeat bet instead of stopping or spinning.
        /// </summary>
        private bool BankrollRollingUp = false;
        /// <summary>
        /// Reset for each spin in HandleDoSubmitSpin, so a failed spin refunds its bet at most once
        /// even if the failure handler runs more than once.
        /// </summary>
        private bool alreadyRefundedSpin = false;
        private Coroutine StateChangeCoroutine = null;
        private Coroutine SetDashboardStateCoroutine = null;
        public bool SlotComingSoonPopupShown = false;

        /// <summary>
        /// Initializes the displays from the slot interface, wires the listeners that OnDestroy
        /// later removes, and sets the brand icon and the buy, sale and logo visibility from the
        /// player and purchasing models.
        /// </summary>
        protected void Start()
        {
            dashAnimController = GetComponent<Animator>();

            // Bet values are held in hundredths and shown whole: a TotalBet of 123456 displays as
            // 1,234 after integer division.
            TotalBetText.text = string.Format ("{0:#,###0}", ((ISGClient)Client).Slots.Interface.TotalBet / 100);
            HSClient client = Client as HSClient;
            // Bankroll text is set only when Client is an HSClient, because FormatCredits is
            // called on that type.
            if (client)
            {
                Bankroll.text = client.FormatCredits(((ISGClient)Client).Slots.Interface.Bankroll);
            }
            WinAmountText.text = string.Empty;

            // The autospin buttons are filled from the player's tiers, and any autospinning still
            // running is stopped so the new dashboard starts idle.
            AutospinButtonSetup();
			((ISGClient)Client).Slots.Interface.StopAutoSpinning();

			((ISGClient)Client).Slots.Interface.OnSpinStarted.AddListener (HandleSpinStarted);
            ((ISGClient)Client).Slots.Interface.OnSpinEnded.AddListener(HandleSpinEnded);
            ((ISGClient)Client).Slots.Interface.OnBankrollUpdated.AddListener (HandleBankrollUpdated);
            ((ISGClient)Client).Slots.Interface.OnTotalBetUpdated.AddListener (HandleTotalBetUpdated);
            ((ISGClient)Client).Slots.Interface.OnWinAmountUpdated.AddListener (HandleTotalWinUpdated);
            ((ISGClient)Client).Slots.Interface.OnCenterMessageUpdated.AddListener (HandleCenterMessageUpdated);
            ((ISGClient)Client).Slots.Interface.OnDoSubmitSpin.AddListener (HandleDoSubmitSpin);
            ((ISGClient)Client).Slots.Interface.OnStateChanged.AddListener (HandleStateChanged);
            ((ISGClient)Client).Slots.Interface.OnSpinStateChanged.AddListener(HandleSpinStateChanged);
            ((ISGClient)Client).Slots.Interface.OnInsufficentFunds.AddListener (HandleInsufficientFunds);
            ((ISGClient)Client).Slots.Interface.OnAutoSpinsRemainingUpdated.AddListener (HandleAutospinsRemainingUpdated);
            ((ISGClient)Client).Slots.Interface.OnBonusStarted.AddListener (HandleBonusStarted);
            ((ISGClient)Client).Slots.Interface.OnBonusEnded.AddListener (HandleBonusEnded);
            ((ISGClient)Client).Slots.Interface.OnFreeSpinsRemainingUpdated.AddListener (HandleNumFreeSpinUpdated);
            ((ISGClient)Client).Slots.Interface.OnIsDoingFreeSpinsUpdated.AddListener (HandleIsDoingFreeSpinsUpdated);
            ((ISGClient)Client).Slots.Interface.OnIsViewingPaychartsUpdated.AddListener(HandleViewingPaycharts);
            ((ISGClient)Client).Slots.Interface.OnLoaded.AddListener(HandleOnGameLoaded);
            ((ISGClient)Client).Slots.Interface.OnBetPerLineUpdated.AddListener(HandleBetPerLineUpdated);
            
            // Player, level-up and game-lock model updates feed credits, bet tiers and unlock
            // popups into the dashboard.
            Client.HSPlayer.OnUpdated.AddListener(HandlePlayerUpdated);
            Client.LevelUp.OnUpdated.AddListener(HandlePlayerLevelUp);
            Client.GameLockingModel.OnUpdated.AddListener(HandleGameUnlockedUpdated);

            // Client broadcast handlers; each one is removed again in OnDestroy.
            Add<HSReloadLobbyEvent>(HandleLobbyReloadEvent, uint.MaxValue);
            Add<HSReloadGameEvent>(HandleReloadGameEvent, uint.MaxValue);
            Add<HSPurchaseEvent>(HandlePuchaseCompleteEvent, uint.MaxValue);
            Add<HSLoadSlotGameEvent>(HandleLoadSlotGameEvent, uint.MaxValue);
            Add<HSSlotUnlockedAssetRequest>(HandleSlotUnlockPopup, uint.MaxValue);
            Add<HSLockSlotInputEvent>(HandleLockSlotInput, uint.MaxValue);
            Add<HSUnlockSlotInputEvent>(HandleUnlockLockSlotInput, uint.MaxValue);
            Add<HSPopupRequestController>(HandlePopupTriggered, uint.MaxValue);
            Add<HSResumeAutospinsEvent>(HandleAutospinResume, uint.MaxValue);
            Add<HSSlotGameStartedEvent>(HandleSlotGameStartedEvent, uint.MaxValue);
            Add<HSSlotBankrollCountUpEvent>(HandleBankRollCountUp, uint.MaxValue);
            Add<HSHandleDashboardInputToggleEvent>(HandleDashboardInputToggleEvent, uint.MaxValue);
            Add<HSHideBankrollEvent>(HandleHideBankrollEvent, uint.MaxValue);

            // With a coin sale running the sale button replaces the buy button; otherwise both
            // keep their scene state.
            if(Client.Purchasing.HasSale("buy_coins"))
            {
                SaleButton.gameObject.SetActive(true);
                BuyButton.gameObject.SetActive(false);
            }

            // Primes comingSoonSlotData for HandleGameUnlockedUpdated; the returned level is not
            // used here.
            Client.GetNextSlotToUnlockData(out comingSoonSlotData);

            // A brand outside these five leaves the icon's current sprite unchanged.
            switch (Client.HSPlayer.slotToLoadData.GameBrand)
            {
                case "WMS":
                    BrandIcon.sprite = WMSIcon;
                    break;
                case "Phantom":
                    BrandIcon.sprite = PhantomIcon;
                    break;
                case "Velranex":
                    BrandIcon.sprite = VelranexIcon;
                    break;
                case "SHFL":
                    BrandIcon.sprite = ShuffleIcon;
                    break;
                case "Barcrest":
                    BrandIcon.sprite = BarcrestIcon;
                    break;
            }

            // The inner Button components are cached because HandleDashboardInputToggle sets their
            // interactability and skips any that are missing.
            spinButton = SpinButton.GetComponentInChildren<Button>();
            buyButton = BuyButton.GetComponentInChildren<Button>();
            saleButton = SaleButton.GetComponentInChildren<Button>();

            // Players with a loyalty configuration see the loyalty badge in place of the logo.
            if(Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null)
            {
                SGLogoObject.SetActive(false);
                LoyaltyBadgeObject.SetActive(true);
            }
        }

        /// <summary>
        /// Tears down what Start built: announces leaving the slot, destroys the jackpot top bar
        /// loaded by this dashboard, detaches from the slot interface and models, resets the
        /// interface, removes the broadcast handlers and stops the coroutines.
        /// </summary>
        protected void OnDestroy()
        {
            ((ISGBroadcaster)Client).Broadcast(new HSPlayerLeaveSlotEvent());

            if(m_JackpotTopBarController != null)
            {
                Destroy(m_JackpotTopBarController.gameObject);
                m_JackpotTopBarController = null;
            }

            // The model listeners and the interface reset are skipped when Client is null.
            if (Client != null)
            {
                ((ISGClient)Client).Slots.Interface.OnSpinStarted.RemoveListener(HandleSpinStarted);
                ((ISGClient)Client).Slots.Interface.OnSpinEnded.RemoveListener(HandleSpinEnded);
                ((ISGClient)Client).Slots.Interface.OnBankrollUpdated.RemoveListener(HandleBankrollUpdated);
                ((ISGClient)Client).Slots.Interface.OnTotalBetUpdated.RemoveListener(HandleTotalBetUpdated);
                ((ISGClient)Client).Slots.Interface.OnWinAmountUpdated.RemoveListener(HandleTotalWinUpdated);
                ((ISGClient)Client).Slots.Interface.OnCenterMessageUpdated.RemoveListener(HandleCenterMessageUpdated);
                ((ISGClient)Client).Slots.Interface.OnDoSubmitSpin.RemoveListener(HandleDoSubmitSpin);
                ((ISGClient)Client).Slots.Interface.OnStateChanged.RemoveListener(HandleStateChanged);
                ((ISGClient)Client).Slots.Interface.OnSpinStateChanged.RemoveListener(HandleSpinStateChanged);
                ((ISGClient)Client).Slots.Interface.OnInsufficentFunds.RemoveListener(HandleInsufficientFunds);
                ((ISGClient)Client).Slots.Interface.OnAutoSpinsRemainingUpdated.RemoveListener(HandleAutospinsRemainingUpdated);
                ((ISGClient)Client).Slots.Interface.OnBonusStarted.RemoveListener(HandleBonusStarted);
                ((ISGClient)Client).Slots.Interface.OnBonusEnded.RemoveListener(HandleBonusEnded);
                ((ISGClient)Client).Slots.Interface.OnFreeSpinsRemainingUpdated.RemoveListener(HandleNumFreeSpinUpdated);
                ((ISGClient)Client).Slots.Interface.OnIsDoingFreeSpinsUpdated.RemoveListener(HandleIsDoingFreeSpinsUpdated);
                ((ISGClient)Client).Slots.Interface.OnIsViewingPaychartsUpdated.RemoveListener(HandleViewingPaycharts);
                ((ISGClient)Client).Slots.Interface.OnBetPerLineUpdated.RemoveListener(HandleBetPerLineUpdated);

                ((ISGClient)Client).Slots.Interface.OnLoaded.RemoveListener(HandleOnGameLoaded);
                Client.HSPlayer.OnUpdated.RemoveListener(HandlePlayerUpdated);
                Client.LevelUp.OnUpdated.RemoveListener(HandlePlayerLevelUp);
                Client.GameLockingModel.OnUpdated.RemoveListener(HandleGameUnlockedUpdated);

                ((ISGClient)Client).Slots.Interface.Reset();
            }

            Remove<HSReloadLobbyEvent>(HandleLobbyReloadEvent);
            Remove<HSReloadGameEvent>(HandleReloadGameEvent);
            Remove<HSPurchaseEvent>(HandlePuchaseCompleteEvent);
            Remove<HSLoadSlotGameEvent>(HandleLoadSlotGameEvent);
            Remove<HSSlotUnlockedAssetRequest>(HandleSlotUnlockPopup);
            Remove<HSLockSlotInputEvent>(HandleLockSlotInput);
            Remove<HSUnlockSlotInputEvent>(HandleUnlockLockSlotInput);
            Remove<HSPopupRequestController>(HandlePopupTriggered);
            Remove<HSResumeAutospinsEvent>(HandleAutospinResume);
            Remove<HSSlotGameStartedEvent>(HandleSlotGameStartedEvent);
            Remove<HSSlotBankrollCountUpEvent>(HandleBankRollCountUp);
            Remove<HSHandleDashboardInputToggleEvent>(HandleDashboardInputToggleEvent);
            Remove<HSHideBankrollEvent>(HandleHideBankrollEvent);

            // Ends every wait this component still has pending, such as spin submission polling,
            // bankroll count-ups and gated state changes.
            StopAllCoroutines ();
        }

        /// <summary>
        /// Runs the autospin hold timer, the three scale-up timers and the coming-soon slider
        /// countdown once per frame.
        /// </summary>
        protected void Update ()
        {
            // If we're not auto-spinning... 
            if (!((ISGClient)Client).Slots.Interface.IsAutoSpinning)
            {
                // Disable the autospin panel animation.
                AutospinTabAnimator.SetBool("isOpen", false);
            }
            // Otherwise, if the button is still down, we didn't start auto-spinning, and we're not in any bonus
            // game... and we can start autospins...
            if (buttonDown && !((ISGClient)Client).Slots.Interface.IsAutoSpinning && activeBonuses <= 0 && !FreeSpinsActive && !((ISGClient)Client).Slots.Interface.IsViewingPaycharts && !WinAmountUpdating)
            {
                // Increase the amount of time that we've held the spin button down.
                autoSpinHeldTime += Time.deltaTime;
                // If we've held down the button for longer than the hold time to start configuring the autospins... 
                if (autoSpinHeldTime >= autoSpinHoldThreshold)
                {
                    // We're holding the button intentionally.
                    buttonHeld = true;
                    // We're no longer holding it down.
                    buttonDown = false;

                    // Open the autospin panel.
                    Animator openAnim = AutospinPanel.GetComponent<Animator>();
                    // The disable area is activated only when the panel has an animator, matching
                    // CloseAutospinPanel, which also deactivates it only in that case.
                    if (openAnim != null)
                    {
                        openAnim.SetBool("isOpen", true);
                        AutospinDisableArea.SetActive(true);
                    }
                }
            }

            // Each timer is zeroed by its update handler, so continuous updates keep the text
            // scaled until updates stop for TextScaleUpDeactivateTime seconds.
            if (BankrollUpdating)
            {
                BankrollScaleDownTimer += Time.deltaTime;
                if (BankrollScaleDownTimer >= TextScaleUpDeactivateTime)
                {
                    BankrollAnimator.SetBool("ScaleUp", false);
                    BankrollUpdating = false;
                }
            }

            if (WinAmountUpdating)
            {
                WinAmountScaleDownTimer += Time.deltaTime;
                if (WinAmountScaleDownTimer >= TextScaleUpDeactivateTime)
                {
                    WinAmountAnimator.SetBool("ScaleUp", false);
                    WinAmountUpdating = false;
                }
            }

            if (TotalBetUpdating)
            {
                TotalBetScaleDownTimer += Time.deltaTime;
                if (TotalBetScaleDownTimer >= TextScaleUpDeactivateTime)
                {
                    TotalBetAnimator.SetBool("ScaleUp", false);
                    TotalBetUpdating = false;
                }
            }

            // Counts only while positive; once it crosses zero it stays there until
            // CheckSlockUnlockSliderShow reloads it, so the animator is closed once per countdown.
            if(SlotUnlockSliderTimer > 0)
            {
                SlotUnlockSliderTimer -= Time.deltaTime;

                if(SlotUnlockSliderTimer <= 0 && SlotUnlockComingSoonAnimator != null)
                {
                    SlotUnlockComingSoonAnimator.SetBool("isOpen", false);
                }
            }
        }
        /// <summary>
        /// Restarts the click coroutine, so a second click while the gate is still up replaces the
        /// first instead of queueing another spin.
        /// </summary>
        public virtual void HandleOnSpinButtonClicked()
        {
            if (HandleOnSpinButtonClickedCoroutine != null)
            {
                StopCoroutine(HandleOnSpinButtonClickedCoroutine);
            }

            HandleOnSpinButtonClickedCoroutine = StartCoroutine(DoHandleOnSpinButtonClicked());
        }
        /// <summary>
        /// Waits out the gate, then swallows the release of a long press, starts a single spin or
        /// stops autospinning, and finally plays the press sound and sends jackpot-spin analytics
        /// for jackpot games outside bonuses and free spins.
        /// </summary>
        protected virtual IEnumerator DoHandleOnSpinButtonClicked()
        {
            while (StoppedByOutsideForces)
            {
                yield return null;
            }

            // If we were holding the spin button down...
            if (buttonHeld)
            {
                // We're not holding it down anymore.
                buttonHeld = false;
                // That's it, we don't actually spin below.
                yield break;
            }

            // If we're not auto-spinning...
            if(!((ISGClient) Client).Slots.Interface.IsAutoSpinning)
            {
                // Trigger a regular spin.
                ((ISGClient) Client).Slots.Interface.Spin();

                // The button is no longer held down for the purposes of autospins.
                buttonDown = false;
                // A normal spin also closes the autospin choice panel and its disable area if they
                // were open.
                CloseAutospinPanel();
            }
            else
            {
                // If we are auto-spinning, then the spin button will have changed
                // to a stop button and this will effectively stop auto-spins.
                ((ISGClient) Client).Slots.Interface.StopAutoSpinning();
                AutospinTabAnimator.SetBool("isOpen", false);
            }

            // The press sound needs a Button on this dashboard's own GameObject that is present
            // and enabled; without one no sound plays.
            Button spin = this.GetComponent<Button>();

            if(spin && spin.enabled)
                ButtonPress.Play();

            if(activeBonuses <= 0 && !FreeSpinsActive && ((ISGClient) Client).Slots.Interface.Info != null
                && Client.JackpotController.IsGameHasJackpot(((ISGClient) Client).Slots.Interface.Info.ID))
            {
				HSAnalyticsEvent analytics = new HSAnalyticsEvent("FeatureJackpotsSpin");
				// The bet is reported in whole units: a TotalBet of 50000 reports 500.
				analytics.SetProperty("bet_amount", ((ISGClient) Client).Slots.Interface.TotalBet / 100);
				Broadcast(analytics);
            }
        }
        /// <summary>
        /// During a bankroll roll-up the stop button sends a vetoable repeat-bet request and does
        /// nothing else; in other states it stops autospins or forwards to Spin.
        /// </summary>
        public virtual void HandleStopButtonClicked()
        {
            if(BankrollRollingUp)
            {
                SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestRepeatBetExternal());

                return;
            }

            // If we're currently auto-spinning...
            if (((ISGClient) Client).Slots.Interface.IsAutoSpinning)
            {
                // That's it -- we just stop the auto-spinning.
                ((ISGClient) Client).Slots.Interface.StopAutoSpinning();
                AutospinTabAnimator.SetBool("isOpen", false);
            }
            else
            {
                // Otherwise, if we're not auto-spinning, then the user
                // for some reason pressed the stop button during a spin.
                // That should only be enabled when we're in a bonus and not
                // in free spins.
                ((ISGClient) Client).Slots.Interface.Spin();
            }

            // The sound plays only when the stop button's own Button component is present and
            // enabled.
            Button stop = StopButton.GetComponent<Button>();

            if(stop && stop.enabled)
                ButtonPress.Play();
        }

        /// <summary>
        /// Marks the start of a press so Update can time it; ignored during autospins, where the
        /// button acts as stop.
        /// </summary>
        public virtual void HandleOnSpinButtonHeld ()
        {
            // If we're not already autospinning.
            if (((ISGClient) Client).Slots.Interface.IsAutoSpinning)
            {
                return;
            }

            buttonDown = true;
        }

        /// <summary>
        /// Clearing both fields restarts hold timing from zero on the next press; buttonHeld is
        /// left for the click coroutine to consume.
        /// </summary>
        public virtual void HandleOnSpinButtonRelease ()
        {
            // We're no longer holding down the button.
            buttonDown = false;
            autoSpinHeldTime = 0f;
        }
        /// <summary>
        /// Bet changes are ignored while autospinning, so the bet stays fixed for the whole
        /// autospin run.
        /// </summary>
        public virtual void IncrementBet ()
        {
            // If we're not auto-spinning...
            if (!((ISGClient) Client).Slots.Interface.IsAutoSpinning)
            {
                ((ISGClient) Client).Slots.Interface.IncrementBet ();
            }
        }
        public virtual void DecrementBet ()
        {
            // If we're not auto-spinning...
            if (!((ISGClient) Client).Slots.Interface.IsAutoSpinning)
            {
                ((ISGClient) Client).Slots.Interface.DecrementBet ();
            }
        }
        /// <summary>
        /// Flips the interface's cheat mode only when the visible config allows cheating.
        /// </summary>
        public virtual void ToggleCheats()
        {
            if(Client.VisibleConfigModel.canCheat)
            {
                ((ISGClient) Client).Slots.Interface.CheatsEnabled = !((ISGClient) Client).Slots.Interface.CheatsEnabled;
            }
        }

        // Sets the spin amount of the autospin, which is communicated to the slot logic.
        public virtual void SetAutospinAmount (int numSpins)
        {
            ((ISlotGameDashboard) ((ISGClient) Client).Slots.Interface).AutoSpin (numSpins);

            // Opens the remaining-spins tab once AutoSpin has been requested;
            // HandleAutospinsRemainingUpdated closes it when the count reaches zero.
            AutospinTabAnimator.SetBool("isOpen", true);

            Client.CrittercismService.LeaveBreadcrumb("Player set auto spins to " + numSpins);

            CloseAutospinPanel();
        }
        // Closes the autospin panel.
        public void CloseAutospinPanel ()
        {
            // Get the animator for the autospin panel...
            Animator openAnim = AutospinPanel.GetComponent<Animator>();

            // If it exists, close the panel...
            if (openAnim != null)
            {
                openAnim.SetBool ("isOpen", false);
                AutospinDisableArea.SetActive(false);
            }
        }
        // Triggers the settings panel to open if we're not in one of the active bonus games.
        public void TriggerSettings ()
        {
            // First, try to find the settings button controller.
            if (SettingsButton != null)
            {
                // The settings popup opens only when no spin, autospin or bonus is running;
                // otherwise the press is ignored.
                HSPopupRequestController popController = SettingsButton.GetComponent<HSPopupRequestController> ();

                if (popController != null && !((ISGClient) Client).Slots.Interface.IsSpinning && !((ISGClient) Client).Slots.Interface.IsAutoSpinning && activeBonuses <= 0)
                {
                    popController.HandleOnClick ();
                }
            }
        }
        /// <summary>
        /// Stops autospinning if it is running and closes both the remaining-spins tab and the
        /// choice panel in any case, so callers also use it just to tidy the autospin UI.
        /// </summary>
        protected void CheckAutospinStop ()
        {
            // If we're currently auto spinning...
            if (((ISGClient) Client).Slots.Interface.IsAutoSpinning)
            {
                // Stop it.
                ((ISGClient) Client).Slots.Interface.StopAutoSpinning();
            }

            AutospinTabAnimator.SetBool("isOpen", false);
            CloseAutospinPanel ();
        }

        public void BuyButtonClicked()
        {
            // Buy and sale share one guard: not spinning, not in a bonus and not autospinning, so
            // the CheckAutospinStop call afterwards only closes the autospin tab and panel.
            if(BuyButtonController != null && !((ISGClient) Client).Slots.Interface.IsSpinning && activeBonuses <= 0 && !((ISGClient) Client).Slots.Interface.IsAutoSpinning)
            {
                BuyButtonController.HandleOnClick();

                CheckAutospinStop ();
            }
        }

        public void SaleButtonClicked()
        {
            if(SaleButtonController != null && !((ISGClient) Client).Slots.Interface.IsSpinning && activeBonuses <= 0 && !((ISGClient) Client).Slots.Interface.IsAutoSpinning)
            {
                SaleButtonController.HandleOnClick();

                CheckAutospinStop ();
            }
        }

        /// <summary>
        /// Popups that ask for a pause pause autospin while spins remain, but only outside bonuses;
        /// any other popup ends autospin outright. A pausing popup during a bonus leaves autospin
        /// untouched.
        /// </summary>
        protected void HandlePopupTriggered(HSPopupRequestController popupController)
        {
            // If we're currently in auto-spinning mode...
            if(popupController.PauseAutospin && ((ISGClient) Client).Slots.Interface.AutoSpinsRemaining > 0)
            {
                // And we're not in a bonus...
                if (activeBonuses <= 0)
                {
                    // Pause the auto-spinning.
                    ((ISGClient) Client).Slots.Interface.PauseAutoSpinning();
                }
            }
            else
            // Otherwise, we're not in auto-spinning mode...
            {

                // We're done with auto-spinning.
                CheckAutospinStop ();
            }
        }

        /// <summary>
        /// Marks the player as inside a slot game and enables dashboard raycasting after a short
        /// delay.
        /// </summary>
        protected void HandleSlotGameStartedEvent(HSSlotGameStartedEvent evnt)
        {
            Client.HSPlayer.playerLoadingSlotGame = false;
			Client.HSPlayer.PlayerIsInSlotGame = true;
            StartCoroutine(WaitToEnableInput());

            HSAnalyticsEvent analytics = new HSAnalyticsEvent("SlotEntered");
            Broadcast(analytics);
        }

        protected IEnumerator WaitToEnableInput()
        {
            // Input stays blocked for half a second after the game starts; SlotUnlockSlider is
            // read without a null check, so it must be assigned.
            yield return new WaitForSeconds(0.5f);

            if (graphicRayCaster != null)
            {
                graphicRayCaster.enabled = true;
            }

            GraphicRaycaster sliderCaster = SlotUnlockSlider.GetComponent<GraphicRaycaster>();

            if (sliderCaster != null)
            {
                sliderCaster.enabled = true;
            }
        }

        /// <summary>
        /// Opens the Spin transaction that DoSubmitSpin ends on success and
        /// DoHandleSpinSubmitFailed marks failed.
        /// </summary>
        protected virtual void HandleSpinStarted(ISGSlotGameInterface slotInterface)
        {
            Client.CrittercismService.BeginTransaction ("Spin");

            // Tell everyone else that we started spinning.
            Broadcast(new HSPlayerSpinStartedEvent());
        }

        protected virtual void HandleSpinEnded (ISGSlotGameInterface slotInterface)
        {
            Broadcast(new HSPlayerSpinEndedEvent());
        }

        /// <summary>
        /// Zero or negative wins blank the field without animating; positive ones show whole units,
        /// so 25075 displays as 250.
        /// </summary>
        protected virtual void HandleTotalWinUpdated (long winAmount)
        {
            if (winAmount <= 0)
            {
                WinAmountText.text = string.Empty;
                return;
            }

            WinAmountText.text = string.Format("{0:#,###0}", winAmount / 100);

            if(!WinAmountUpdating)
            {
                WinAmountUpdating = true;
                WinAmountAnimator.SetBool("ScaleUp", true);
            }

            WinAmountScaleDownTimer = 0f;

        }

        protected virtual void HandleCenterMessageUpdated(string centerMessage)
        {
            CenterMessage.text = centerMessage;
        }

        /// <summary>
        /// totalLength always works out to 3, so counts are zero-padded to three digits: 7 shows
        /// 007 and 1234 keeps all four digits; a count of zero or less also closes the tab.
        /// </summary>
        protected void HandleAutospinsRemainingUpdated (int spinsRemaining)
        {
            int totalLength = spinsRemaining.ToString("D").Length + (3 - spinsRemaining.ToString("D").Length);
            AutospinsRemaining.text = spinsRemaining.ToString("D" + totalLength.ToString());

            if(spinsRemaining <= 0)
            {
                AutospinTabAnimator.SetBool("isOpen", false);
            }
        }

        /// <summary>
        /// Shows the new bankroll through HSClient.FormatCredits and restarts the bankroll scale-up
        /// window.
        /// </summary>
        protected virtual void HandleBankrollUpdated (long bankroll)
        {
            if (Client != null)
            {
                Bankroll.text = (Client as HSClient).FormatCredits(bankroll);
            }

            if(!BankrollUpdating)
            {
                BankrollUpdating = true;
                BankrollAnimator.SetBool("ScaleUp", true);
            }

            BankrollScaleDownTimer = 0f;
        }

        /// <summary>
        /// Starts a count-up animation between the two bankroll values carried by the broadcast
        /// event.
        /// </summary>
        protected void HandleBankRollCountUp(HSSlotBankrollCountUpEvent evnt)
        {
            StartCoroutine(StartBankrollCountUp(evnt.startBankroll, evnt.finalBankroll));
        }

        /// <summary>
        /// Raises the shown bankroll toward newValue frame by frame at a rate that spans
        /// SecondsToRollup seconds, at least one credit per frame. Example: 1000 to 4000 over 2 s
        /// gives 1500 per second, about 25 per frame at 60 fps, clamped at 4000. If newValue is not
        /// above startValue the loop is skipped and only the final value is pushed.
        /// </summary>
        private IEnumerator StartBankrollCountUp(long startValue, long newValue)
        {
            long currValue = startValue;
            float bankrollIncriment = (newValue - currValue) / SecondsToRollup;

            CollectCoins.Play();

            // The cast needs the concrete SGSlotGameInterface, whose InsertMoney and
            // UpdateBankrollExternal are called below.
            SGSlotGameInterface slotInterface = ((ISGClient) Client).Slots.Interface as SGSlotGameInterface;

            while(currValue < newValue)
            {
                currValue += Math.Max(1L, (long) Math.Round(bankrollIncriment * Time.deltaTime));

                if(currValue > newValue)
                {
                    currValue = newValue;
                }

                // Each intermediate value is pushed into the interface as its current money.
                slotInterface.InsertMoney(currValue);

                yield return null;
            }

            // The final value is pushed once more through the external bankroll update after the
            // count-up reaches it.
            slotInterface.UpdateBankrollExternal(newValue);
        }

        /// <summary>
        /// Shows the total bet in whole units, restarts its scale-up window and refreshes jackpot
        /// eligibility for the new bet.
        /// </summary>
        protected virtual void HandleTotalBetUpdated (long totalBet)
        {
            TotalBetText.text = string.Format ("{0:#,###0}", totalBet / 100);

            if(!TotalBetUpdating)
            {
                TotalBetUpdating = true;
                TotalBetAnimator.SetBool("ScaleUp", true);
            }

            TotalBetScaleDownTimer = 0f;

            CheckMinimumBet(totalBet);
        }

        /// <summary>
        /// Reports each per-line bet change in whole units.
        /// </summary>
        protected void HandleBetPerLineUpdated(long bet)
        {
            HSAnalyticsEvent analytics = new HSAnalyticsEvent("SlotBetChanged");
            analytics.SetProperty("bet_amount", bet / 100);
            Broadcast(analytics);
        }

        /// <summary>
        /// Paired with HandleBonusEnded; overlapping bonuses keep the count above zero until each
        /// has ended.
        /// </summary>
        protected virtual void HandleBonusStarted (ISGSlotGameInterface gameInterface)
        {
            ++activeBonuses;
        }

        protected virtual void HandleBonusEnded (ISGSlotGameInterface gameInterface)
        {
            --activeBonuses;
        }

        /// <summary>
        /// The flag is set at once so Update and the click guards see it immediately, while the tab
        /// animation runs in a coroutine.
        /// </summary>
        protected virtual void HandleIsDoingFreeSpinsUpdated(bool isDoingFreeSpins)
        {
            FreeSpinsActive = isDoingFreeSpins;

            StartCoroutine(DoHandleIsDoingFreeSpinsUpdated(isDoingFreeSpins));
        }

        /// <summary>
        /// Sequences the tabs: entering free spins first closes the autospin tab and waits
        /// TabCloseTime if autospinning, then opens the free-spin tab; leaving closes the free-spin
        /// tab and, if autospin is still running, reopens the autospin tab after the same delay.
        /// </summary>
        private IEnumerator DoHandleIsDoingFreeSpinsUpdated(bool isDoingFreeSpins)
        {
            if (isDoingFreeSpins)
            {
                if (((ISGClient)Client).Slots.Interface.IsAutoSpinning)
                {
                    AutospinTabAnimator.SetBool("isOpen", false);
                    yield return new WaitForSeconds(TabCloseTime);
                }
                FreeSpinsTabAnimator.SetBool("isOpen", true);
            }
            else
            {
                FreeSpinsTabAnimator.SetBool("isOpen", false);
                if (((ISGClient)Client).Slots.Interface.IsAutoSpinning)
                {
                    yield return new WaitForSeconds(TabCloseTime);
                    AutospinTabAnimator.SetBool("isOpen", true);
                }
            }
        }

        protected virtual void HandleNumFreeSpinUpdated (int freeSpinCount)
        {
            FreeSpinsRemaining.text = freeSpinCount.ToString ();
        }

        // When our game client tells us that there's insufficient funds...
        protected virtual void HandleInsufficientFunds (ISGSlotGameInterface slotInterface)
        {
            // Don't show if we're going to stop spinning anyway.
            if (((ISGClient) Client).Slots.Interface.IsAutoSpinning)
            {
                return;
            }

            // Any earlier pending funds-popup coroutine is cancelled so only one popup is queued.
            if (HandleInsufficientFundsCoroutine != null)
            {
                StopCoroutine (HandleInsufficientFundsCoroutine);
            }

            HandleInsufficientFundsCoroutine = StartCoroutine (DoHandleInsufficientFunds ());
        }

        /// <summary>
        /// Opens the out-of-coins popup before a spin when credits cannot cover the total bet and
        /// either the shop feature flag or overrideShow allows it: with 400 credits and a 500 bet
        /// it opens, with 500 credits it does not.
        /// </summary>
        public void ShowOutOfCoinsBeforeSpin(bool overrideShow)
        {
            if(Client.HSPlayer.Credits < ((ISGClient) Client).Slots.Interface.TotalBet)
            {
                if(Client.ShopFeaturesModel.ShowOOCBeforeSpin || overrideShow)
                {
                    if (HandleInsufficientFundsCoroutine != null)
                    {
                        StopCoroutine (HandleInsufficientFundsCoroutine);
                    }

                    HandleInsufficientFundsCoroutine = StartCoroutine (DoHandleInsufficientFunds ());
                }
            }
        }

        // Sets our game state appropriately if there's not enough money.
        protected virtual IEnumerator DoHandleInsufficientFunds ()
        {
            // Waits for the gate to drop, then stops autospin, hooks a close handler that lowers
            // the gate, raises the gate and opens the popup, so gated spin and dashboard state
            // changes wait until the popup is dismissed.
            while (StoppedByOutsideForces)
            {
                yield return null;
            }

            // Dialog
            UnityAction<GameObject> HandleOnClose = delegate(GameObject popup) {
                StoppedByOutsideForces = false;
            };

			CheckAutospinStop ();
            insuffiecientFundsRequest.OnClose += HandleOnClose;

            StoppedByOutsideForces = true;
            insuffiecientFundsRequest.HandleOnClick ();
        }

        /// <summary>
        /// Jackpot setup waits for the load event because it reads Info.ID from the interface.
        /// </summary>
        protected void HandleOnGameLoaded(ISGSlotGameInterface a_Interface)
        {
            InitJackpot();
        }

        /// <summary>
        /// Cash-out is ignored during a spin or autospin; otherwise it is forwarded and recorded as
        /// a breadcrumb.
        /// </summary>
        public void HandleCashOut()
        {
            // If we're not in a spin or autospin...
            if (!((ISGClient) Client).Slots.Interface.IsSpinning && !((ISGClient) Client).Slots.Interface.IsAutoSpinning)
            {
                // Cash out.
                ((ISGClient) Client).Slots.Interface.CashOut ();
                Client.CrittercismService.LeaveBreadcrumb("Player cashed out");
            }
        }
        // Handler for the home button.
        public void HandleLobbyReloadEvent(HSReloadLobbyEvent evt)
        {
            ((ISGClient) Client).Slots.Interface.Unload ();
            // Destroying the dashboard runs OnDestroy, which detaches its listeners and resets the
            // slot interface.
            Destroy(gameObject);
        }
        public void HandleReloadGameEvent(HSReloadGameEvent evt)
        {
            ((ISGClient) Client).Slots.Interface.Unload ();

            // Reloading the game also asks other listeners to reset player records before the
            // dashboard is destroyed.
            Broadcast(new HSResetPlayerRecordsEvent());

            Destroy(gameObject);
        }

        protected void HandleLoadSlotGameEvent(HSLoadSlotGameEvent request)
        {

            ((ISGClient) Client).Slots.Interface.Unload ();
            // Loading another slot unloads this one and destroys its dashboard in the same way as
            // returning to the lobby.
            Destroy(gameObject);
        }

        public void HandlePuchaseCompleteEvent(HSPurchaseEvent evt)
        {
            // Only completed purchases play the coin particles and, if assigned, the collect
            // sound.
            if(evt.Type != HSPurchaseEventType.Completed)
            {
                return;
            }

            CoinPurchaseSlotView.Play();
            if (CollectCoins != null)
            {
                CollectCoins.Play();
            }
        }

        protected void HandleHideBankrollEvent(HSHideBankrollEvent evt)
        {
            if(evt.bankrollToggle)
            {
                // Hiding only zeroes the text's alpha, so bankroll updates keep writing to the
                // invisible text.
                Bankroll.color = new Vector4(1f, 1f, 1f, 0f);
            }
            else
            {
                Bankroll.color = new Vector4(1f, 1f, 1f, 1f);
            }
        }

        protected void HandleDashboardInputToggleEvent(HSHandleDashboardInputToggleEvent evt)
        {
            // Unlocking clears the lock before the toggle call, so the buttons are applied. Locking
            // applies the buttons first and then sets the lock.
            if (evt.interactive)
                lockDashUntilReleased = false;

            HandleDashboardInputToggle(evt.interactive, 
                                       evt.interactive, 
                                       evt.interactive, 
                                       evt.interactive, 
                                       evt.interactive, 
                                       evt.interactive, 
                                       evt.interactive, 
                                       evt.interactive, 
                                       evt.interactive);

            lockDashUntilReleased = !evt.interactive;
        }

        /// <summary>
        /// Restarts the spin-state coroutine, so if several states arrive while the gate is up only
        /// the newest is applied.
        /// </summary>
        protected void HandleSpinStateChanged (ISGSlotGameInterface slotInterface, ISGSlotGameInterfaceSpinState newState)
        {
            if (SpinStateChangeCoroutine != null)
            {
                StopCoroutine (SpinStateChangeCoroutine);
            }

            SpinStateChangeCoroutine = StartCoroutine (DoHandleSpinStateChanged (slotInterface, newState));
        }

        protected IEnumerator DoHandleSpinStateChanged (ISGSlotGameInterface slotInterface, ISGSlotGameInterfaceSpinState newState)
        {
            while (StoppedByOutsideForces)
            {
                yield return null;
            }

            switch (newState)
            {
                // Idle clears the roll-up flag, re-enables the dashboard and restarts the spin
                // button effect.
                case ISGSlotGameInterfaceSpinState.Idle:
                    {
                        BankrollRollingUp = false;

                        SetDashboardState(DashboardStates.Enabled);

                        SpinButtonEmbers.Play();
                    }
                    break;
                // Outside autospin the spin button is swapped for the stop button for the length
                // of the spin; during autospin the AutoSpin game state has already shown the stop
                // button.
                case ISGSlotGameInterfaceSpinState.Spinning:
                    {
                        BankrollRollingUp = false;

                        SetDashboardState(DashboardStates.Spinning);

                        if (!((ISGClient)Client).Slots.Interface.IsAutoSpinning)
                        {
                            SpinButton.gameObject.SetActive(false);
                            StopButton.gameObject.SetActive(true);
                        }

                        SpinButtonEmbers.Stop();
                    }
                    break;
                case ISGSlotGameInterfaceSpinState.Stopping:
                    {
                        SetDashboardState(DashboardStates.Spinning);
                        
                        BankrollRollingUp = false;
                    }
                    break;
                // Roll-up keeps the dashboard in spinning mode but turns the stop button into a
                // repeat-bet trigger through BankrollRollingUp, and swaps the spin button back
                // when not autospinning.
                case ISGSlotGameInterfaceSpinState.RollingUp:
                    {
                        SetDashboardState(DashboardStates.Spinning);

                        BankrollRollingUp = true;

                        if (!((ISGClient)Client).Slots.Interface.IsAutoSpinning)
                        {
                            SpinButton.gameObject.SetActive(true);
                            StopButton.gameObject.SetActive(false);

                            SpinButtonEmbers.Stop();
                        }
                    }
                    break;
                // Disabled is applied before the gate is raised: StartCoroutine runs
                // DoSetDashboardState up to its first yield at once, so with the gate still down
                // input is disabled immediately. Raising the gate first would hold the Disabled
                // state until the submission lowered it.
                case ISGSlotGameInterfaceSpinState.Submitting:
                    {
                        SetDashboardState(DashboardStates.Disabled);
                        StoppedByOutsideForces = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Clears the refund guard for this spin, announces the submission and runs it in a
        /// coroutine; onSubmitted is passed on and later called with the outcome by the completion
        /// handler.
        /// </summary>
        protected virtual void HandleDoSubmitSpin (ISGSlotGameInterface slotInterface, UnityAction<bool> onSubmitted)
        {
            alreadyRefundedSpin = false;
            ((ISGBroadcaster) Client).Broadcast(new HSSpinSubmitInitiated());

            StartCoroutine(DoSubmitSpin(slotInterface, onSubmitted));
        }

        /// <summary>
        /// Builds a spin request from the template, fills it from the player and interface,
        /// broadcasts it and polls until it is done. Exceptions go through HandleSpinSubmitFailed
        /// and completion through HandleSpinSubmitted; both end in CheckValidSpinCompletedHandler
        /// with true or false, the failure case only after the error popup closes.
        /// </summary>
        protected virtual IEnumerator DoSubmitSpin (ISGSlotGameInterface slotInterface, UnityAction<bool> onSubmitted)
        {
            // Actually split up the logic for spinning into submitting the spin and checking if it's a valid spin.
            HSSpinRequest submitRequest = Instantiate(spinRequestObject) as HSSpinRequest;

            // Runs once the spin is judged: hides the spinner and resumes paused spin popups, then
            // on failure reports and refunds, and on success reports the result, opens the big-win
            // popup if earned and checks for out-of-coins.
            UnityAction<bool> CheckValidSpinCompletedHandler = delegate(bool success) {

                Broadcast(new HSLoadingSpinnerHideEvent());
                Broadcast(new HSSpinPopupUnpauseEvent());

                if (!success)
                {
                    ((ISGBroadcaster) Client).Broadcast(new HSSpinSubmitFailed());
                    // Lowering the gate lets coroutines held since Submitting run again; the
                    // refund then sets the interface money to credits plus the total bet, so 9500
                    // credits and a 500 bet give 10000.
                    StoppedByOutsideForces = false;

					// Refund the bet only once.
					if(!alreadyRefundedSpin){
                    ((ISGClient)Client).Slots.Interface.InsertMoney(Client.HSPlayer.Credits + ((ISGClient)Client).Slots.Interface.TotalBet);
					alreadyRefundedSpin = true;
					}

                    onSubmitted(success);
                }
                else
                {
                    // If we had a win...
                    if (CheckHitBigWin(submitRequest))
                    {
                        ((ISGBroadcaster) Client).Broadcast(new HSSpinSubmitComplete (((ISGClient) Client).Slots.Interface.WinAmount, ((ISGClient) Client).Slots.Interface.BetAmounts[0], true, activeBonuses > 0, FreeSpinsActive));

                        // We call the big win popup and let it determine if it is actually required
                        HandleBigWin (submitRequest);

                        // Aaand trigger the game rate popup
                        if(Client.AppRate != null && Client.AppRate.FeedbackChoices != null && AppReviewPopupRequestController != null && !Client.HSPlayer.alreadyShownRateMe)
                        {
                            // The rating popup follows a big win only when feedback choices exist,
                            // the controller is assigned and the player has not seen it before.
                            AppReviewPopupRequestController.HandleOnClick();
                        }

                        // Tell the slot machine that we're done handling our spin.
                        onSubmitted (success);


                    }
                    else
                    {
                        ((ISGBroadcaster) Client).Broadcast(new HSSpinSubmitComplete (((ISGClient) Client).Slots.Interface.WinAmount, ((ISGClient) Client).Slots.Interface.BetAmounts[0], false, activeBonuses > 0, FreeSpinsActive));

                        // Not actually in a spin.
                        StoppedByOutsideForces = false;

                        // Otherwise, we're done immediately.
                        onSubmitted (success);
                    }

                    // Only successes reach the out-of-coins check and the end of the Spin
                    // transaction; on a big win the gate stays raised until the big-win popup
                    // closes or reports an error.
                    ShowOutOfCoinsBeforeSpin(false);
                    Client.CrittercismService.EndTransaction ("Spin");
                }
            };

            // Similarly, ahandle complete and error events for the spin.
            UnityAction ItemStartedHandler = delegate() {};
            UnityAction<float> ItemProgressHandler = delegate(float progress) {};
            // Exceptions from the request take the failure path, while the completion handler
            // judges the response and can still fail it.
            UnityAction<Exception> ItemErrorHandler = delegate(Exception e) {
                HandleSpinSubmitFailed(slotInterface, CheckValidSpinCompletedHandler, e);
            };
            UnityAction ItemCompleteHandler = delegate() {
                HandleSpinSubmitted(slotInterface, (HSSpinResponse)submitRequest.Response, CheckValidSpinCompletedHandler, onSubmitted);
            };

            // Tell the Game Client That the Spin was Submitted to the Server

            submitRequest.Player = Client.HSPlayer.ID;
			// The request carries the game, total bet, accumulated payout as credits won and line
			// bet; CheckHitBigWin later compares its won and bet values.
			submitRequest.Game = ((ISGClient)Client).Slots.Interface.Info.ID;
			submitRequest.CreditsBet = ((ISGClient)Client).Slots.Interface.TotalBet;
			submitRequest.CreditsWon = ((ISGClient)Client).Slots.Interface.AccumulatedPayout;
			submitRequest.LineBet = ((ISGClient)Client).Slots.Interface.BetPerLine;

            submitRequest.LifetimeSpins = Client.HSPlayer.LifetimeSpins;
            submitRequest.LifetimePayouts = Client.HSPlayer.TotalLifetimePayouts;

            submitRequest.OnStarted.AddListener(ItemStartedHandler);
            submitRequest.OnProgress.AddListener(ItemProgressHandler);
            submitRequest.OnException.AddListener(ItemErrorHandler);
            submitRequest.OnComplete.AddListener(ItemCompleteHandler);

            // After broadcasting, the coroutine only polls IsDone; the handlers attached above
            // deal with the outcome.
            Broadcast(submitRequest);

            // The spinner is broadcast once, on the frame the countdown first reaches zero: with
            // the default 2, a request still open two seconds after sending shows it, and the
            // completion or failure path hides it.
            float spinSubmitTimer = TimeBeforeSpinnerIsShown;

            while (!submitRequest.IsDone)
            {
                if(spinSubmitTimer > 0)
                {
                    spinSubmitTimer -= Time.deltaTime;

                    if(spinSubmitTimer <= 0)
                    {
                        Broadcast(new HSLoadingSpinnerShowEvent(string.Empty, string.Empty));
                    }
                }

                yield return null;
            }

            // Listeners are detached once the request is done, since each spin builds its own
            // request and handlers.
            submitRequest.OnStarted.RemoveListener(ItemStartedHandler);
            submitRequest.OnProgress.RemoveListener(ItemProgressHandler);
            submitRequest.OnException.RemoveListener(ItemErrorHandler);
            submitRequest.OnComplete.RemoveListener(ItemCompleteHandler);
        }

        protected virtual void HandleSpinSubmitFailed (ISGSlotGameInterface slotInterface, UnityAction<bool> checkValidSpinCompleted, Exception ex)
        {
            DoHandleSpinSubmitFailed(slotInterface, checkValidSpinCompleted, ex);
        }

        // Handles the result of a spin submit.
        protected virtual void HandleSpinSubmitted (ISGSlotGameInterface slotInterface, HSSpinResponse response, UnityAction<bool> checkValidSpinCompleted, UnityAction<bool> onSubmitted)
        {
            // A missing response, a spin the server marks invalid, or one flagged for retry all
            // take the failure path with an SGException.
            if(response == null || response.IsValidSpin == false || response.Retry)
            {
                DoHandleSpinSubmitFailed(slotInterface, checkValidSpinCompleted, new SGException("Server Rejected Submit Spin!"));
                return;
            }
            else
            {
            //as for handling the spin itself, indicate that the spin has been checked without errors.
            checkValidSpinCompleted(true);
            }


        }

        /// <summary>
        /// Records the failure, hides the spinner and shows an error popup; the spin is resolved as
        /// failed, with its refund, only when the player closes that popup.
        /// </summary>
        protected virtual void DoHandleSpinSubmitFailed (ISGSlotGameInterface slotInterface, UnityAction<bool> checkValidSpinCompleted, Exception ex)
        {
            Client.CrittercismService.FailTransaction("Spin");
            Client.CrittercismService.LogHandledException(ex);

            UnityAction<ErrorPopupReturnState> OnClose = delegate(ErrorPopupReturnState state) {
                checkValidSpinCompleted(false);
            };

            // Turn off HS Waiting to spinner.
            Broadcast(new HSLoadingSpinnerHideEvent());

            HSShowErrorPopupEvent lostConnectionPopup = new HSShowErrorPopupEvent("Uh Oh!", "Something went wrong with your last spin. We've refunded your bet.", Client.GetErrorCodeForType(ex), ex);

            lostConnectionPopup.OnClose = OnClose;
            Broadcast(lostConnectionPopup);
        }

        /// <summary>
        /// Restarts the game-state coroutine so, as with spin states, only the newest state is
        /// applied once the gate drops.
        /// </summary>
        protected void HandleStateChanged (ISGSlotGameInterface slotInterface, ISGSlotGameInterfaceState newState, ISGSlotGameInterfaceState oldState)
        {
            if (StateChangeCoroutine != null)
            {
                StopCoroutine (StateChangeCoroutine);
            }

            StateChangeCoroutine = StartCoroutine (DoHandleStateChanged (slotInterface, newState, oldState));
        }

        protected IEnumerator DoHandleStateChanged (ISGSlotGameInterface slotInterface, ISGSlotGameInterfaceState newState, ISGSlotGameInterfaceState oldState)
        {
            while (StoppedByOutsideForces)
            {
                yield return null;
            }

            switch (newState)
            {
                // Hidden and Paychart disable input; Normal, FreeSpin, Bonus and AutoSpin enable
                // it, with Normal showing the spin button and AutoSpin the stop button.
                case ISGSlotGameInterfaceState.Hidden:
                    {
                        SetDashboardState(DashboardStates.Disabled);
                    }
                    break;
                case ISGSlotGameInterfaceState.Normal:
                    {
                        SetDashboardState(DashboardStates.Enabled);

                        SpinButton.gameObject.SetActive(true);
                        StopButton.gameObject.SetActive(false);
                    }
                    break;
                case ISGSlotGameInterfaceState.FreeSpin:
                    {
                        SetDashboardState(DashboardStates.Enabled);
                    }
                    break;
                case ISGSlotGameInterfaceState.Bonus:
                    {
                        SetDashboardState(DashboardStates.Enabled);
                    }
                    break;
                case ISGSlotGameInterfaceState.AutoSpin:
                    {
                        SetDashboardState(DashboardStates.Enabled);
                        
                        SpinButton.gameObject.SetActive(false);
                        StopButton.gameObject.SetActive(true);
                    }
                    break;
                case ISGSlotGameInterfaceState.Paychart:
                    {
                        SetDashboardState(DashboardStates.Disabled);
                    }
                    break;
            }
        }

        /// <summary>
        /// Applies a dashboard state through a restartable coroutine, so a newer state cancels an
        /// older one still waiting on the gate.
        /// </summary>
        protected void SetDashboardState(DashboardStates state)
        {
            if (SetDashboardStateCoroutine != null)
            {
                StopCoroutine (SetDashboardStateCoroutine);
            }

            SetDashboardStateCoroutine = StartCoroutine (DoSetDashboardState (state));
        }

        protected IEnumerator DoSetDashboardState(DashboardStates state)
        {
            while (StoppedByOutsideForces)
            {
                yield return null;
            }

            switch (state)
            {
                case DashboardStates.Disabled:
                {
                    // While paycharts are shown the two paychart buttons keep their current
                    // interactability, so they stay usable if they were; otherwise every control
                    // is disabled and spin popups are paused.
                    HandleDashboardInputToggle(false,
                                               false,
                                               false,
                                               false,
                                               false,
                                               false,
                                               false,
                                               ((ISGClient) Client).Slots.Interface.IsViewingPaycharts ? PaychartsButton.interactable : false,
                                               ((ISGClient) Client).Slots.Interface.IsViewingPaycharts ? PaychartsTextButton.interactable : false);

                    if (!((ISGClient)Client).Slots.Interface.IsViewingPaycharts)
                    {
                        Broadcast(new HSSpinPopupPauseEvent());
                    }
                }
                break;
                case DashboardStates.Enabled:
                {
                    // Enabling is skipped while a spin is running, so a state change mid-spin
                    // cannot unlock bet or buy buttons; during autospin the paychart buttons keep
                    // their current state.
                    if (!((ISGClient) Client).Slots.Interface.IsSpinning)
                    {
                        HandleDashboardInputToggle(true,
                                                   true,
                                                   true,
                                                   true,
                                                   true,
                                                   true,
                                                   true,
                                                   ((ISGClient) Client).Slots.Interface.IsAutoSpinning ? PaychartsButton.interactable : true,
                                                   ((ISGClient) Client).Slots.Interface.IsAutoSpinning ? PaychartsTextButton.interactable : true);
                    }
                }
                break;
                case DashboardStates.Spinning:
                {
                    // While spinning only the spin button remains interactive, and spin popups are
                    // paused.
                    Broadcast(new HSSpinPopupPauseEvent());            

                    HandleDashboardInputToggle(false,
                                               false,
                                               true,
                                               false,
                                               false,
                                               false,
                                               false,
                                               false,
                                               false);
                }
                break;
            }
        }

        /// <summary>
        /// Single setter for the nine controls; nothing changes while lockDashUntilReleased is
        /// true. The cached spin, buy and sale buttons are null-checked, while the other six fields
        /// must be assigned.
        /// </summary>
        protected void HandleDashboardInputToggle(bool homeBtn, bool settingsBtn, bool spinBtn, bool buyBtn, bool saleBtn, bool incBetBtn, bool decBetBtn, bool paychartBtn, bool paychartTextBtn)
        {
            if(!lockDashUntilReleased)
            {
                HomeButton.interactable = homeBtn;
                SettingsButton.interactable = settingsBtn;
                if(spinButton)
                    spinButton.interactable = spinBtn;
                if(buyButton)
                    buyButton.interactable = buyBtn;
                if(saleButton)
                    saleButton.interactable = saleBtn;
                IncBetButton.interactable = incBetBtn;
                DecBetButton.interactable = decBetBtn;
                PaychartsButton.interactable = paychartBtn;
                PaychartsTextButton.interactable = paychartTextBtn;
            }
        }

        /// <summary>
        /// Ignored while a spin is in progress; otherwise asks the interface to hide its help pages
        /// if they are shown, or show them if not.
        /// </summary>
        public void TogglePaycharts()
        {
            if (((ISGClient)Client).Slots.Interface.IsSpinInProgress)
            {
                return;
            }

            if (((ISGClient)Client).Slots.Interface.IsViewingPaycharts)
            {
                ((ISGClient) Client).Slots.Interface.HideHelp();
            }
            else
            {
                ((ISGClient) Client).Slots.Interface.ShowHelp();
            }
        }

        protected void HandleViewingPaycharts(bool isViewing)
        {
            if (isViewing)
            {
                ShowPaycharts();
            }
            else
            {
                HidePaycharts();
            }
        }

        /// <summary>
        /// Enables the paytable input blocker, swaps the middle panel for the paychart panel, ends
        /// autospin and disables the dashboard before reporting the view.
        /// </summary>
        public void ShowPaycharts()
        {
            paytableInputBlocker.enabled = true;

            if(MiddlePanel)
                MiddlePanel.SetActive(false);
            if(PaychartsPanel)
                PaychartsPanel.SetActive(true);

            CheckAutospinStop();

            SpinButtonEmbers.Stop();

            SetDashboardState(DashboardStates.Disabled);

            HSAnalyticsEvent payEvent = new HSAnalyticsEvent("SlotShowPaycharts");
            payEvent.SetProperty("click_location", "slot");
            Broadcast(payEvent);
        }

        /// <summary>
        /// Reverses ShowPaycharts; the Enabled state it requests applies nothing if a spin is
        /// running.
        /// </summary>
        public void HidePaycharts()
        {
            paytableInputBlocker.enabled = false;

            if(MiddlePanel)
                MiddlePanel.SetActive(true);
            if(PaychartsPanel)
                PaychartsPanel.SetActive(false);

            SpinButtonEmbers.Play();

            SetDashboardState (DashboardStates.Enabled);
        }

        public void MovePaychartsPrevious()
        {
            ((ISGClient) Client).Slots.Interface.PreviousHelpPage();
        }

        public void MovePaychartsNext()
        {
            ((ISGClient) Client).Slots.Interface.NextHelpPage();
        }

        /// <summary>
        /// Resumes a paused autospin run only when spins remain and no bonus is active, reopening
        /// the remaining-spins tab.
        /// </summary>
        protected void HandleAutospinResume(HSResumeAutospinsEvent evnt)
        {
            if (((ISGClient) Client).Slots.Interface.AutoSpinsRemaining > 0 && activeBonuses <= 0)
            {
                ((ISGClient) Client).Slots.Interface.RestartAutoSpinning();
                AutospinTabAnimator.SetBool("isOpen", true);
            }
        }

        /// <summary>
        /// Pushes the player's current credits into the slot interface whenever the player model
        /// updates.
        /// </summary>
        protected virtual void HandlePlayerUpdated()
        {
            ((ISGClient) Client).Slots.Interface.InsertMoney (Client.HSPlayer.Credits);
        }

        /// <summary>
        /// Applies a level-up: copies the new autospin tiers, replaces the bet list while keeping
        /// the bet nearest the current one, animates the level-up credits, reports loyalty progress
        /// and rebuilds the autospin buttons.
        /// </summary>
        protected virtual void HandlePlayerLevelUp()
        {
            Client.HSPlayer.AutoSpinTiers = Client.LevelUp.AutoSpinTiers;
            ((ISGClient) Client).Slots.Interface.SetBetPerLineAmounts(Client.LevelUp.HSBetAmounts, GetClosestBetFromList(Client.LevelUp.HSBetAmounts, ((ISGClient)Client).Slots.Interface.BetPerLine));

            // Counts up from credits minus the level-up reward to the current credits: 50000
            // credits with a 10000 reward run from 40000 to 50000.
            StartCoroutine(StartBankrollCountUp(Client.HSPlayer.Credits - Client.LevelUp.Credits, Client.HSPlayer.Credits));

            if(Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null)
            {
                HSAnalyticsEvent analytics = new HSAnalyticsEvent("LoyaltyLevelUp");
                analytics.SetProperty("value", Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.levelUpRewardsPoints);
                analytics.SetProperty("level", Client.HSPlayer.Level.SlotLevel.Value);
                ((ISGBroadcaster)Client).Broadcast(analytics);
            }

            AutospinButtonSetup();
        }

        /// <summary>
        /// Returns -1 for an empty list, the sole entry for a single item, and otherwise the entry
        /// of the level-up bet list nearest lastBet. Ties keep the earlier entry: with 100, 200 and
        /// 500, a last bet of 300 gives 200 and one of 150 gives 100.
        /// </summary>
        protected long GetClosestBetFromList(long[] betAmounts, long lastBet)
        {
            if(Client.LevelUp.HSBetAmounts.Length <= 0)
            {
                return -1;
            }

            long closestValue = Client.LevelUp.HSBetAmounts[0];

            if(Client.LevelUp.HSBetAmounts.Length == 1)
            {
                return Client.LevelUp.HSBetAmounts[0];
            }

            for(int i = 1; i < Client.LevelUp.HSBetAmounts.Length; i++)
            {
                var replacementValue = Client.LevelUp.HSBetAmounts[i];

                if(Math.Abs(lastBet - replacementValue) < Math.Abs(lastBet - closestValue))
                {
                    closestValue = replacementValue;
                }
            }

            return closestValue;
        }

        /// <summary>
        /// Opens at most one unlock popup per flagged lock entry, then refreshes the coming-soon
        /// slot.
        /// </summary>
        protected virtual void HandleGameUnlockedUpdated()
        {
            HSSlotData slotData;

            foreach (KeyValuePair<string, HSGameLockInstanceModel> entry in Client.GameLockingModel.GameLockInstances)
            {
                if (entry.Value.UnlockPopup != null && entry.Value.UnlockPopup.ShowPopup)
                {
                    // Clearing ShowPopup first means each unlock is handled once even if the model
                    // updates again.
                    entry.Value.UnlockPopup.ShowPopup = false;

                    slotData = null;
                    // Keys are game ids held as text; Int32.Parse throws on a key that is not a
                    // number.
                    Client.gameListClient.TryGetValue(Int32.Parse(entry.Key), out slotData);

                    if (slotData != null)
                    {
                        HSAnalyticsEvent analytics = new HSAnalyticsEvent("SlotUnlocked");
                        analytics.SetProperty("slot_unlocked", true);
                        analytics.SetProperty("slot_type", slotData.GameBrand);
                        analytics.SetProperty("slot_name", slotData.ShortName);
                        Broadcast(analytics);
                    }

                    var suppressUnlock = false;

                    if(Client.FirstTimeUserModel.Flags != null)
                    {
                        suppressUnlock = Client.FirstTimeUserModel.Flags.Contains("suppress_slot_unlock");
                    }

                    // The popup needs the unlocked slot to be on the slot track, to be the slot
                    // that was coming soon before this update, and no suppress flag; analytics are
                    // sent for any known slot regardless.
                    if (slotData != null && Client.GameIsInSlotTrack(slotData.Id) && comingSoonSlotData != null && comingSoonSlotData.Id == slotData.Id && !suppressUnlock)
                    {
                        Client.HSPlayer.lastUnlockedSlotData = slotData;
                        SlotUnlockedRequest.HandleOnClick();
                    }


                }
            }

            // Refreshing only after the loop keeps the comparison above against the previous
            // coming-soon slot.
            Client.GetNextSlotToUnlockData(out comingSoonSlotData);
        }

        protected void HandleSlotUnlockPopup(HSSlotUnlockedAssetRequest request)
        {
            SlotComingSoonPopupShown = true;
        }

        /// <summary>
        /// A big win is when credits won reach the bet times the configured threshold: a 1000 bet
        /// with threshold 10 needs 10000 won, and exactly 10000 counts.
        /// </summary>
        protected virtual bool CheckHitBigWin(HSSpinRequest submitRequest)
        {
            return submitRequest.CreditsWon >= submitRequest.CreditsBet * Client.VisibleConfigModel.BigWinThreshold;
        }

        // Moved BigWin logic to a popup request controller triggered from the dashboard controller.
        protected virtual void HandleBigWin (HSSpinRequest submitRequest)
        {
            // Popup Done.
            UnityAction<GameObject> HandleOnClose = delegate(GameObject popup) {
                // Closing the popup lowers the gate that DoSubmitSpin left raised for this big
                // win.
                StoppedByOutsideForces = false;
            };

            // Popup Error.
            UnityAction removeErrorListener = null;
            // The error handler detaches itself through removeErrorListener, which is declared
            // beforehand so this delegate can refer to it before it is assigned.
            UnityAction<Exception> onBigWinPopupError = delegate(Exception ex) {
                removeErrorListener();

                StoppedByOutsideForces = false;
            };

            removeErrorListener = delegate() {
                bigWinRequest.OnError.RemoveListener(onBigWinPopupError);
            };

            bigWinRequest.winAmount = submitRequest.CreditsWon;
            bigWinRequest.OnClose = HandleOnClose;

            // big win popup is straight up configure error like, a canceled asset request is not a big win.
            bigWinRequest.OnError.AddListener(onBigWinPopupError);

            // The request is given the win amount and callbacks before the click that opens the
            // popup.
            bigWinRequest.HandleOnClick();
        }

        /// <summary>
        /// Locking input raises the gate and ends autospin; HSUnlockSlotInputEvent lowers the gate
        /// again.
        /// </summary>
        protected void HandleLockSlotInput(HSLockSlotInputEvent request)
        {
            StoppedByOutsideForces = true;

            CheckAutospinStop();
        }

        protected void HandleUnlockLockSlotInput(HSUnlockSlotInputEvent request)
        {
            StoppedByOutsideForces = false;
        }

        /// <summary>
        /// Fills up to five autospin buttons with the highest tiers: the buttons are reversed and
        /// the last five tiers go to them in order. With seven tiers, tiers 2 to 6 fill buttons 0
        /// to 4; with three tiers only buttons 0 to 2 are set and the rest keep their previous
        /// values.
        /// </summary>
        protected virtual void AutospinButtonSetup() {
            if (AutospinPanel == null)
            {
                return;
            }

            HSAutospinButtonController [] buttons = AutospinPanel.GetComponentsInChildren<HSAutospinButtonController> ();
            Array.Reverse(buttons);
            int totalAmount = Client.HSPlayer.AutoSpinTiers.Length;
            int minimum = (int) Mathf.Clamp (totalAmount - 5, 0, int.MaxValue);
            for (int i = minimum, j = 0; i < totalAmount && j < 5; ++i, ++j)
            {
                buttons[j].numSpins = Client.HSPlayer.AutoSpinTiers[i];
                buttons[j].SetDisplayText (Client.HSPlayer.AutoSpinTiers[i].ToString ());
                buttons[j].GetComponent<Button> ().interactable = true;
            }
        }

        /// <summary>
        /// Shows the coming-soon slider exactly five levels before the next slot unlocks unless
        /// suppressed: with the next unlock at level 20 and the player at 15, the text reads the
        /// slot's upper-cased name followed by "Unlocks at Level 20!". The local result leaves the
        /// comingSoonSlotData field untouched.
        /// </summary>
        public void CheckSlockUnlockSliderShow()
        {
            HSSlotData comingSoonSlotData;

			int nextSlotLevel = Client.GetNextSlotToUnlockData(out comingSoonSlotData);

            if (comingSoonSlotData != null)
            {
                int level = Client.HSPlayer.Level.SlotLevel.Value;
                var suppressUnlock = false;
                
                if(Client.FirstTimeUserModel.Flags != null)
                {
                    suppressUnlock = Client.FirstTimeUserModel.Flags.Contains("suppress_slot_unlock");
                }
                
                if (nextSlotLevel-5 == level && !suppressUnlock)
                {
                    if(SlotUnlockComingSoonAnimator != null)
                    {
                        SlotUnlockComingSoonAnimator.SetBool("isOpen", true);
                        // Loading the timer lets Update close the slider after
                        // SlotUnlockSliderActiveTime seconds.
                        SlotUnlockSliderTimer = SlotUnlockSliderActiveTime;
                    }

                    if(SlotUnlockComingSoonText != null)
                    {
                        SlotUnlockComingSoonText.text = comingSoonSlotData.Name.ToUpper() + " Unlocks at Level " + nextSlotLevel.ToString() + "!";
                    }
                }
            }
        }

        /// <summary>
        /// Loads the jackpot top bar and offers the jackpot bet popup only for games that have a
        /// jackpot while jackpots are enabled in the config.
        /// </summary>
        private void InitJackpot()
        {
            if(((ISGClient) Client).Slots.Interface.Info != null
                && Client.JackpotController.IsGameHasJackpot(((ISGClient) Client).Slots.Interface.Info.ID)
                && Client.VisibleConfigModel.JackpotsEnabled == true)
            {
                LoadJackpotTopBar();
                ShowJackpotBetPopup();
            }
        }

        /// <summary>
        /// Requests the top bar asset; when the instance arrives its controller is kept for
        /// eligibility hints and for OnDestroy, and is initialized with the game id.
        /// </summary>
        public void LoadJackpotTopBar()
        {
            SGAssetServiceLoadRequest request = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            UnityAction<GameObject, int> OnCompleteTopbar = delegate(GameObject topBarInstance, int index) {
                m_JackpotTopBarController = topBarInstance.GetComponent<HSJackpotTopBarController>();
                m_JackpotTopBarController.Init(((ISGClient)Client).Slots.Interface.Info.ID);
            };
            request.Add(new SGAssetServiceLoadRequest.Item("HSJackpotTopBar", true, 1, false, OnCompleteTopbar));

            StartCoroutine(DoLoadJackpotTopBar(request));
        }

        /// <summary>
        /// Broadcasts the load request, waits until it is done and logs any exception it reported.
        /// </summary>
        protected IEnumerator DoLoadJackpotTopBar(SGAssetServiceLoadRequest request)
        {
            Exception ex = null;

            UnityAction<Exception> onRequestError = delegate(Exception e) {
                ex = e;
            };

            request.OnException.AddListener(onRequestError);

            Broadcast(request);

            while (!request.IsDone)
            {
                yield return null;
            }

            if (ex != null)
            {
                LogException(ex);
            }

            request.OnException.RemoveListener(onRequestError);
        }

        /// <summary>
        /// Looks up the game's jackpot instance under its id plus "_1" and opens the bet popup only
        /// when that instance lists dialog denominations; OnCloseCallback is set to CheckMinimumBet
        /// so the eligibility hint can be refreshed from the popup.
        /// </summary>
        private void ShowJackpotBetPopup()
        {
            HSClient hsClient = Client as HSClient;
            if(hsClient)
            {
                HSJackpotInstanceModel instance = hsClient.Jackpots.InstanceDict[((ISGClient)Client).Slots.Interface.Info.ID + "_1"];
                if(instance.DialogDenominationIndices != null)
                {
                    m_JackpotBetPopupRequestController.GameID = ((ISGClient) Client).Slots.Interface.Info.ID;
                    m_JackpotBetPopupRequestController.DialogDenominationIndices = instance.DialogDenominationIndices;
                    m_JackpotBetPopupRequestController.OnCloseCallback = CheckMinimumBet;
                    m_JackpotBetPopupRequestController.HandleOnClick();
                }
            }
        }

        /// <summary>
        /// Compares the total bet with the jackpot minimum and shows an eligible or not-eligible
        /// hint on the top bar. The per-line minimum is turned into whole units and multiplied by
        /// the slot's bet lines: 500 per line over 20 lines needs 100, so a total bet of 10000,
        /// which is 100 whole, is eligible.
        /// </summary>
        public void CheckMinimumBet(long totalBet)
        {
            if(Client.JackpotController == null)
            {
                return;
            }
            
            if(Client.JackpotController.IsGameHasJackpot(((ISGClient) Client).Slots.Interface.Info.ID))
            {
                long minimumBet = Client.JackpotController.GetJackpotMinimumBet(((ISGClient) Client).Slots.Interface.Info.ID) / 100 * Client.HSPlayer.slotToLoadData.BetLines;
            
                if(totalBet / 100 >= minimumBet)
                {
                    if(m_JackpotTopBarController != null)
                        m_JackpotTopBarController.ShowEligibleHint(EHSJackpotEligibleState.Eligible, minimumBet);
                }
                else
                {
                    if(m_JackpotTopBarController != null)
                        m_JackpotTopBarController.ShowEligibleHint(EHSJackpotEligibleState.NotEligible, minimumBet);
                }    
            }
        }

        /// <summary>
        /// Unity serializes only concrete UnityEvent subclasses, so these non-generic wrappers give
        /// float and Exception events a type it can serialize.
        /// </summary>
        [Serializable]
        protected class ProgressEvent : UnityEvent<float> { }

        [Serializable]
        protected class ErrorEvent : UnityEvent<Exception> { }

    }
}
