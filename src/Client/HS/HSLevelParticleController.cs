/*
 * Drives the slot XP bar: fill scale, level text, level-up count-up, the bar colour and three fuse
 * particle systems. The lobby-entered and slot-started events run Setup, which caches fuse sizes,
 * subscribes to bet, experience and level-up changes (or to player updates), and places the
 * particle camera one frame later. Experience changes animate the fill in a coroutine that wraps
 * at full, counts the level up and shows LevelUpController, which Update hides after a set time.
 * Every LevelPercentage assignment re-picks the active fuse and bar colour by progress band, and
 * BetPercentage and LevelRising resize the active fuse.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

namespace RENNOTIA.Client.HS
{ 
	public class HSLevelParticleController : HSParticleSystemController
	{
        /// <summary>
        /// Converted with Convert.ToInt32 to index Fuses and FuseStartSize, so Small, Medium and
        /// Large map to elements 0, 1 and 2.
        /// </summary>
        enum FuseSize { Small, Medium, Large };
        FuseSize curFuse;

        /// <summary>
        /// Each set re-applies the active fuse size, which grows while the bar is filling.
        /// </summary>
        public bool LevelRising
        {
            get { return m_LevelRising; }
            set
            {
                m_LevelRising = value;
                ChangeFuseBurn();
            }
        }
        /// <summary>
        /// The old value is saved before the new one is stored so LevelPercentageChanged can detect
        /// band crossings. Every assignment, even of an equal value, runs that check.
        /// </summary>
        public float LevelPercentage
        {
            get { return m_LevelPercentage; }
            set
            {
                m_oldLevelPercentage = m_LevelPercentage;
                m_LevelPercentage = value;
                LevelPercentageChanged();
            }
        }
        /// <summary>
        /// Fraction of the max total bet from GetBetPercentage; each set re-applies the active fuse
        /// size.
        /// </summary>
        public float BetPercentage
        {
            get { return m_BetPercentage; }
            set
            {
                m_BetPercentage = value;
                ChangeFuseBurn();
            }
        }

        /// <summary>
        /// The fill coroutine fixes its per-second rate at the start as the gap divided by this, so
        /// a larger jump moves faster but takes the same time.
        /// </summary>
        [SerializeField]
        private float SecondsToFillLevel = 3;
        [SerializeField]
        private float SecondsToFinishLevelUpAnimation = 2.5f; //Matches the level up animation "MagicFrame" length (50 frames / 20 fps = 2.5 second)

        /// <summary>
        /// Base particle sizes captured in Setup; ChangeFuseBurn always adds to these bases, so
        /// repeated changes do not compound.
        /// </summary>
        private float[] FuseStartSize;
        [SerializeField]
        private float ActiveFuseIncrease;
        /// <summary>
        /// Scaled by BetPercentage, so the full amount is added at max bet.
        /// </summary>
        [SerializeField]
        private float MaxBetFuseIncrease;
        [SerializeField]
        private Camera ParentCamera;
        [SerializeField]
        private GameObject XpBarCamera;
        private RectTransform XpBarCameraTransform;
        private Camera XpCamera;
        /// <summary>
        /// Width of the fill rect, set one frame after Setup. Until then it is 0, which makes
        /// LevelPercentageChanged move the camera to x 0.
        /// </summary>
        private int EmptyXpBarParticleCameraPosition = 0;
        [SerializeField]
        private ParticleSystem XpBarParticle;
        [SerializeField]
        private ParticleSystem[] Fuses;
        private bool m_LevelRising;
        private float m_oldLevelPercentage;
        private float m_LevelPercentage;
        private float m_BetPercentage;

        private long levelUpCoins;
        /// <summary>
        /// Kept so each new XP change can stop the previous fill animation before starting another.
        /// </summary>
        private Coroutine levelBarCoroutine;
        [SerializeField]
        private HSSoundInstanceController LevelUpSound;
        [SerializeField]
        private Text[] LevelUpTextNumber; //Current UI level number text elsewhere on the screen that will change based on level up, not to be confused with LevelText
        [SerializeField]
        private Text[] CoinsCollectedNumber; //Content.Root/Background_Bars/XP_Big_PreSplat/FrameScaling/Tween/Coins_Collect_Label
        [SerializeField]
        private Image BarImage; //Root/Background_Bars/XP_NonBig_01/ProgressMeter/Bg_Progress_Meter
        [SerializeField]
        private Text LevelText; //Content.Root/Background_Bars/XP_Big_PreSplat/FrameScaling/Tween/Level_Circle/Percent_Label
        [SerializeField]
        private RectTransform LevelBarFill; //Root/Magical_XP/Frame/Frame_Inner/XP_Front_Progress_Mask_Container/XP_Front_Progress_Mask/XP_Front_Mask
        [SerializeField]
        private GameObject LevelUpController;
        /// <summary>
        /// Set by LevelCountUp when it ends and LevelUpController exists; Update times the hide
        /// from that point.
        /// </summary>
        protected bool levelUpCountingFinished;
        private float LevelUpAnimationPlayTime;
        /// <summary>
        /// Set to true each time the fill wraps past full and LevelUpController exists.
        /// </summary>
        protected bool ResetLevelUpAnimation;

        [SerializeField]
        private HSSlotDashboardController DashboardController;


		protected override void Start ()
		{
            base.Start();
            // Allocated here because Setup writes into it and runs only from events received
            // later.
            FuseStartSize = new float[Fuses.Length];
            
            //Events
            Add<HSPlayerEnteredLobbyEvent>(HandleEnteredLobby);
            Add<HSSlotGameStartedEvent>(HandleSlotStarted);
        }

        protected void HandleEnteredLobby(HSPlayerEnteredLobbyEvent evnt)
        {

            Setup();
        }

        protected void HandleSlotStarted(HSSlotGameStartedEvent evnt)
        {
            Setup();
        }

        /// <summary>
        /// Can run many times, so each listener is removed before being added again to avoid
        /// stacking duplicates.
        /// </summary>
        protected void Setup()
        {
            //Particle FX
            for (int i = 0; i < Fuses.Length; i++)
            {
                FuseStartSize[i] = Fuses[i].startSize;
            }

            //Level Bar
            //This will control which version of the level up animation is shown
            if (LevelUpController)
            {
                Client.Slots.Interface.OnTotalBetUpdated.RemoveListener(HandleTotalBetUpdated);
                Client.HSPlayer.Experience.SlotExperience.OnChanged.RemoveListener(HandlePlayerExperienceUpdated);
                Client.LevelUp.OnUpdated.RemoveListener(HandlePlayerLevelUp);
                Client.Slots.Interface.OnTotalBetUpdated.AddListener(HandleTotalBetUpdated);
                Client.HSPlayer.Experience.SlotExperience.OnChanged.AddListener(HandlePlayerExperienceUpdated);
                Client.LevelUp.OnUpdated.AddListener(HandlePlayerLevelUp);
            }
            else
            {
                Client.HSPlayer.OnUpdated.RemoveListener(HandlePlayerUpdated);
                Client.HSPlayer.OnUpdated.AddListener(HandlePlayerUpdated);
            }

            if (LevelText)
            {
                LevelText.text = Client.HSPlayer.Level.SlotLevel.Value.ToString();
            }
            
            XpBarCameraTransform = XpBarCamera.GetComponent<RectTransform>();
            // Fill is XP divided by next-level XP, with the divisor clamped to at least 1. For
            // example, 300 of 1200 gives 0.25.
            LevelBarFill.localScale = new Vector3((float)((double)Client.HSPlayer.Experience.SlotExperience.Value / (double)Mathf.Clamp(Client.HSPlayer.NextLevelXP.SlotExperience.Value, 1.0f, float.MaxValue)), LevelBarFill.localScale.y, LevelBarFill.localScale.z);
            
            LevelPercentage = GetPlayerLevelPercentage();
            // Reading the fill's viewport position and width is deferred by one frame.
            StartCoroutine(SetXpBarParticleCameraPosition());
        }

        protected override void Update()
        {
            base.Update();

            // The timer runs only once counting has finished; at the limit it hides the controller
            // and resets for the next level-up.
            if(LevelUpController != null && levelUpCountingFinished == true)
            {
                LevelUpAnimationPlayTime += Time.deltaTime;
                if(LevelUpAnimationPlayTime >= SecondsToFinishLevelUpAnimation)
                {
                    LevelUpController.SetActive(false);
                    levelUpCountingFinished = false;
                    LevelUpAnimationPlayTime = 0;
                }
            }
        }

		protected override void OnDestroy()
		{
			base.OnDestroy();
			Remove<HSPlayerEnteredLobbyEvent>(HandleEnteredLobby);
			Remove<HSSlotGameStartedEvent>(HandleSlotStarted);

            // Listener removal is skipped entirely when Client is null, and the experience
            // listener only when Experience is null.
            if (Client != null)
            {   
                Client.Slots.Interface.OnTotalBetUpdated.RemoveListener(HandleTotalBetUpdated);
                Client.LevelUp.OnUpdated.RemoveListener(HandlePlayerLevelUp);
                if (Client.HSPlayer.Experience != null)
                {
                    Client.HSPlayer.Experience.SlotExperience.OnChanged.RemoveListener(HandlePlayerExperienceUpdated);
                }
                Client.HSPlayer.OnUpdated.RemoveListener(HandlePlayerUpdated);
            }
        }

        /// <summary>
        /// Resizes only the fuse picked by curFuse from its cached base. With base 1,
        /// ActiveFuseIncrease 0.5, MaxBetFuseIncrease 1 and bet 0.4, a rising bar gives 1.9 and an
        /// idle one 1.4.
        /// </summary>
        private void ChangeFuseBurn()
        {
            if (Fuses.Length > 0)
            {
                if (LevelRising)
                {
                    Fuses[Convert.ToInt32(curFuse)].startSize = FuseStartSize[Convert.ToInt32(curFuse)] + ActiveFuseIncrease + (MaxBetFuseIncrease * BetPercentage);
                }
                else
                {
                    Fuses[Convert.ToInt32(curFuse)].startSize = FuseStartSize[Convert.ToInt32(curFuse)] + (MaxBetFuseIncrease * BetPercentage);
                }
            }
        }

        /// <summary>
        /// Sets level text and fill at once, and only when a positive next-level XP is known.
        /// </summary>
        protected void HandlePlayerUpdated()
        {
            if (LevelText && Client.HSPlayer.Level != null)
            {
                LevelText.text = Client.HSPlayer.Level.SlotLevel.Value.ToString();
            }

            if (Client.HSPlayer.NextLevelXP != null && Client.HSPlayer.NextLevelXP.SlotExperience.Value > 0)
            {
                LevelBarFill.localScale = new Vector3(GetPlayerLevelPercentage(), LevelBarFill.localScale.y, LevelBarFill.localScale.z);
                LevelPercentage = GetPlayerLevelPercentage();
            }
        }

        protected void HandlePlayerExperienceUpdated(long newXP)
        {
            if(levelBarCoroutine != null)
            {
                StopCoroutine(levelBarCoroutine);
            }
            // The target is the new XP as a fraction of next-level XP, which the coroutine reduces
            // to its fractional part.
            levelBarCoroutine = StartCoroutine(StartLevelbarFillUp((float)((double)newXP / (double)Client.HSPlayer.NextLevelXP.SlotExperience.Value)));
        }

        protected virtual void HandlePlayerLevelUp()
        {
            // The shown and reported reward is Credits divided by 100 and cast to long.
            levelUpCoins = (long)(Client.LevelUp.Credits / 100);
			HSAnalyticsEvent analyticsEvent = new HSAnalyticsEvent("LevelUp");
			analyticsEvent.SetProperty("coins_awarded", levelUpCoins);
			Broadcast(analyticsEvent);
        }

        protected void HandleTotalBetUpdated(long totalBet)
        {
            BetPercentage = GetBetPercentage(totalBet);
        }

        protected override void HandleSettingsUpdated(HSSettingsUpdatedEvent request)
        {
            base.HandleSettingsUpdated(request);
            LevelPercentageChanged();
        }

        /// <summary>
        /// Animates the fill from its current scale to the new fraction. The starting level is
        /// parsed from LevelText, so that text must hold a number.
        /// </summary>
        IEnumerator StartLevelbarFillUp(float newFill)
        {
            LevelRising = true;
            float currFill = LevelBarFill.localScale.x;
            int currLevel = int.Parse(LevelText.text);
            int newLevel = Client.HSPlayer.Level.SlotLevel.Value;
            // Keeps only the fractional part, then adds one full bar if the level went up. For
            // example, at 0.8 with level 5 going to 6 and a new fraction of 0.2, the target
            // becomes 1.2.
            newFill %= 1.0f;

            // A gain of several levels still adds a single wrap; LevelCountUp steps through every
            // level.
            newFill += Mathf.Clamp(newLevel - currLevel, 0, 1.0f);

            //Animate the level bar
            float levelIncriment = (newFill - currFill) / SecondsToFillLevel;
            // If the target is not above the current fill, no animation runs and the bar snaps to
            // the target below.
            while (currFill < newFill)
            {
                currFill += levelIncriment * Time.deltaTime;
                if (currFill >= 1)
                {
                    currFill = 0;
                    newFill--;
                    // Counts the level text from the parsed level up to the player's level, one
                    // step per 0.1 seconds.
                    StartCoroutine(LevelCountUp(currLevel, newLevel, 0.1f));

                    if (LevelUpController != null)
                    {
                        LevelUpController.SetActive(true);
                        ResetLevelUpAnimation = true;
                    }

                    if (LevelUpSound != null)
                    {
                        LevelUpSound.Play();
                    }
                }

                // Clamped because the last step can overshoot the 0 to 1 range.
                currFill = Mathf.Clamp(currFill, 0, 1);
                LevelBarFill.localScale = new Vector3(currFill, LevelBarFill.localScale.y, LevelBarFill.localScale.z);
                LevelPercentage = currFill;
                yield return null;
            }
            LevelRising = false;

            // The final snap clamps the target into the 0 to 1 range.
            newFill = Mathf.Clamp(newFill, 0, 1);
            LevelBarFill.localScale = new Vector3(newFill, LevelBarFill.localScale.y, LevelBarFill.localScale.z);
            LevelPercentage = currFill;
        }

        /// <summary>
        /// Writes the coin reward text first, then raises the level one step per waitTime, updating
        /// every level label and the slot unlock check. When done, it fires the animator's
        /// "CountUpFinished" trigger and starts Update's hide timer.
        /// </summary>
        IEnumerator LevelCountUp(int currLevel, int finalLevel, float waitTime)
        {
            if(CoinsCollectedNumber != null)
            {
                for(int i = 0; i < CoinsCollectedNumber.Length; i++)
                {
                    CoinsCollectedNumber[i].text = "+" + levelUpCoins.ToString() + " Coins Rewarded!";
                }
            }

            while (currLevel < finalLevel)
            {
                currLevel++;
                LevelText.text = currLevel.ToString();

                if (LevelUpTextNumber != null)
                {
                    for(int i = 0; i < LevelUpTextNumber.Length; i++)
                    {
                        LevelUpTextNumber[i].text = currLevel.ToString();
                    }
                }

                if (!DashboardController.SlotComingSoonPopupShown)
                {
                    DashboardController.CheckSlockUnlockSliderShow();
                }

                yield return new WaitForSeconds(waitTime);
            }

            if (LevelUpController != null)
            {
                Animator levelUpAnimator = LevelUpController.GetComponent<Animator>();
                if (levelUpAnimator)
                {
                    levelUpAnimator.SetTrigger("CountUpFinished");
                }
                levelUpCountingFinished = true;
            }

        }

        public void LevelPercentageChanged()
        {
            if (XpBarCamera && XpBarCameraTransform)
            {
                // Moves the particle camera from the fill width toward 0 as progress rises. With
                // width 400 and progress 0.25, x is 300.
                float amountToMove = EmptyXpBarParticleCameraPosition - (EmptyXpBarParticleCameraPosition * LevelPercentage);
                XpBarCameraTransform.anchoredPosition = new Vector2(amountToMove, XpBarCameraTransform.anchoredPosition.y);
            }

            //Up to 50% progress
            if ((m_oldLevelPercentage == 0 || m_oldLevelPercentage >= 0.51f) && LevelPercentage < 0.51f)
            {
                curFuse = FuseSize.Small;
                if (Client.SettingsModel.SpecialFX && Fuses.Length > 0)
                {
                    Fuses[0].Play();
                    Fuses[1].Stop();
                    Fuses[2].Stop();
                }
                ChangeFuseBurn();
                // Colour targets are on a 0 to 255 scale, with a fade time of 0 for this band.
                StartCoroutine(SmoothLevelBarColorChange(255, 255, 225, 255, 0));
            }

            //50% to 75% progress
            if ((m_oldLevelPercentage < 0.51f || m_oldLevelPercentage >= 0.76f) && LevelPercentage >= 0.51f && LevelPercentage < 0.76f)
            {
                curFuse = FuseSize.Medium;
                if (Client.SettingsModel.SpecialFX && Fuses.Length > 0)
                {
                    Fuses[0].Stop();
                    Fuses[1].Play();
                    Fuses[2].Stop();
                }
                ChangeFuseBurn();
                StartCoroutine(SmoothLevelBarColorChange(255, 200, 200, 255, 0.5f));
            }

            //75% to 100% progress
            if (m_oldLevelPercentage < 0.76f && LevelPercentage > 0.76f)
            {
                curFuse = FuseSize.Large;
                if (Client.SettingsModel.SpecialFX && Fuses.Length > 0)
                {
                    Fuses[0].Stop();
                    Fuses[1].Stop();
                    Fuses[2].Play();
                }
                ChangeFuseBurn();
                StartCoroutine(SmoothLevelBarColorChange(255, 98, 98, 255, 0.5f));
            }

        }

        /// <summary>
        /// Fades BarImage from its current colour to the target over the given seconds, on a 0 to
        /// 255 scale. A duration of 0 skips the loop and sets the colour at once.
        /// </summary>
        IEnumerator SmoothLevelBarColorChange(float r, float g, float b, float a, float seconds)
        {
            //Multiply the color values by 255 because they are a value from 0 to 1, and I don't want to find a way to change the inspector updating optins
            float diffR = r - (BarImage.color.r * 255);
            float diffG = g - (BarImage.color.g * 255);
            float diffB = b - (BarImage.color.b * 255);
            float diffA = a - (BarImage.color.a * 255);
            float timeRatio = 0;
            float time = 0;

            Color32 CurrentColor = BarImage.color;
            Color32 NewLevelBarColor;
            while (time < seconds)
            {
                time += Time.deltaTime;
                timeRatio = time / seconds;

                // Each step adds the scaled difference to the starting colour and casts to byte.
                NewLevelBarColor.r = (byte)(CurrentColor.r + (diffR * timeRatio));
                NewLevelBarColor.g = (byte)(CurrentColor.g + (diffG * timeRatio));
                NewLevelBarColor.b = (byte)(CurrentColor.b + (diffB * timeRatio));
                NewLevelBarColor.a = (byte)(CurrentColor.a + (diffA * timeRatio));
                BarImage.color = NewLevelBarColor;

                yield return null;
            }


            // The final assignment lands exactly on the target, whatever the last frame's ratio
            // was.
            NewLevelBarColor.r = (byte)r;
            NewLevelBarColor.g = (byte)g;
            NewLevelBarColor.b = (byte)b;
            NewLevelBarColor.a = (byte)a;
            BarImage.color = NewLevelBarColor;
        }

        //always based off of max bet
        private float GetBetPercentage(long total)
        {
            // Max bet is the total for the last entry in BetAmounts. For example, a bet of 500
            // against a max of 2000 gives 0.25.
            int count = Client.Slots.Interface.BetAmounts.Length - 1;
            long maxBet = Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(Client.Slots.Interface.BetAmounts[count]);
            float currentValue = (float)total / (float)maxBet;
            return currentValue;
        }

        private float GetPlayerLevelPercentage()
        {
            // Same ratio as the fill in Setup, with the divisor clamped to at least 1.
            return (float)((double)Client.HSPlayer.Experience.SlotExperience.Value / (double)Mathf.Clamp(Client.HSPlayer.NextLevelXP.SlotExperience.Value, 1.0f, float.MaxValue));
        }

        IEnumerator SetXpBarParticleCameraPosition()
        {
            // Waits one frame before reading the fill's world position and rect width.
            yield return null;

            XpCamera = XpBarCamera.GetComponent<Camera>();
            Vector3 viewportVec = ParentCamera.WorldToViewportPoint(LevelBarFill.position);
            Rect temp = XpCamera.rect;
            // Lines the XP camera's viewport x up with the fill's viewport position.
            temp.x = viewportVec.x;
            XpCamera.rect = temp;
            EmptyXpBarParticleCameraPosition = (int)LevelBarFill.rect.width;

            // Re-applied so the camera offset uses the width just measured.
            LevelPercentageChanged();
        }
    }
}
