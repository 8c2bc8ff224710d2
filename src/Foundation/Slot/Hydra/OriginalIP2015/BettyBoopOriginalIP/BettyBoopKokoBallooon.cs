/*
 * Builds one floating balloon from a clickable button, a drawn balloon sprite with a colour-map
 * sprite laid over it, and a string sprite hanging below. The button supplies click and hover
 * state. Callers store the hit rect, anchor and rotation first, then call CreateBalloon. Each
 * frame Update advances sine modifiers on unseen control sprites and copies their rotation and
 * position onto the balloon and colour map. It then re-aims the string from the balloon's new
 * centre to a fixed knot point, and Draw renders the clipped string before the balloon.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015.BettyBoopOriginalIP
{
	public class BettyBoopKokoBallooon
	{
		/// <summary>
		/// CreateBalloon builds the overlay sprite from the stored colour-map texture. The asset
		/// map supplies the string, pick-sound and control-sprite textures.
		/// </summary>
		public BettyBoopKokoBallooon(BettyBoopAssetMap assetMap, PhantomTexture colorMap)
		{
			this.pAssetMap = assetMap;
			this.pTexture_ColorMap = colorMap;
		}

		/// <summary>
		/// Once this sprite exists, Update advances it and Draw sets and clears the current MO rect
		/// as a clip around it.
		/// </summary>
		public void TESTBlackoverlayMO(HydraBaseAssetMap hydraAssetMap)
		{
			this.pSprite_TESTBlackOverlayMO = new PhantomSprite();
			this.pSprite_TESTBlackOverlayMO.CreateFromPhantomTexture(hydraAssetMap.pTexture_coloredBox);
			this.pSprite_TESTBlackOverlayMO.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
			this.pSprite_TESTBlackOverlayMO.SetScale(20f);
			this.pSprite_TESTBlackOverlayMO.SetFadeLevel(1f);
		}

		public void SetPositionsForBalloon(PhantomRect moRect, PhantomPoint midPoint)
		{
			// Only moRect's centre is kept, and the size is always fMOWidth by fMOHeight. This
			// must run before CreateBalloon, which passes this rect and the anchor to the button.
			this.pRect_BaseMORect = PhantomUtil.CreateRectFromCenterCoord(moRect.Center(), this.fMOWidth, this.fMOHeight);
			this.pRect_CurrentMORect = this.pRect_BaseMORect.Clone();
			// These control sprites are never drawn; GenerateCurrentMORect reads their mid
			// positions as the centre of the moving hit rect.
			this.pSprite_ControlMORectXPos = new PhantomSprite();
			this.pSprite_ControlMORectXPos.CreateFromPhantomTexture(this.pAssetMap.pTexture_BaseReelplate);
			this.pSprite_ControlMORectYPos = new PhantomSprite();
			this.pSprite_ControlMORectYPos.CreateFromPhantomTexture(this.pAssetMap.pTexture_BaseReelplate);
			this.ppAnchorPoint = midPoint;
		}

		public void SetInitialRotationForBalloon(float rotation)
		{
			// Read by CreateBalloon and ResetSinModifiersForBalloons, so it must be set before
			// CreateBalloon to take effect.
			this.fBaseRotation = rotation;
		}

		public void CreateBalloon(PhantomTexture[] textures)
		{
			// textures needs at least four entries. Index 0 is the base look and index 1 the hover
			// look, and both are reused for the sprite below.
			this.pButton_Balloon = new HydraPhantomButton(this.pRect_BaseMORect, this.ppAnchorPoint, textures[0], textures[1], textures[2], textures[3]);
			this.pButton_Balloon.SetEventSounds(null, this.pAssetMap.pSample_PICK_SOUND_4, null);
			// The button starts disabled and hidden, and SetEnabled or SetVisible turn it on. What
			// the player sees is the separate balloon sprite.
			this.pButton_Balloon.SetEnabled(false);
			this.pButton_Balloon.SetVisible(false);
			this.pTexture_BaseBalloon = textures[0];
			this.pTexture_MOBalloon = textures[1];
			this.pSprite_Balloon = new PhantomSprite();
			this.pSprite_Balloon.CreateFromPhantomTexture(this.pTexture_BaseBalloon);
			this.pSprite_Balloon.SetMidPosition(this.ppAnchorPoint);
			this.pSprite_Balloon.SetRotation(this.fBaseRotation);
			this.pSprite_Balloon.SetFadeLevel(0f);
			this.pSprite_ColorMap = new PhantomSprite();
			this.pSprite_ColorMap.CreateFromPhantomTexture(this.pTexture_ColorMap);
			this.pSprite_ColorMap.SetMidPosition(this.ppAnchorPoint);
			// Copies the balloon's rotation and scale so the colour map lies exactly over it.
			this.pSprite_ColorMap.SetRotation(this.pSprite_Balloon.GetRotation());
			this.pSprite_ColorMap.SetScale(this.pSprite_Balloon.GetScale());
			this.pSprite_ColorMap.SetFadeLevel(0f);
			// Needs ppAnchorPoint and fBaseRotation already set, since the sway ranges are built
			// around them.
			this.ResetSinModifiersForBalloons();
			this.pSprite_String = new PhantomSprite();
			this.pSprite_String.CreateFromPhantomTexture(this.pAssetMap.pTexture_BalloonString);
		}

		public void MakeBalloonAppear(float fTime, float fDuration)
		{
			// Both fade from 0 to 1 over the same span so the colour map stays in step. The string
			// copies the balloon's fade each frame in UpdateString.
			this.pSprite_Balloon.QueueFade(fTime, 0f, 1f, fDuration);
			this.pSprite_ColorMap.QueueFade(fTime, 0f, 1f, fDuration);
		}

		private void ResetSinModifiersForBalloons()
		{
			// Rotation sways 3 either side of the base, so base 10 swings between 7 and 13. The
			// bounds are passed upper first, then lower.
			float num = this.fBaseRotation - 3f;
			float num2 = this.fBaseRotation + 3f;
			// Each balloon draws its own random values, so balloons built the same way don't move
			// in lockstep.
			float num3 = UnityEngine.Random.Range(2500f, 4000f);
			this.pSinRotationMod = new PhantomSineRotateModifier(num3, num2, num);
			this.pSinRotationMod.Reset();
			// The modifier writes into this unseen control sprite, and UpdateBalloon reads its
			// rotation back onto the visible sprites.
			this.pSprite_ControlSinRotationMod = new PhantomSprite();
			this.pSprite_ControlSinRotationMod.CreateFromPhantomTexture(this.pAssetMap.pTexture_BaseReelplate);
			// X drifts 0.00390625 either side of the anchor; anchor x 0.5 gives 0.49609375 to
			// 0.50390625.
			float num4 = this.ppAnchorPoint.x - 0.00390625f;
			float num5 = this.ppAnchorPoint.x + 0.00390625f;
			float num6 = UnityEngine.Random.Range(2000f, 8000f);
			this.pSinXPosMod = new PhantomSineXPositionModifier(num6, num5, num4);
			this.pSinXPosMod.Reset();
			this.pSinXPosModMORect = new PhantomSineXPositionModifier(num6, num5, num4);
			this.pSinXPosModMORect.Reset();
			this.pSprite_ControlSinXPosMod = new PhantomSprite();
			this.pSprite_ControlSinXPosMod.CreateFromPhantomTexture(this.pAssetMap.pTexture_BaseReelplate);
			// Y drifts 0.004166667 either side of the anchor y, with a random value drawn
			// separately from X.
			float num7 = this.ppAnchorPoint.y - 0.004166667f;
			float num8 = this.ppAnchorPoint.y + 0.004166667f;
			float num9 = UnityEngine.Random.Range(2000f, 8000f);
			this.pSinYPosMod = new PhantomSineYPositionModifier(num9, num8, num7);
			this.pSinYPosMod.Reset();
			this.pSinYPosModMORect = new PhantomSineYPositionModifier(num9, num8, num7);
			this.pSinYPosModMORect.Reset();
			this.pSprite_ControlSinYPosMod = new PhantomSprite();
			this.pSprite_ControlSinYPosMod.CreateFromPhantomTexture(this.pAssetMap.pTexture_BaseReelplate);
		}

		public bool WasClicked()
		{
			// False until CreateBalloon has built the button.
			return this.pButton_Balloon != null && this.pButton_Balloon.WasClicked();
		}

		public void SetEnabled(bool enabled)
		{
			if (this.pButton_Balloon != null)
			{
				this.pButton_Balloon.SetEnabled(enabled);
			}
		}

		public void SetVisible(bool visible)
		{
			if (this.pButton_Balloon != null)
			{
				this.pButton_Balloon.SetVisible(visible);
			}
			if (this.pSprite_Balloon != null)
			{
				// Sets fade at once, replacing any running fade. CreateBalloon builds the colour
				// map and string along with the balloon sprite.
				this.pSprite_Balloon.SetFadeLevel(visible ? 1f : 0f);
				this.pSprite_ColorMap.SetFadeLevel(visible ? 1f : 0f);
				this.pSprite_String.SetFadeLevel(visible ? 1f : 0f);
			}
		}

		public void Update()
		{
			if (this.pSprite_TESTBlackOverlayMO != null)
			{
				this.pSprite_TESTBlackOverlayMO.Update();
			}
			if (this.pButton_Balloon != null)
			{
				this.pButton_Balloon.Update();
			}
			// Safe to reach before CreateBalloon, because UpdateBalloon does nothing until the
			// balloon sprite exists.
			this.UpdateBalloon();
		}

		private void UpdateBalloon()
		{
			float currentTimeMs = PhantomUtil.PhantomGetTimeMS();
			if (this.pSprite_Balloon != null)
			{
				if (this.pButton_Balloon != null)
				{
					// Chosen again every frame. The hover texture shows only while the button is
					// moused over and CONFIG_UsingMouseOvers is set.
					if (this.pButton_Balloon.IsBeingMousedOver() && HydraReelSlotGame.CONFIG_UsingMouseOvers)
					{
						this.pSprite_Balloon.QueueChangeTexture(currentTimeMs, this.pTexture_MOBalloon);
					}
					else
					{
						this.pSprite_Balloon.QueueChangeTexture(currentTimeMs, this.pTexture_BaseBalloon);
					}
				}
				this.pSprite_Balloon.Update();
				this.pSprite_ColorMap.Update();
				// Each control sprite is updated before its modifier runs on it, and all three
				// modifiers finish before their results are read below.
				this.pSprite_ControlSinRotationMod.Update();
				this.pSinRotationMod.Update(this.pSprite_ControlSinRotationMod);
				this.pSprite_ControlSinXPosMod.Update();
				this.pSinXPosMod.Update(this.pSprite_ControlSinXPosMod);
				this.pSprite_ControlSinYPosMod.Update();
				this.pSinYPosMod.Update(this.pSprite_ControlSinYPosMod);
				this.pSprite_Balloon.SetRotation(this.pSprite_ControlSinRotationMod.GetRotation());
				// X and Y come from separate control sprites with separate timing. They are joined
				// into one centre shared by the balloon and the colour map.
				this.pSprite_Balloon.SetMidPosition(new PhantomPoint(this.pSprite_ControlSinXPosMod.GetMidPosition().x, this.pSprite_ControlSinYPosMod.GetMidPosition().y));
				this.pSprite_ColorMap.SetRotation(this.pSprite_ControlSinRotationMod.GetRotation());
				this.pSprite_ColorMap.SetMidPosition(new PhantomPoint(this.pSprite_ControlSinXPosMod.GetMidPosition().x, this.pSprite_ControlSinYPosMod.GetMidPosition().y));
				// Runs last because the string is aimed from the centre just set.
				this.UpdateString();
			}
		}

		/// <summary>
		/// The button's hit rect is rebuilt at a fixed size around the MO control sprites' x and y,
		/// so the clickable area follows that centre.
		/// </summary>
		private void GenerateCurrentMORect()
		{
			float x = this.pSprite_ControlMORectXPos.GetMidPosition().x;
			float y = this.pSprite_ControlMORectYPos.GetMidPosition().y;
			PhantomPoint centerCoords = new PhantomPoint(x, y);
			this.pRect_CurrentMORect = PhantomUtil.CreateRectFromCenterCoord(centerCoords, this.fMOWidth, this.fMOHeight);
			if (this.pButton_Balloon != null)
			{
				this.pButton_Balloon.SetMORect(this.pRect_CurrentMORect);
			}
		}

		private void UpdateString()
		{
			PhantomPoint midPosition = this.pSprite_Balloon.GetMidPosition();
			PhantomPoint knotPoint = new PhantomPoint(0.55f, 0.6944444f);
			this.pSprite_String.SetFadeLevel(this.pSprite_Balloon.GetFadeLevel());
			this.pSprite_String.SetMidPosition(midPosition);
			// The clip band runs from the balloon's centre down to the knot; centre y 0.4 gives y
			// 0.4 and h 0.2944.
			this.pRect_StringClipRect.y = midPosition.y;
			this.pRect_StringClipRect.h = knotPoint.y - midPosition.y;
			float num = knotPoint.x - midPosition.x;
			num *= 1.75f;
			// This equals midPosition.y minus knotPoint.y. With centre (0.5, 0.4), num is 0.0875
			// and num2 is -0.2944, giving a tangent of -0.297 and about -16.6 degrees.
			float num2 = 1f - knotPoint.y - (1f - midPosition.y);
			float num3 = num / num2;
			// 57.29578 converts the arctangent's radians to degrees. If the centre y equals the
			// knot's and num is nonzero, the tangent is infinite and the angle becomes ±90.
			float num4 = 57.29578f * Mathf.Atan(num3);
			// Logs the four values once, then clears the flag so later frames stay quiet.
			if (this.teststuff)
			{
				Debug.Log("X (opposite) is:  " + num.ToString());
				Debug.Log("Y (adjacent) is:  " + num2.ToString());
				Debug.Log("Tangent value is:  " + num3.ToString());
				Debug.Log("Degrees is:  " + num4.ToString());
				this.teststuff = false;
			}
			this.pSprite_String.SetRotation(num4);
		}

		public void Draw()
		{
			if (this.pSprite_Balloon != null)
			{
				// The string is drawn first so the balloon covers its upper end.
				this.RenderString();
				this.pSprite_Balloon.Draw();
			}
			if (this.pSprite_TESTBlackOverlayMO != null)
			{
				DrawUtils.SetClipRect(this.pRect_CurrentMORect);
				DrawUtils.UnSetClipRect();
			}
		}

		private void RenderString()
		{
			DrawUtils.SetClipRect(this.pRect_StringClipRect);
			this.pSprite_String.Draw();
			DrawUtils.UnSetClipRect();
		}

		private BettyBoopAssetMap pAssetMap;

		private HydraPhantomButton pButton_Balloon;

		private PhantomTexture pTexture_BaseBalloon;

		private PhantomTexture pTexture_MOBalloon;

		private PhantomSprite pSprite_Balloon;

		private PhantomPoint ppAnchorPoint;

		private PhantomSprite pSprite_String;

		/// <summary>
		/// UpdateString changes only y and h; x 0 and w 1 keep the band full width.
		/// </summary>
		private PhantomRect pRect_StringClipRect = new PhantomRect(0f, 0f, 1f, 1f);

		private PhantomTexture pTexture_ColorMap;

		private PhantomSprite pSprite_ColorMap;

		/// <summary>
		/// Fixed size of the hit rect, used for both the base and the current rect.
		/// </summary>
		private float fMOWidth = 0.078125f;

		private float fMOHeight = 0.18055555f;

		private PhantomRect pRect_BaseMORect;

		private PhantomRect pRect_CurrentMORect;

		private PhantomSineXPositionModifier pSinXPosModMORect;

		private PhantomSprite pSprite_ControlMORectXPos;

		private PhantomSineYPositionModifier pSinYPosModMORect;

		private PhantomSprite pSprite_ControlMORectYPos;

		private float fBaseRotation;

		private PhantomSineRotateModifier pSinRotationMod;

		private PhantomSprite pSprite_ControlSinRotationMod;

		private PhantomSineXPositionModifier pSinXPosMod;

		private PhantomSprite pSprite_ControlSinXPosMod;

		private PhantomSineYPositionModifier pSinYPosMod;

		private PhantomSprite pSprite_ControlSinYPosMod;

		private PhantomSprite pSprite_TESTBlackOverlayMO;

		private bool teststuff;
	}
}
