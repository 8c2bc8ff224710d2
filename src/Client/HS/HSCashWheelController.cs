// MARK: - Import section
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// MARK: - Code

namespace RENNOTIA.Client.HS
{

    /// <summary>
    /// Builds a wheel of prize wedges from wedgeValues, spins it to spinResult.PrizeIndex, then
    /// shows and counts up the win. The caller must assign wedgeValues, denomMultipliers and
    /// spinResult before Start runs. Start lays the wedges out and starts the autospin timer. The
    /// timer or MoveToWinningWedge starts DoMoveToWinningWedge once, and that chains into
    /// ShowWinnings.
    /// </summary>
    class HSCashWheelController : HSMonoBehaviour
    {

        // MARK: - Private members
        [SerializeField]
        float wedgeRadius                   = 5.0f;
        /// <summary>
        /// Turned toward the prize angle while the axle spins, then set exactly to that angle when
        /// the spin ends.
        /// </summary>
        [SerializeField]
        GameObject PrizeWedgeObject         = null;
        /// <summary>
        /// Parent of every wedge built in Start. Its rotation at Start is the base each wedge is
        /// turned from, and the spin rotates it.
        /// </summary>
        [SerializeField]
        GameObject WheelAxel                = null;
        /// <summary>
        /// Wedge prefabs searched by color. Start clones the first one whose
        /// HSCashWheelWedgeController.WedgeColor matches the color picked for a value.
        /// </summary>
        [SerializeField]
        List<GameObject> Wedges             = null;
        /// <summary>
        /// The color lists are checked against each wedge value cast to int. A value found in none
        /// of them still gets a red wedge.
        /// </summary>
        [SerializeField]
        List<int> RedWedgeValues            = null;
        [SerializeField]
        List<int> GoldWedgeValues           = null;
        [SerializeField]
        List<int> SilverWedgeValues         = null;
        /// <summary>
        /// Subtracted from each wedge's computed chord width, so a larger value leaves more space
        /// between neighbouring wedges.
        /// </summary>
        [SerializeField]
        float spaceBetweenWedges            = 0.0f;
        /// <summary>
        /// Degrees between wedges, 360 divided by the wedge count. Start stores it negated, and
        /// DoMoveToWinningWedge negates it back to find the prize angle.
        /// </summary>
        float rotationSpacing               = 0.0f;
        [SerializeField]
        GameObject CollectShareObject       = null;

        [SerializeField]
        float TimeToSpin                    = 1.0f;
        [SerializeField]
        float TimeToFinish                  = 0.5f;
        /// <summary>
        /// Whole turns the axle makes in a spin. It is also the denominator of the slowdown
        /// fraction, so keep it above zero.
        /// </summary>
        [SerializeField]
        int SpinCount                       = 3;
        /// <summary>
        /// A value of zero or less turns autospin off, and only MoveToWinningWedge can then start
        /// the spin.
        /// </summary>
        [SerializeField]
        float SecondsBeforeAutospin         = 8.0f;
        [SerializeField]
        float SecondsToRollUpTotal          = 1.5f;

        [SerializeField]
        HSSoundInstanceController SpinSound = null;
        [SerializeField]
        HSSoundInstanceController WinSound  = null;

        [SerializeField]
        Text BetAmount                      = null;
        [SerializeField]
        Text BetMultiplier                  = null;
        [SerializeField]
        Text TotalAmount                    = null;
        [SerializeField]
        Text ShareButtonText                = null;

        /// <summary>
        /// Built wedge controllers in layout order, indexed by spinResult.PrizeIndex to animate the
        /// winner. It lines up with wedgeValues only when every value found a matching prefab.
        /// </summary>
        List<HSCashWheelWedgeController> wedges = new List<HSCashWheelWedgeController>();

        [SerializeField]
        Animator buttonAnim                 = null;

        /// <summary>
        /// Indexed by the client's current bet index to show the bet multiplier and to report it in
        /// analytics.
        /// </summary>
        [HideInInspector]
        public List<int> denomMultipliers   = null;
        /// <summary>
        /// Prize per wedge, in the units shown after dividing by 100.
        /// </summary>
        [HideInInspector]
        public List<long> wedgeValues       = null;
        /// <summary>
        /// Supplies PrizeIndex for the spin and CreditsGained for the displayed and shared win. It
        /// must be set before the spin starts.
        /// </summary>
        [HideInInspector]
        public HSCashWheelSpinResultModel spinResult = null;
        /// <summary>
        /// Set by the first spin request, so the autospin timer and a button press together start
        /// only one spin.
        /// </summary>
        private bool Triggered   = false;

        // MARK: - Public methods
        protected void Start()
        {

            // With no wedgeValues no wedges are built, but the share label, spin sound and
            // autospin timer still start.
            if (wedgeValues != null)
            {

                float rotation = 0;
                Quaternion baseRotation = WheelAxel.transform.rotation;
                // For example, 12 values give 30 degrees per wedge.
                rotationSpacing = 360.0f / wedgeValues.Count;

                // Gives the straight distance between adjacent wedge tips by the law of cosines,
                // sqrt(2r² − 2r²·cos θ), where 0.01745329252 converts degrees to radians. With r =
                // 5 and θ = 30: 50 − 50 × 0.866 = 6.70, whose root is about 2.59.
                float chordLength = wedgeRadius * wedgeRadius * 2;
                float angleCos = Mathf.Cos(0.01745329252f * rotationSpacing);
                chordLength -= 2 * (wedgeRadius * wedgeRadius) * angleCos;
                chordLength = Mathf.Sqrt(chordLength);

                // Negated so that wedge i sits at i times the negative spacing, for example −120
                // degrees for index 4 of 12.
                rotationSpacing *= -1;

                for (int i = 0; i < wedgeValues.Count; i++)
                {
                    
                    HSCashWheelWedgeController newWedge = null;

                    // Searches the prefabs in list order, clones the first whose color matches,
                    // and stops searching.
                    for (int j = 0; j < Wedges.Count; j++)
                    {
                        CashWheelWedgeColors wedgeColor;

                        // Checked first, so a value of 100000000 or more always gets the million
                        // wedge even if a color list also holds it. Divided by 100 for display, it
                        // reads 1,000,000.
                        if (wedgeValues[i] >= 100000000) // one million
                        {
                            wedgeColor = CashWheelWedgeColors.OneMillion;
                        }
                        else if (SilverWedgeValues.Contains((int)wedgeValues[i]))
                        {
                            wedgeColor = CashWheelWedgeColors.Silver;
                        }
                        else if (GoldWedgeValues.Contains((int)wedgeValues[i]))
                        {
                            wedgeColor = CashWheelWedgeColors.Gold;
                        }
                        else if (RedWedgeValues.Contains((int)wedgeValues[i]))
                        {
                            wedgeColor = CashWheelWedgeColors.Red;
                        }
                        else
                        {
                            wedgeColor = CashWheelWedgeColors.Red;
                        }

                        HSCashWheelWedgeController checkWedge = Wedges[j].GetComponent<HSCashWheelWedgeController>();

                        // Prefabs without a wedge controller never match.
                        if (checkWedge != null && checkWedge.WedgeColor == wedgeColor)
                        {
                            GameObject go = (GameObject) Instantiate(Wedges[j]);
                            newWedge = go.GetComponent<HSCashWheelWedgeController>();
                            break;
                        }
                    }

                    // When no prefab matches, the value gets no wedge and the rotation does not
                    // advance, so the next built wedge takes that angle.
                    if (newWedge != null)
                    {
                        //Setup facing correct way.
                        newWedge.transform.SetParent(WheelAxel.transform, false);
                        // Each wedge is reset to the axle's base rotation and then turned by the
                        // running angle, so the prefab's own rotation does not affect its
                        // placement.
                        newWedge.transform.rotation = baseRotation;
                        newWedge.transform.Rotate(Vector3.forward, rotation);

                        RectTransform rect = newWedge.GetComponent<RectTransform>();
                        if (rect != null)
                        {
                            // Only the width is set from the chord; the height stays as the prefab
                            // had it.
                            rect.sizeDelta = new Vector2(chordLength - spaceBetweenWedges, rect.sizeDelta.y);
                        }
                        
                        //Fix scale
                        newWedge.transform.localScale = Vector3.one;
                        //setup for next rotation
                        rotation += rotationSpacing;

                        //setup Prize.
                        newWedge.PrizeAmount = wedgeValues[i];
                        wedges.Add(newWedge);
                    }

                }

            }

            // Share is offered only when the player is logged in with the friends permission.
            // ShareCashWheelWin checks the same condition again before posting.
            if (this.Client.FacebookService.IsLoggedIn && this.Client.FacebookService.HasPermission(this.Client.FacebookService.UserFriendsPermissionName))
            {
                if (ShareButtonText != null)
                {
                    ShareButtonText.text = "Collect & Share";
                }
            }
            else
            {
                if (ShareButtonText != null)
                {
                    ShareButtonText.text = "Collect";
                }
            }

            if (SpinSound != null)
            {
                SpinSound.Play();
            }

            StartCoroutine(WaitForAutospin());



        }

        protected IEnumerator WaitForAutospin()
        {

            // With autospin disabled, the coroutine ends at once and never calls
            // MoveToWinningWedge.
            if (SecondsBeforeAutospin > 0)
            {
                yield return new WaitForSeconds(SecondsBeforeAutospin);
                MoveToWinningWedge();
            }

        }

        /// <summary>
        /// Public entry point for a spin, also reached from the autospin timer. Only the first call
        /// gets past the Triggered check.
        /// </summary>
        public void MoveToWinningWedge()
        {

            if (!Triggered)
            {

                Triggered = true;
                
                if (buttonAnim != null)
                {
                    buttonAnim.SetTrigger("spinning");
                }

                StopCoroutine(WaitForAutospin());
                StartCoroutine(DoMoveToWinningWedge());

            }


        }

        /// <summary>
        /// Spins the axle SpinCount turns while turning the prize object to the prize angle. It
        /// then sets both to their final angles, animates the winning wedge and starts
        /// ShowWinnings.
        /// </summary>
        protected IEnumerator DoMoveToWinningWedge()
        {

            // Looks up the model for the slot being loaded by its id string. When it is null
            // nothing spins, and Triggered stays set.
            HSCashWheelInstanceModel instance = this.Client.CashWheel.Instances[this.Client.HSPlayer.slotToLoadData.Id.ToString()];
            
            if (instance != null)
            {
                
                //Spin for time
                float finishingRotation = rotationSpacing * -1 * spinResult.PrizeIndex;
                // Example: 12 wedges and PrizeIndex 4 give rotationSpacing −30, so
                // finishingRotation is 120 degrees. With TimeToFinish 0.5 that is 240 degrees per
                // second.
                float rotationIncriment = finishingRotation / TimeToFinish;
                // Nominal axle rate before slowdown. For example, 3 turns in 1 second give 1080
                // degrees per second.
                float fakeRotationIncriment = (SpinCount * 360) / TimeToSpin;
                float speed = 1.0f;

                float currentRotation = 0;
                float currentFinishRotation = 0;
                float rotation = 0;
                float timeSpent = 0.0f;
                
                while(timeSpent < TimeToSpin)
                {
                    // Speed falls linearly from full to a quarter as completed degrees approach
                    // SpinCount turns. Halfway through 1080 degrees it is 0.625.
                    speed = Mathf.Lerp(1, 0.25f, currentRotation / (SpinCount * 360));

                    rotation = fakeRotationIncriment * Time.deltaTime * speed;
                    WheelAxel.transform.Rotate(Vector3.forward, rotation);
                    currentRotation += rotation;

                    rotation = rotationIncriment * Time.deltaTime;
                    PrizeWedgeObject.transform.Rotate(Vector3.forward, rotation);
                    currentFinishRotation += rotation;

                    // Once the prize angle is reached the prize object stops turning. The last
                    // frame may pass it slightly, which the reset after the loops removes.
                    if (currentFinishRotation >= finishingRotation)
                    {
                        rotationIncriment = 0.0f;
                    }

                    timeSpent += Time.deltaTime;

                    yield return null;
                }

                

                // The slowdown means TimeToSpin usually ends before all turns are done, so this
                // loop finishes the remaining degrees at the slowed rate.
                while (currentRotation < SpinCount * 360.0f)
                {

                    speed = Mathf.Lerp(1, 0.25f, currentRotation / (SpinCount * 360));

                    rotation = fakeRotationIncriment * Time.deltaTime * speed;
                    WheelAxel.transform.Rotate(Vector3.forward, rotation);
                    currentRotation += rotation;

                    timeSpent += Time.deltaTime;

                    yield return null;
                }

                WheelAxel.transform.localRotation = new Quaternion();

                // Both objects are reset after the spin. The prize object is then turned by
                // exactly finishingRotation, so its final angle does not depend on frame timing.
                Quaternion prizeWedgeRotation = new Quaternion();
                PrizeWedgeObject.transform.localRotation = prizeWedgeRotation;
                PrizeWedgeObject.transform.Rotate(Vector3.forward, finishingRotation);

                // Guards the index, because wedges can hold fewer entries than wedgeValues.
                if (spinResult.PrizeIndex < wedges.Count)
                {
                    Animator wedgeAnim = wedges[(int)spinResult.PrizeIndex].GetComponent<Animator>();
                    if (wedgeAnim != null)
                    {
                        wedgeAnim.SetBool("winner", true);
                        wedgeAnim.SetTrigger("animate");
                    }
                }


                StartCoroutine(ShowWinnings());
                
            }
            
        }

        /// <summary>
        /// Fills the bet, multiplier and total labels, swaps the spin sound for the win sound, and
        /// counts the total up over frames. It then broadcasts the award event; without TotalAmount
        /// the event goes out at once.
        /// </summary>
        protected IEnumerator ShowWinnings()
        {

            if (BetAmount != null)
            {
                long amount = wedgeValues[(int)spinResult.PrizeIndex];
                // Integer division drops the last two digits, so 12345600 shows as "123,456".
                BetAmount.text = string.Format("{0:#,###0}", amount / 100);
                    
            }

            if (BetMultiplier != null)
            {
                int betIndex = this.Client.GetCurrentBetIndex();
                // A bet index outside denomMultipliers throws here.
                long multiplier = denomMultipliers[betIndex];
                BetMultiplier.text = string.Format("X{0}", multiplier);
            }

            if (CollectShareObject != null)
            {
                // Reveals the collect or share controls once the wheel has stopped.
                CollectShareObject.SetActive(true);
            }

            if (SpinSound != null)
            {
                SpinSound.Stop();
            }

            if (WinSound != null)
            {
                WinSound.Play();
            }

            if (TotalAmount != null)
            {
                long currValue = 0;
                // CreditsGained uses the same scale as wedge values, so 500000 counts up to 5,000.
                long winAmount = spinResult.CreditsGained / 100;
                
                // The count-up is sized to take SecondsToRollUpTotal seconds. Fractional steps
                // are accumulated, so short frames still advance the count.
                // The final assignment below corrects any overshoot.
                float bankrollIncriment = (winAmount - currValue) / SecondsToRollUpTotal;
                // Example: 5000 over 1.5 seconds is about 3333 per second, roughly 56 per frame at
                // 60 fps.
                float rolledValue = 0.0f;

                // A zero win skips the loop and goes straight to the final label.
                while (currValue < winAmount)
                {
                    
                    rolledValue += bankrollIncriment * Time.deltaTime;
                    currValue = (long)rolledValue;
                    TotalAmount.text = string.Format("{0:#,###0}", currValue);
                    yield return null;
                }

                TotalAmount.text = string.Format("{0:#,###0}", winAmount);

            }

            HSAnalyticsEvent ae = new HSAnalyticsEvent("CashWheelAwarded");
            // Wedge value, multiplier and gain are reported divided by 100, the same as the labels
            // show.
            ae.SetProperty("cash_wheel_wedge", wedgeValues[(int)spinResult.PrizeIndex] / 100);
            int betI = this.Client.GetCurrentBetIndex();
            ae.SetProperty("multiplier", denomMultipliers[betI]);
            ae.SetProperty("value", spinResult.CreditsGained / 100);

            this.Broadcast(ae);
        }

        /// <summary>
        /// Player credits already include the win, so the count starts at credits minus
        /// CreditsGained. The broadcast lets the bankroll display count from the old total to the
        /// new one.
        /// </summary>
        public void StartBankrollCountUp()
        {

            HSSlotBankrollCountUpEvent counterEvent = new HSSlotBankrollCountUpEvent();
            counterEvent.startBankroll = this.Client.HSPlayer.Credits - spinResult.CreditsGained;
            counterEvent.finalBankroll = this.Client.HSPlayer.Credits;
            this.Broadcast(counterEvent);

        }

        /// <summary>
        /// Posts a feed story whose caption and description have ~WIN_AMT~ replaced by the
        /// formatted win and ~FIRST_NAME~ by the player's first name. Without login and the friends
        /// permission it does nothing.
        /// </summary>
        public void ShareCashWheelWin()
        {
            if (this.Client.FacebookService.IsLoggedIn && this.Client.FacebookService.HasPermission(this.Client.FacebookService.UserFriendsPermissionName))
            {
                String win = string.Format("{0:#,###0}", spinResult.CreditsGained / 100);
                var replaceTokens = new List<HSFacebookShareData>
                {
                    new HSFacebookShareData("~WIN_AMT~", win),
                    new HSFacebookShareData("~FIRST_NAME~", this.Client.HSPlayer.FirstName),
                };
                
                this.Client.FacebookService.PostFeed(
                    replaceTokens,
                    this.Client.ShareData.CashWheel.Caption,
                    this.Client.ShareData.CashWheel.Description,
                    this.Client.ShareData.CashWheel.PictureURL,
                    "cash_wheel",
                    "timeline_post");

            }
        }
        
    }

}
