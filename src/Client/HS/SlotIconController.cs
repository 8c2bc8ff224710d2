using System;
using System.Collections;
using RENNOTIA.Client;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
  /// <summary>
  /// This class controls the slot machine icon prefab that will launch a given RENNOTIA-CLIENT slot game.  This includes resolving
  /// 2x, 3x, etc as well as resolving if the cabinet is locked or not.
  /// </summary>
  public class SlotIconController : HSMonoBehaviour 
  {

    // ====================================================================================================================
    #region PROPERTIES

    [SerializeField] protected UnityEvent OnClick;
    [SerializeField] protected Button slotButton;
    [SerializeField] protected RawImage[] RawDimmableItems;
    [SerializeField] protected Image[] DimmableItems;
    [SerializeField] protected Animator cabinetAnimator;
    [SerializeField] protected HSLoadSlotGameEvent loadSlotGameEvent = null;
    public float particleStartTimeMin = 0.0f;
    public float particleStartTimeMax = 1.5f;
    public float SelectedAnimationPlayTime = 1.0f;

    public IconSizes iconSize;

    public HSSlotData SlotData;

    protected HSGameLockInstanceModel lockingModel;

    [SerializeField] protected HSParticleSystemController IconParticles = null; // set in editor
    [SerializeField] protected HSParticleSystemController IconClickParticles = null; // set in editor
    protected bool started = false;

    #endregion  // PROPERTIES



    protected virtual void Start()
    {
      started = true;
    }



    protected virtual void OnEnable()
    {
      // Particles only auto-play on re-enable after Start has run, so the first enable leaves
      // starting to SetSlotData with its random delay; locked or disabled icons never emit.
      if (Client.SettingsModel.SpecialFX && IconParticles != null && 
          !Disabled() && !Locked() && started == true)
        IconParticles.Play();

      // Re-applies the disabled animator flag because an Animator may lose its parameter state
      // when the object is deactivated and enabled again.
      if ( (lockingModel != null && lockingModel.Locked) ||
           (SlotData != null && SlotData.IsSlotDisabled.Value) )
      {
        if (cabinetAnimator != null)
          cabinetAnimator.SetBool("Disabled", true);
      }
    }



    public virtual void HandleOnClick()
    {
      // Ignores clicks with no slot data or while any game is already loading, so rapid taps
      // cannot queue a second load.
      if (SlotData == null || Client.HSPlayer.playerLoadingSlotGame)
        return;
      if (lockingModel != null && lockingModel.Locked)
      {
        // Locking takes priority over the disabled flag; a disabled but unlocked icon does nothing
        // on click.
        HandleGameLockedClick();
      }
      else if (SlotData.IsSlotDisabled.Value == false)
      {
        if (IconClickParticles != null)
          IconClickParticles.Play();
        // The spinner is shown immediately, while the actual load event is only sent after the
        // selected animation delay in SlotTriggered.
        Broadcast(new HSLoadingSpinnerShowEvent(string.Empty, string.Empty));
        var slotAnim = GetComponent<Animator>();
        if (slotAnim)
          slotAnim.SetTrigger("selected");
        HSAnalyticsEvent e = new HSAnalyticsEvent("SlotSelected");
        Broadcast(e);
        Broadcast(new HSPlaySlotSelectedSoundEvent());
        StartCoroutine(SlotTriggered());
      }
    }



    /// <summary>
    /// This will return the icon size string...i.e. 4x3, 16x9, 1x1
    /// </summary>
    public virtual string GetIconSizePostFix()
    {
      return iconSize.ToString();
    }



    /// <summary>
    /// This method is called when a locked cabinet has been clicked/selected.  Override this to implement arbitrary code.
    /// </summary>
    protected virtual void HandleGameLockedClick()
    {
    }



    /// <summary>
    /// This is called when an enabled and unlocked cabinet has been clicked/selected.  It will play the click animation
    /// and then load the slot game.  Use cautiously as this should fire rapidly.  This will merely load the game.  To shut
    /// down and unload assets, place cleanup code in OnDestroy.
    /// </summary>
    protected virtual IEnumerator SlotTriggered()
    {
      if (SlotData == null)
        yield break;
      // Set before the wait, so HandleOnClick ignores another click during the animation delay.
      Client.HSPlayer.playerLoadingSlotGame = true;
      // delay so the LaunchType has time to animate
      yield return new WaitForSeconds(SelectedAnimationPlayTime);
      // The serialized event instance is reused and mutated for each load, so loadSlotGameEvent
      // must be assigned in the editor.
      loadSlotGameEvent.slotId = SlotData.Id;
      Broadcast(loadSlotGameEvent);
    }




    /// <summary>
    /// The slot reel icon loader should call this after instantiating a slot reel icon.  This method sets whether or not
    /// the slot is locked or disabled.  If so it will need to dim the slot material so that it appears locked.  This cannot
    /// be handled by static item configuration in Unity as the data is plist driven and may vary between Slot Reel Icon
    /// class instances.
    /// </summary>
    public virtual void SetSlotData(HSSlotData data)
    {
      // Must be called after the icon is instantiated; SlotData.Id is dereferenced below without a
      // null check.
      SlotData = data;
      if (slotButton != null)
      {
        // Check the game locking model for any lock on this particular game
        if (Client.GameLockingModel.GameLockInstances != null)
        {
          HSGameLockInstanceModel resultModel;
          // Lock instances are keyed by the slot id as a string, for example id 42 looks up "42";
          // when no entry is found, a lock model from earlier stays in place.
          if (Client.GameLockingModel.GameLockInstances.TryGetValue(SlotData.Id.ToString(), out resultModel) == true)
            lockingModel = resultModel;
        }

        // See whether the game has been locked or is disabled, this will be the case if it's in a locked
        // cabinet that is still installed but inaccessible by the player.  Dim items if that's the case.
        if ( (lockingModel != null && lockingModel.Locked) ||
             (SlotData != null && SlotData.IsSlotDisabled.Value) )
        {
          // Dim Unity 4.6 Raw Image
          foreach (RawImage img in RawDimmableItems)
            img.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);

          // Dim Unity 4.6 Image
          foreach (Image img in DimmableItems)
            img.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);

          // Deactivate the animation
          if (cabinetAnimator != null)
            cabinetAnimator.SetBool("Disabled", true); 

          if (IconParticles != null)
            IconParticles.Stop();
        }
        else if (IconParticles != null)
        {
          // Random per-icon delay, for example 0.0 to 1.5 seconds with the defaults, so icons on a
          // page do not emit in unison.
          IconParticles.StartEmitDelay = UnityEngine.Random.Range(particleStartTimeMin, particleStartTimeMax);
          IconParticles.Play();
        }
      }
    }

    public bool Disabled()
    {
      if (SlotData != null)
        return SlotData.IsSlotDisabled.Value;

      return false;
    }

    public bool Locked()
    {
      if (lockingModel != null)
        return lockingModel.Locked;
      
      return false; 
    }

    /// <summary>
    /// Throws when SetSlotData has not been called yet.
    /// </summary>
    public int GetID() { return SlotData.Id; }

  }

}
