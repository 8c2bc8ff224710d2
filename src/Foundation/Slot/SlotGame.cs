/*
 * Serves as the base for slot games built on PhantomGame, fixing what subclasses must supply
 * (name, bet amounts, bankroll, analytics hooks) and providing shared static CONFIG flags and
 * collectables handling. Awake puts in a null collectables manager whenever CollectablesEnabled
 * returns false, which is the default. OnDestroy tears down analytics and the slot collectables
 * manager and turns anti-cheat back on.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot
{
    public abstract class SlotGame : PhantomGame
    {
        /// <summary>
        /// This is an optional manager set in the inspector. When it is missing, or when
        /// collectables are disabled, it is replaced by SGCollectablesManager.CreateNull.
        /// </summary>
        [SerializeField]
        private SGCollectablesManager m_ClientCollectableManager;
        [SerializeField]
        public Vector2 StageDimention = new Vector2(1280, 720);
        [SerializeField]
        public bool FitFullscreen = false;
        [SerializeField]
        public bool UsePhantomSpriteMeshRenderablePixelHack = false;


		/// <summary>
		/// These static flags are shared by every SlotGame. OnDestroy resets only
		/// CONFIG_AntiCheatEnabled, so the other flags keep their last value from one game to the
		/// next.
		/// </summary>
		public static bool CONFIG_enableSkillStops = false;
		public static bool CONFIG_waitingForServerResponse = false;
        public static bool CONFIG_handleCheatInputWithoutAltKey = true;
        public static bool CONFIG_byPassBonusRounds = false;
        public static bool CONFIG_drawSkittles = true;
        public static bool CONFIG_usingCredits = true;
        public static bool CONFIG_drawCaseTexture = true;

        public static bool CONFIG_AntiCheatEnabled = true;


        /// <summary>
        /// This getter never returns null, because a missing manager is replaced with the null
        /// instance on first read and kept for later reads.
        /// </summary>
        protected ISGCollectablesManager pClientCollectableManager
        {
            get
            {
                if (m_ClientCollectableManager == null)
                {
                    m_ClientCollectableManager = SGCollectablesManager.CreateNull();
                }
                return m_ClientCollectableManager;
            }
        }

        public ISGSlotCollectablesManager pSlotCollectablesManager
        {
            get { return m_pSlotCollectablesManager; }
        }
        private SGSlotCollectablesManager m_pSlotCollectablesManager = new SGSlotCollectablesManager();



		public bool bInstaSpinsEnabled = false;

        protected HydraSlotAnalytics slotAnalytics = null;
        protected RENNOTIA.Foundation.Anticheat.HydraValueTracker valueTracker = null;

        /// <summary>
        /// The value tracker is built in the constructor, so it exists before Awake or any subclass
        /// setup runs.
        /// </summary>
        public SlotGame()
        {
            valueTracker = new RENNOTIA.Foundation.Anticheat.HydraValueTracker();
        }
        public virtual float GetYCoordForTheTopOfDashboard()
        {
            return 0f;
        }

        public virtual PhantomRect GetWinMeterRect()
        {
            return new PhantomRect(0, 0, 1, 1);
        }

        public abstract string GetSlotName();
        public abstract void SetCustomGameSettings();
        public virtual void ApplyBetScaling(PhantomArrayList<long> newDenominations, long newDefaultBetPerLine) { }
        public abstract void SetBetPerLineAmounts(PhantomArrayList<long> amountsArray, long newDefaultBetPerLine);
        public abstract void AddBetPerLineAmount(long amount);
        protected virtual void LoadDenominations(PhantomArrayList<long> denominations) { }
        public abstract bool IsAMaxBetSpin();
        public virtual long GetTotalBetAmountGivenLineBet(long m_iBetPerLine)
        {
            return 0;
        }
        public abstract long GetBankroll();

        /// <summary>
        /// Teardown runs in this order: the log line, the analytics release, and the slot
        /// collectables manager notice. Anti-cheat is switched on last, so a game that disabled it
        /// does not leave it off for the next one.
        /// </summary>
        public virtual void OnDestroy()
        {
            Debug.Log("Destroying Game:" + GetSlotName());
            DeInitSlotAnalytics();
            pSlotCollectablesManager.OnSlotDestroy();
            CONFIG_AntiCheatEnabled = true;
        }

        protected abstract void InitSlotAnalytics();

        /// <summary>
        /// Does nothing if InitSlotAnalytics never set slotAnalytics.
        /// </summary>
        protected virtual void DeInitSlotAnalytics() 
        {
            if (slotAnalytics != null) 
            {
                slotAnalytics.OnDestroy ();
            }
        }

        protected abstract void RecordSlotAnalyticsThisSpin();

        public virtual bool CollectablesEnabled() { return false; }

        /// <summary>
        /// base.Awake runs first. With collectables disabled, a manager set in the inspector is
        /// swapped out with a warning, and an unset one gets the null instance without a warning.
        /// </summary>
        public override void Awake()                                                           
        {                                                                                      
            base.Awake();                
            if (!CollectablesEnabled())
            {
                if(m_ClientCollectableManager!=null)
                {
                    Debug.LogWarning("A Collectables manager was found on "+GetSlotName()+ " which has collectables disabled. Setting to Null Instance",this);
                }
                m_ClientCollectableManager = SGCollectablesManager.CreateNull();
            }
        }


    }
}
