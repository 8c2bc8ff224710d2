// Stand-in for a Hydra pick'em item's drawing: its sprites keep fades and queued actions and draw
// nothing. The pick (a tap or an automated click, once) and its prize hand-over are real.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One item of a pick'em screen: a hidden button over its rect and layered sprites
	/// (background, unpicked face, unpicked prize, reveal, prize, overlay). When picked, by a tap
	/// while its button is enabled or by Handle_AutomatedClick, it plays the reveal, then shows its
	/// prize, and calls the TransferPrizeInfo delegate with its prize ID, prize value and the
	/// reveal's length (milliseconds; 0 with insta-spins). An item is picked at most once until
	/// InitializePickemObject.
	/// </summary>
	public class HydraPickemObject
	{
		public delegate void TransferPrizeInfo(int iPrizeID, int iPrizeValue, float fRevealDuration);

		protected HydraPhantomButton pButton;
		protected PhantomSprite pSprite_Background = new PhantomSprite();
		protected PhantomSprite pSprite_Unpicked = new PhantomSprite();
		protected PhantomSprite pSprite_UnpickedPrize = new PhantomSprite();
		protected PhantomSprite pSprite_Reveal = new PhantomSprite();
		protected PhantomSprite pSprite_Prize = new PhantomSprite();
		protected PhantomSprite pSprite_Overlay = new PhantomSprite();

		protected TransferPrizeInfo fnTransferPrizeInfo;
		protected int iPrizeValue;
		protected int iPrizeID;
		protected bool bInstaSpinsEnabled = false;
		protected bool bBackgroundFadesAfterReveal = true;
		protected bool bPicked = false;

		public HydraPickemObject(PhantomRect rect, TransferPrizeInfo fnTransfer, int iPrizeValue, int iPrizeID)
		{
			fnTransferPrizeInfo = fnTransfer;
			this.iPrizeValue = iPrizeValue;
			this.iPrizeID = iPrizeID;
			pButton = new HydraPhantomButton(rect, rect.Center(), null, null, null, null);
			pButton.SetEventID(iPrizeID);
			pButton.buttonEventHandler = HandleButtonEvent;
			pButton.SetEnabled(false);
			foreach (PhantomSprite sprite in AllSprites())
				sprite.SetMidPosition(rect.Center());
		}

		PhantomSprite[] AllSprites()
		{
			return new PhantomSprite[] { pSprite_Background, pSprite_Unpicked, pSprite_UnpickedPrize, pSprite_Reveal, pSprite_Prize, pSprite_Overlay };
		}

		#region art
		public void AddBackgroundTexture(PhantomTexture texture) { pSprite_Background.CreateFromPhantomTexture(texture); }
		public void AddUnpickedTexture(PhantomTexture texture) { pSprite_Unpicked.CreateFromPhantomTexture(texture); }
		public void AddUnpickedPrizeTexture(PhantomTexture texture) { pSprite_UnpickedPrize.CreateFromPhantomTexture(texture); }
		public void AddOverlayTexture(PhantomTexture texture) { pSprite_Overlay.CreateFromPhantomTexture(texture); }
		public void AddRevealAnimation(AnimatingTileMap anim) { pSprite_Reveal.CreateFromAnimatingTileMap(anim != null ? anim.Clone() : null); }
		public void AddPrizeAnimation(AnimatingTileMap anim) { pSprite_Prize.CreateFromAnimatingTileMap(anim != null ? anim.Clone() : null); }

		public void SetBackgroundToFadeAfterReveal(bool bFades)
		{
			bBackgroundFadesAfterReveal = bFades;
		}
		#endregion

		/// <summary>
		/// Back to unpicked: the face and background shown, everything else hidden, the button off.
		/// </summary>
		public void InitializePickemObject()
		{
			bPicked = false;
			foreach (PhantomSprite sprite in AllSprites())
			{
				sprite.ClearActionsQueue();
				sprite.StopAnimation();
				sprite.SetFadeLevel(0f);
			}
			pSprite_Background.SetFadeLevel(1f);
			pSprite_Unpicked.SetFadeLevel(1f);
			pButton.ResetButton();
			pButton.SetEnabled(false);
		}

		public void SetInstaSpinsEnabled(bool bEnabled)
		{
			bInstaSpinsEnabled = bEnabled;
		}

		#region button
		public void ActivateButton()
		{
			pButton.ResetButton();
			pButton.SetVisible(true);
		}

		/// <summary>
		/// A picked item's button stays off.
		/// </summary>
		public void SetButtonEnabled(bool bEnabled)
		{
			pButton.SetEnabled(bEnabled && !bPicked);
		}

		public bool GetButtonEnabled()
		{
			return pButton.GetEnabled();
		}

		public bool IsBeingMousedOver()
		{
			return pButton.IsBeingMousedOver();
		}

		public bool IsPicked()
		{
			return bPicked;
		}

		public void Handle_AutomatedClick()
		{
			Pick();
		}

		void HandleButtonEvent(ButtonEvent e)
		{
			Pick();
		}

		void Pick()
		{
			if (bPicked)
				return;
			bPicked = true;
			pButton.SetEnabled(false);

			float fNow = PhantomUtil.PhantomGetTimeMS();
			AnimatingTileMap reveal = pSprite_Reveal.GetAnimatingTileMap();
			float fRevealDuration = (bInstaSpinsEnabled || reveal == null) ? 0f : reveal.GetAnimationDuration();
			pSprite_Unpicked.ClearActionsQueue();
			pSprite_Unpicked.SetFadeLevel(0f);
			pSprite_Reveal.QueueFade(fNow, 1f, 1f, 0f);
			pSprite_Reveal.QueueStartAnimation(fNow);
			pSprite_Reveal.QueueFade(fNow + fRevealDuration, 1f, 0f, 0f);
			pSprite_Prize.QueueFade(fNow + fRevealDuration, 0f, 1f, 0f);
			pSprite_Prize.QueueStartAnimation(fNow + fRevealDuration);
			if (bBackgroundFadesAfterReveal)
				pSprite_Background.QueueFade(fNow + fRevealDuration, 1f, 0f, 0f);
			foreach (PhantomSprite sprite in AllSprites())
				sprite.Update();

			if (fnTransferPrizeInfo != null)
				fnTransferPrizeInfo(iPrizeID, iPrizeValue, fRevealDuration);
		}
		#endregion

		#region presentation
		/// <summary>
		/// A pulse of the background from fLevel up to full and back over fPulseTime, started
		/// when the previous one has ended.
		/// </summary>
		public void PulseBackground(float fPulseTime, float fLevel)
		{
			if (!pSprite_Background.ActionsComplete())
				return;
			float fNow = PhantomUtil.PhantomGetTimeMS();
			pSprite_Background.QueueFade(fNow, fLevel, 1f, fPulseTime * 0.5f);
			pSprite_Background.QueueFade(fNow + fPulseTime * 0.5f, 1f, fLevel, fPulseTime * 0.5f);
		}

		public void NoBackgroundPulse(float fLevel)
		{
			pSprite_Background.ClearActionsQueue();
			pSprite_Background.SetFadeLevel(fLevel);
		}

		/// <summary>
		/// Keeps only the reveal and the prize.
		/// </summary>
		public void KillAllButReveal()
		{
			foreach (PhantomSprite sprite in new PhantomSprite[] { pSprite_Background, pSprite_Unpicked, pSprite_UnpickedPrize, pSprite_Overlay })
			{
				sprite.ClearActionsQueue();
				sprite.SetFadeLevel(0f);
			}
		}

		/// <summary>
		/// An item not picked shows its prize greyed from fTime.
		/// </summary>
		public void ShowUnpicked(float fTime)
		{
			if (bPicked)
				return;
			pSprite_Unpicked.QueueFade(fTime, 1f, 0f, 0f);
			pSprite_UnpickedPrize.QueueFade(fTime, 0f, 1f, 0f);
		}

		public void FadeOutAssets(float fStartTime, float fDuration)
		{
			foreach (PhantomSprite sprite in AllSprites())
				sprite.QueueFadeFromCurrent(fStartTime, 0f, fDuration);
			pButton.SetEnabled(false);
		}

		public virtual void Update()
		{
			if (!bPicked)
				pButton.Update();
			foreach (PhantomSprite sprite in AllSprites())
				sprite.Update();
		}

		public virtual void Draw()
		{
			foreach (PhantomSprite sprite in AllSprites())
				sprite.Draw();
		}
		#endregion
	}
}
