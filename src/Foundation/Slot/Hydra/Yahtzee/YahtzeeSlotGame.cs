/*
 * Creates and lays out the Yahtzee slot game's sprites by overriding the base sprite setup. The
 * base setup runs first. Then each sprite is built from an asset in pAssetMap_Yahtzee, placed at
 * the centre of an entry in pList_YahtzeeCoords (a few use literal points or
 * pList_HydraBaseCoords), scaled, and mostly given fade level 0. The sprites fall into groups:
 * wild multiplier, back-to-back (B2B), 4-to-a-Yahtzee free roll, bonus pads A to D, tally screens
 * and the Chancey feature. Several arrays are fixed in size here (5, 4, 6, 2, 3 and 5×6), so any
 * code that indexes them must stay within those bounds.
 */
using System;
using Hydra.Configuration;
using Hydra.Foundation.Animation;
using Hydra.HydraCommon.Models.Payout;
using RENNOTIA.Foundation.Logger;
using RENNOTIA.Foundation.Networking.GameServer.Response;
using RENNOTIA.Foundation.PhantomRender.Renderer;
using RENNOTIA.Foundation.Slot.Common.Config;
using RENNOTIA.Foundation.Slot.Common.Confirmation.Messages;
using RENNOTIA.Foundation.Slot.Common.Models.Payouts;
using RENNOTIA.Foundation.Slot.Common.Models.Player;
using RENNOTIA.Foundation.Slot.Common.Models.SecondScreen;
using RENNOTIA.Foundation.Slot.Common.SlotGame.Foundation;
using RENNOTIA.Foundation.Slot.Hydra.Controller.Brain;
using RENNOTIA.Foundation.Slot.Hydra.Controller.Human;
using RENNOTIA.Foundation.Slot.Hydra.Controller.Input;
using RENNOTIA.Foundation.Slot.Hydra.Controller.Resources.Cache;
using RENNOTIA.Foundation.Slot.Hydra.Controller.Resources.Loader;
using RENNOTIA.Foundation.Slot.Hydra.GenericStates.GS_ReelStopAnimation.Models;
using RENNOTIA.Foundation.Slot.Hydra.Math.Visual;
using RENNOTIA.Foundation.Slot.Hydra.Model.Game.Config;
using RENNOTIA.Foundation.Slot.Hydra.Model.Outcome;
using RENNOTIA.Foundation.Slot.Hydra.Model.Pay;
using RENNOTIA.Foundation.Slot.Hydra.Yahtzee.Layers;
using RENNOTIA.Foundation.Slot.Hydra.Yahtzee.MathLib;
using RENNOTIA.Foundation.Slot.Hydra.Yahtzee.Model;
using RENNOTIA.Foundation.Slot.Hydra.Yahtzee.States;
using RENNOTIA.Foundation.Slot.UserInterface.Controller.Input;
using RENNOTIA.Foundation.Slot.UserInterface.DisplayItems;
using RENNOTIA.Foundation.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
	public partial class YahtzeeSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Most sprites get SetFadeLevel(0f) as soon as they are built. The exceptions are
		/// pSprite_ReelFrame and pSprite_Logo, which get no fade call, pSprite_BonusIconsNoneActive
		/// and pSprite_PlayBonus, which are set to 1, and the three timer sprites, which are built
		/// with no asset. Sprites that share a coordinate index are stacked on the same point.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			// Five text overlays with empty text, no position set, and scale 0.6, the same scale
			// as the other wild-multiplier tally font sprites below.
			pSprites_WildMultiplierSymbolOverlay = new PhantomSprite[5];
			for (int i = 0; i < pSprites_WildMultiplierSymbolOverlay.Length; i++)
			{
				pSprites_WildMultiplierSymbolOverlay[i] = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_WildMultTally);
				pSprites_WildMultiplierSymbolOverlay[i].SetFadeLevel(0f);
				pSprites_WildMultiplierSymbolOverlay[i].SetScale(0.6f);
			}
			// The main tally text sits at coordinate 136 and the corner text at 137. Both use the
			// same font and 0.6 scale as the overlays.
			pSprite_WildMultiplierFont = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_WildMultTally);
			pSprite_WildMultiplierFont.SetFadeLevel(0f);
			pSprite_WildMultiplierFont.SetMidPosition(pList_YahtzeeCoords.At(136).Center());
			pSprite_WildMultiplierFont.SetScale(0.6f);
			pSprite_WildMultiplierCornerFont = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_WildMultTally);
			pSprite_WildMultiplierCornerFont.SetFadeLevel(0f);
			pSprite_WildMultiplierCornerFont.SetMidPosition(pList_YahtzeeCoords.At(137).Center());
			pSprite_WildMultiplierCornerFont.SetScale(0.6f);
			// The equals sign sits at 134 and the multiply-and-plus texture at 133, next to the
			// tally text entries at 136 and 137.
			pSprite_WildMultiplierEqualSign = new PhantomSprite(pAssetMap_Yahtzee.pTexture_Equals);
			pSprite_WildMultiplierEqualSign.SetFadeLevel(0f);
			pSprite_WildMultiplierEqualSign.SetMidPosition(pList_YahtzeeCoords.At(134).Center());
			// Uses a literal point, x 0.5 and y 41/60 ≈ 0.683, instead of a coordinate-list entry,
			// and uses pFont_WildMultFont rather than the tally font.
			pSprite_WildMultiplierMessageBarFont = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_WildMultFont);
			pSprite_WildMultiplierMessageBarFont.SetFadeLevel(0f);
			pSprite_WildMultiplierMessageBarFont.SetMidPosition(new PhantomPoint(0.5f, 41f / 60f));
			pSprite_WildMultiplierAndPlus = new PhantomSprite(pAssetMap_Yahtzee.pTexture_MultiplyAndPlus);
			pSprite_WildMultiplierAndPlus.SetFadeLevel(0f);
			pSprite_WildMultiplierAndPlus.SetMidPosition(pList_YahtzeeCoords.At(133).Center());
			// Two wild-multiplier dice. Each is built from its own Clone() of pAnims_LandingDice,
			// and no position is set here.
			pSprites_WildMultiplierDice = new PhantomSprite[2];
			for (int i = 0; i < pSprites_WildMultiplierDice.Length; i++)
			{
				pSprites_WildMultiplierDice[i] = new PhantomSprite(pAssetMap_Yahtzee.pAnims_LandingDice.Clone());
				pSprites_WildMultiplierDice[i].SetFadeLevel(0f);
			}
			// The meter, burst and active textures use coordinates 128, 127 and 129.
			pSprite_WildMultiplierMeter = new PhantomSprite(pAssetMap_Yahtzee.pTexture_WildMultiplierMeter);
			pSprite_WildMultiplierMeter.SetFadeLevel(0f);
			pSprite_WildMultiplierMeter.SetMidPosition(pList_YahtzeeCoords.At(128).Center());
			pSprite_WildMultiplierBurst = new PhantomSprite(pAssetMap_Yahtzee.pTexture_WildMultiplierBurst);
			pSprite_WildMultiplierBurst.SetFadeLevel(0f);
			pSprite_WildMultiplierBurst.SetMidPosition(pList_YahtzeeCoords.At(127).Center());
			pSprite_WildMultiplierActive = new PhantomSprite(pAssetMap_Yahtzee.pTexture_WildMultiplierActive);
			pSprite_WildMultiplierActive.SetFadeLevel(0f);
			pSprite_WildMultiplierActive.SetMidPosition(pList_YahtzeeCoords.At(129).Center());
			pSprite_B2B_Highlight_Top = new PhantomSprite(pAssetMap_Yahtzee.pTexture_GreenSquare);
			pSprite_B2B_Highlight_Top.SetMidPosition(pList_YahtzeeCoords.At(86).Center());
			pSprite_B2B_Highlight_Top.SetFadeLevel(0f);
			pSprite_B2B_Highlight_Top.SetXScale(359f / 64f);
			pSprite_B2B_Highlight_Top.SetYScale(105f / 32f);
			pSprite_B2B_Highlight_MidLeft = new PhantomSprite(pAssetMap_Yahtzee.pTexture_GreenSquare);
			pSprite_B2B_Highlight_MidLeft.SetMidPosition(pList_YahtzeeCoords.At(87).Center());
			pSprite_B2B_Highlight_MidLeft.SetFadeLevel(0f);
			pSprite_B2B_Highlight_MidLeft.SetYScale(37f / 32f);
			pSprite_B2B_Highlight_MidLeft.SetXScale(129f / 64f);
			pSprite_B2B_Highlight_MidRight = new PhantomSprite(pAssetMap_Yahtzee.pTexture_GreenSquare);
			pSprite_B2B_Highlight_MidRight.SetMidPosition(pList_YahtzeeCoords.At(90).Center());
			pSprite_B2B_Highlight_MidRight.SetFadeLevel(0f);
			pSprite_B2B_Highlight_MidRight.SetYScale(37f / 32f);
			pSprite_B2B_Highlight_MidRight.SetXScale(225f / 64f);
			pSprite_B2B_Highlight_BotLeft = new PhantomSprite(pAssetMap_Yahtzee.pTexture_GreenSquare);
			pSprite_B2B_Highlight_BotLeft.SetMidPosition(pList_YahtzeeCoords.At(88).Center());
			pSprite_B2B_Highlight_BotLeft.SetFadeLevel(0f);
			pSprite_B2B_Highlight_BotLeft.SetYScale(37f / 32f);
			pSprite_B2B_Highlight_BotLeft.SetXScale(129f / 64f);
			pSprite_B2B_Highlight_BotRight = new PhantomSprite(pAssetMap_Yahtzee.pTexture_GreenSquare);
			pSprite_B2B_Highlight_BotRight.SetMidPosition(pList_YahtzeeCoords.At(89).Center());
			pSprite_B2B_Highlight_BotRight.SetFadeLevel(0f);
			pSprite_B2B_Highlight_BotRight.SetYScale(37f / 32f);
			pSprite_B2B_Highlight_BotRight.SetXScale(225f / 64f);
			pSprite_B2B_PadC = new PhantomSprite(pAssetMap_Yahtzee.pTexture_PadC);
			pSprite_B2B_PadC.SetFadeLevel(0f);
			pSprite_B2B_PadC.SetMidPosition(pList_YahtzeeCoords.At(77).Center());
			pSprite_B2B_Text_Back2Back = new PhantomSprite(pAssetMap_Yahtzee.pTextures_PadHands[0]);
			pSprite_B2B_Text_Back2Back.SetFadeLevel(0f);
			pSprite_B2B_Text_Back2Back.SetMidPosition(pList_YahtzeeCoords.At(82).Center());
			// Three-of-a-kind uses PadC text texture index 2 and four-of-a-kind uses index 1, the
			// same textures as pSprite_PadTexts_PadC[2] and [1].
			pSprite_B2B_Text_ThreeOfAKind = new PhantomSprite(pAssetMap_Yahtzee.pTextures_PadTexts_PadC[2]);
			pSprite_B2B_Text_ThreeOfAKind.SetFadeLevel(0f);
			pSprite_B2B_Text_ThreeOfAKind.SetMidPosition(pList_YahtzeeCoords.At(81).Center());
			pSprite_B2B_Text_FourOfAKind = new PhantomSprite(pAssetMap_Yahtzee.pTextures_PadTexts_PadC[1]);
			pSprite_B2B_Text_FourOfAKind.SetFadeLevel(0f);
			pSprite_B2B_Text_FourOfAKind.SetMidPosition(pList_YahtzeeCoords.At(80).Center());
			// Three award text sprites with empty text at coordinates 85 (Yahtzee), 83 (four of a
			// kind) and 84 (three of a kind), all at scale 0.8.
			pSprite_B2B_Text_Yahtzee_Award = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_PadFont);
			pSprite_B2B_Text_Yahtzee_Award.SetFadeLevel(0f);
			pSprite_B2B_Text_Yahtzee_Award.SetMidPosition(pList_YahtzeeCoords.At(85).Center());
			pSprite_B2B_Text_Yahtzee_Award.SetScale(0.8f);
			pSprite_B2B_Text_4OfK_Award = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_PadFont);
			pSprite_B2B_Text_4OfK_Award.SetFadeLevel(0f);
			pSprite_B2B_Text_4OfK_Award.SetMidPosition(pList_YahtzeeCoords.At(83).Center());
			pSprite_B2B_Text_4OfK_Award.SetScale(0.8f);
			pSprite_B2B_Text_3OfK_Award = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_PadFont);
			pSprite_B2B_Text_3OfK_Award.SetFadeLevel(0f);
			pSprite_B2B_Text_3OfK_Award.SetMidPosition(pList_YahtzeeCoords.At(84).Center());
			pSprite_B2B_Text_3OfK_Award.SetScale(0.8f);
			// Five B2B landing dice, each with its own Clone() of the landing-dice animation. No
			// position is set here.
			pSprite_B2B_LandingDice = new PhantomSprite[5];
			for (int i = 0; i < pSprite_B2B_LandingDice.Length; i++)
			{
				pSprite_B2B_LandingDice[i] = new PhantomSprite(pAssetMap_Yahtzee.pAnims_LandingDice.Clone());
				pSprite_B2B_LandingDice[i].SetFadeLevel(0f);
			}
			// The tally text is placed at a literal point (≈0.656, ≈0.485). The tally screen at 47
			// reuses pTexture_Tally, which also backs pSprite_Tally and pSprite_ChanceTally.
			pSprite_42Yahtzee_TallyScreenText = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_WhiteTallyFont);
			pSprite_42Yahtzee_TallyScreenText.SetMidPosition(new PhantomPoint(0.65585935f, 0.48472223f));
			pSprite_42Yahtzee_TallyScreenText.SetFadeLevel(0f);
			pSprite_42Yahtzee_TallyScreen = new PhantomSprite(pAssetMap_Yahtzee.pTexture_Tally);
			pSprite_42Yahtzee_TallyScreen.SetMidPosition(pList_YahtzeeCoords.At(47).Center());
			pSprite_42Yahtzee_TallyScreen.SetFadeLevel(0f);
			pSprite_B2B_HappyTallyText = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_YellowTallyFont);
			pSprite_B2B_HappyTallyText.SetMidPosition(pList_YahtzeeCoords.At(51).Center());
			pSprite_B2B_HappyTallyText.SetFadeLevel(0f);
			pSprite_B2B_HappyTallyText.SetXScale(0.8357f);
			// The big dice tile map is placed at coordinate 36.
			pSprite_BigDiceBlueGreen = new PhantomSprite(pAssetMap_Yahtzee.pTileMap_BigDiceBlueGreen);
			pSprite_BigDiceBlueGreen.SetMidPosition(pList_YahtzeeCoords.At(36).Center());
			pSprite_BigDiceBlueGreen.SetFadeLevel(0f);
			// One more landing-dice clone, for the 4-to-a-Yahtzee sequence. No position is set
			// here.
			pSprite_42Yahtzee_LandingDice = new PhantomSprite(pAssetMap_Yahtzee.pAnims_LandingDice.Clone());
			pSprite_42Yahtzee_LandingDice.SetFadeLevel(0f);
			// Four small dice at coordinates 32 + i, so i = 0 is at 32 and i = 3 is at 35. Each is
			// scaled to 0.6636.
			pSprite_42Yahtzee_SmallDice = new PhantomSprite[4];
			for (int i = 0; i < pSprite_42Yahtzee_SmallDice.Length; i++)
			{
				pSprite_42Yahtzee_SmallDice[i] = new PhantomSprite(pAssetMap_Yahtzee.pTileMap_FreeRollSmallDice);
				pSprite_42Yahtzee_SmallDice[i].SetMidPosition(pList_YahtzeeCoords.At(32 + i).Center());
				pSprite_42Yahtzee_SmallDice[i].SetFadeLevel(0f);
				pSprite_42Yahtzee_SmallDice[i].SetScale(0.6636f);
			}
			// Glow sprites placed on the same four points (32..35) as the small dice. No scale is
			// set, so they keep the default scale while the dice are scaled to 0.6636.
			pSprite_42Yahtzee_GlowSmallDice = new PhantomSprite[4];
			for (int i = 0; i < pSprite_42Yahtzee_GlowSmallDice.Length; i++)
			{
				pSprite_42Yahtzee_GlowSmallDice[i] = new PhantomSprite(pAssetMap_Yahtzee.pTexture_FreeRollSmallDiceGlow);
				pSprite_42Yahtzee_GlowSmallDice[i].SetMidPosition(pList_YahtzeeCoords.At(32 + i).Center());
				pSprite_42Yahtzee_GlowSmallDice[i].SetFadeLevel(0f);
			}
			// Uses the small-dice tile map, not the big-dice one, at coordinate 37 with default
			// scale.
			pSprite_42Yahtzee_BigDiceOverlay = new PhantomSprite(pAssetMap_Yahtzee.pTileMap_FreeRollSmallDice);
			pSprite_42Yahtzee_BigDiceOverlay.SetMidPosition(pList_YahtzeeCoords.At(37).Center());
			pSprite_42Yahtzee_BigDiceOverlay.SetFadeLevel(0f);
			// Three sprites built with no asset, position or fade level.
			pSprite_Timer = new PhantomSprite();
			pSprite_CupClickTimer = new PhantomSprite();
			pSprite_SoundTimer = new PhantomSprite();
			pSprite_BonusReelPlate = new PhantomSprite(pAssetMap_Yahtzee.pTexture_BonusReelPlate);
			pSprite_BonusReelPlate.SetMidPosition(pList_HydraBaseCoords[0].Center());
			pSprite_BonusReelPlate.SetFadeLevel(0);
			// The reel frame (coordinate 3) and logo (coordinate 24) get no SetFadeLevel call.
			pSprite_ReelFrame = new PhantomSprite(pAssetMap_Yahtzee.pTexture_ReelFrame);
			pSprite_ReelFrame.SetMidPosition(pList_YahtzeeCoords.At(3).Center());
			pSprite_Logo = new PhantomSprite(pAssetMap_Yahtzee.pTexture_Logo);
			pSprite_Logo.SetMidPosition(pList_YahtzeeCoords.At(24).Center());
			// Two parallel arrays share index i for both their texture and their coordinate 19 +
			// i, so for i = 2 both sprites sit at 21. Active icons start at fade 0 and non-active
			// icons at fade 1.
			pSprite_BonusIconsActive = new PhantomSprite[5];
			pSprite_BonusIconsNoneActive = new PhantomSprite[5];
			for (int i = 0; i < pSprite_BonusIconsActive.Length; i++)
			{
				pSprite_BonusIconsActive[i] = new PhantomSprite(pAssetMap_Yahtzee.pTexture_BonusIconsActive[i]);
				pSprite_BonusIconsNoneActive[i] = new PhantomSprite(pAssetMap_Yahtzee.pTexture_BonusIconsNonActive[i]);
				pSprite_BonusIconsActive[i].SetFadeLevel(0f);
				pSprite_BonusIconsNoneActive[i].SetFadeLevel(1f);
				pSprite_BonusIconsActive[i].SetMidPosition(pList_YahtzeeCoords.At(19 + i).Center());
				pSprite_BonusIconsNoneActive[i].SetMidPosition(pList_YahtzeeCoords.At(19 + i).Center());
			}
			// All five play-bonus texts are stacked at coordinate 18.
			pSprite_PlayBonusTexts = new PhantomSprite[5];
			for (int i = 0; i < pSprite_PlayBonusTexts.Length; i++)
			{
				pSprite_PlayBonusTexts[i] = new PhantomSprite(pAssetMap_Yahtzee.pTexture_PlayBonusTexts[i]);
				pSprite_PlayBonusTexts[i].SetMidPosition(pList_YahtzeeCoords.At(18).Center());
				pSprite_PlayBonusTexts[i].SetFadeLevel(0f);
			}
			// The play-bonus sprite at coordinate 17 starts at fade level 1.
			pSprite_PlayBonus = new PhantomSprite(pAssetMap_Yahtzee.pTexture_PlayBonus);
			pSprite_PlayBonus.SetFadeLevel(1f);
			pSprite_PlayBonus.SetMidPosition(pList_YahtzeeCoords.At(17).Center());
			// Neither the bonus symbol animation nor the glow gets a position here. The glow is
			// scaled to 0.5.
			pSprite_BonusAnim = new PhantomSprite(pAssetMap_Yahtzee.pAnims_BonusSymbolAnim);
			pSprite_BonusAnim.SetFadeLevel(0f);
			pSprite_BonusGlow = new PhantomSprite(pAssetMap_Yahtzee.pAnims_BonusGlowAnim);
			pSprite_BonusGlow.SetFadeLevel(0f);
			pSprite_BonusGlow.SetScale(0.5f);
			// The party transition sits at 251 and the first bonus info panel at 172.
			pSprite_PartyBonusTransition = new PhantomSprite(pAssetMap_Yahtzee.pTexture_PartyBonusTransition);
			pSprite_PartyBonusTransition.SetMidPosition(pList_YahtzeeCoords.At(251).Center());
			pSprite_PartyBonusTransition.SetFadeLevel(0f);
			pSprite_BonusInfoOne = new PhantomSprite(pAssetMap_Yahtzee.pTexture_BonusInfoOne);
			pSprite_BonusInfoOne.SetMidPosition(pList_YahtzeeCoords.At(172).Center());
			pSprite_BonusInfoOne.SetFadeLevel(0f);
			// Four bonus messages, all stacked at coordinate 160.
			pSprite_BonusMessages = new PhantomSprite[4];
			for (int i = 0; i < pSprite_BonusMessages.Length; i++)
			{
				pSprite_BonusMessages[i] = new PhantomSprite(pAssetMap_Yahtzee.pTexture_BonusMessages[i]);
				pSprite_BonusMessages[i].SetMidPosition(pList_YahtzeeCoords.At(160).Center());
				pSprite_BonusMessages[i].SetFadeLevel(0f);
			}
			// Pads D, C and B sit at coordinates 182, 205 and 218.
			pSprite_PadD = new PhantomSprite(pAssetMap_Yahtzee.pTexture_PadD);
			pSprite_PadD.SetMidPosition(pList_YahtzeeCoords.At(182).Center());
			pSprite_PadD.SetFadeLevel(0f);
			pSprite_PadC = new PhantomSprite(pAssetMap_Yahtzee.pTexture_PadC);
			pSprite_PadC.SetMidPosition(pList_YahtzeeCoords.At(205).Center());
			pSprite_PadC.SetFadeLevel(0f);
			pSprite_PadB = new PhantomSprite(pAssetMap_Yahtzee.pTexture_PadB);
			pSprite_PadB.SetMidPosition(pList_YahtzeeCoords.At(218).Center());
			pSprite_PadB.SetFadeLevel(0f);
			// Parallel arrays at coordinates 150 + i (150..154). Plain dice use
			// pTextures_BonusDiceDisplay[0] and kept dice use [1], so each slot has one sprite of
			// each texture on the same point.
			pSprite_BonusDiceDisplay = new PhantomSprite[5];
			pSprite_BonusKeepDiceDisplay = new PhantomSprite[5];
			for (int i = 0; i < pSprite_BonusDiceDisplay.Length; i++)
			{
				pSprite_BonusDiceDisplay[i] = new PhantomSprite(pAssetMap_Yahtzee.pTextures_BonusDiceDisplay[0]);
				pSprite_BonusKeepDiceDisplay[i] = new PhantomSprite(pAssetMap_Yahtzee.pTextures_BonusDiceDisplay[1]);
				pSprite_BonusDiceDisplay[i].SetMidPosition(pList_YahtzeeCoords.At(150 + i).Center());
				pSprite_BonusKeepDiceDisplay[i].SetMidPosition(pList_YahtzeeCoords.At(150 + i).Center());
				pSprite_BonusDiceDisplay[i].SetFadeLevel(0f);
				pSprite_BonusKeepDiceDisplay[i].SetFadeLevel(0f);
			}
			// The button case sits at coordinate 149.
			pSprite_ButtonCase = new PhantomSprite(pAssetMap_Yahtzee.pTexture_ButtonCase);
			pSprite_ButtonCase.SetMidPosition(pList_YahtzeeCoords.At(149).Center());
			pSprite_ButtonCase.SetFadeLevel(0f);
			// The main cup uses the cup-shake asset directly at 171. The free-roll cup (39) and
			// wild-multiplier cup (142) each call Clone() on that asset.
			pSprite_CupShake = new PhantomSprite(pAssetMap_Yahtzee.pAnims_CupShake);
			pSprite_CupShake.SetMidPosition(pList_YahtzeeCoords.At(171).Center());
			pSprite_CupShake.SetFadeLevel(0);
			pSprite_CupShake_FreeRoll = new PhantomSprite(pAssetMap_Yahtzee.pAnims_CupShake.Clone());
			pSprite_CupShake_FreeRoll.SetMidPosition(pList_YahtzeeCoords.At(39).Center());
			pSprite_CupShake_FreeRoll.SetFadeLevel(0f);
			pSprite_CupShake_WildMultiplier = new PhantomSprite(pAssetMap_Yahtzee.pAnims_CupShake.Clone());
			pSprite_CupShake_WildMultiplier.SetMidPosition(pList_YahtzeeCoords.At(142).Center());
			pSprite_CupShake_WildMultiplier.SetFadeLevel(0f);
			// The burst animation sits at coordinate 161.
			pSprite_BurstAnim = new PhantomSprite(pAssetMap_Yahtzee.pAnims_BurstAnim);
			pSprite_BurstAnim.SetMidPosition(pList_YahtzeeCoords.At(161).Center());
			pSprite_BurstAnim.SetFadeLevel(0f);
			// The loop bound is the literal 5, not Length, so it must change together with the two
			// array sizes above it.
			pSprite_RollSymbolAnims = new PhantomSprite[5];
			pSprite_WildSymbolAnims = new PhantomSprite[5];
			for (int i = 0; i < 5; i++)
			{
				pSprite_RollSymbolAnims[i] = new PhantomSprite(pAssetMap_Yahtzee.pAnims_RollSymbolAnim);
				pSprite_WildSymbolAnims[i] = new PhantomSprite(pAssetMap_Yahtzee.pAnims_WildSymbolAnim);
				pSprite_RollSymbolAnims[i].SetFadeLevel(0f);
				pSprite_WildSymbolAnims[i].SetFadeLevel(0f);
			}
			pSprite_Logo_PadDBonus = new PhantomSprite(pAssetMap_Yahtzee.pTexture_LogoBonus);
			pSprite_Logo_PadDBonus.SetMidPosition(pList_YahtzeeCoords.At(192).Center());
			pSprite_Logo_PadDBonus.SetFadeLevel(0f);
			pSprite_Logo_PadDBonus.SetScale(0.6594f);
			pSprite_Logo_PadCBonus = new PhantomSprite(pAssetMap_Yahtzee.pTexture_LogoBonus);
			pSprite_Logo_PadCBonus.SetMidPosition(pList_YahtzeeCoords.At(206).Center());
			pSprite_Logo_PadCBonus.SetFadeLevel(0f);
			// The Chancey logo sits at 194. The table frame and the character celebration get no
			// position here.
			pSprite_ChanceyLogo = new PhantomSprite(pAssetMap_Yahtzee.pTexture_ChanceyLogo);
			pSprite_ChanceyLogo.SetMidPosition(pList_YahtzeeCoords.At(194).Center());
			pSprite_ChanceyLogo.SetFadeLevel(0f);
			pSprite_TableFrame = new PhantomSprite(pAssetMap_Yahtzee.pTexture_TableFrame);
			pSprite_TableFrame.SetFadeLevel(0f);
			pSprite_CharacterCelebrationAnim = new PhantomSprite(pAssetMap_Yahtzee.pAnims_CharacterCelebration);
			pSprite_CharacterCelebrationAnim.SetFadeLevel(0f);
			// Two pad-hand sprites. Their positions are set after the loop because they differ:
			// [0] goes to 250 and [1] to 193.
			pSprite_PadHands = new PhantomSprite[2];
			for (int i = 0; i < pSprite_PadHands.Length; i++)
			{
				pSprite_PadHands[i] = new PhantomSprite(pAssetMap_Yahtzee.pTextures_PadHands[i]);
				pSprite_PadHands[i].SetFadeLevel(0f);
			}
			pSprite_PadHands[0].SetMidPosition(pList_YahtzeeCoords.At(250).Center());
			pSprite_PadHands[1].SetMidPosition(pList_YahtzeeCoords.At(193).Center());
			// Four pad messages, all stacked at coordinate 195.
			pSprite_PadMessages = new PhantomSprite[4];
			for (int i = 0; i < pSprite_PadMessages.Length; i++)
			{
				pSprite_PadMessages[i] = new PhantomSprite(pAssetMap_Yahtzee.pTextures_PadMessages[i]);
				pSprite_PadMessages[i].SetMidPosition(pList_YahtzeeCoords.At(195).Center());
				pSprite_PadMessages[i].SetFadeLevel(0f);
			}
			// PadD texts at 196 + i (196..200).
			pSprite_PadTexts_PadD = new PhantomSprite[5];
			for (int i = 0; i < pSprite_PadTexts_PadD.Length; i++)
			{
				pSprite_PadTexts_PadD[i] = new PhantomSprite(pAssetMap_Yahtzee.pTextures_PadTexts_PadD[i]);
				pSprite_PadTexts_PadD[i].SetMidPosition(pList_YahtzeeCoords.At(196 + i).Center());
				pSprite_PadTexts_PadD[i].SetFadeLevel(0f);
			}
			// PadC texts at 207 + i (207..209).
			pSprite_PadTexts_PadC = new PhantomSprite[3];
			for (int i = 0; i < pSprite_PadTexts_PadC.Length; i++)
			{
				pSprite_PadTexts_PadC[i] = new PhantomSprite(pAssetMap_Yahtzee.pTextures_PadTexts_PadC[i]);
				pSprite_PadTexts_PadC[i].SetMidPosition(pList_YahtzeeCoords.At(207 + i).Center());
				pSprite_PadTexts_PadC[i].SetFadeLevel(0f);
			}
			// PadD amount texts at 201 + i (201..204). That is four slots against five PadD texts.
			// All use scale 0.52.
			pSprite_AmountFont_PadDBonus = new PhantomSprite[4];
			for (int i = 0; i < pSprite_AmountFont_PadDBonus.Length; i++)
			{
				pSprite_AmountFont_PadDBonus[i] = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_PadFont);
				pSprite_AmountFont_PadDBonus[i].SetMidPosition(pList_YahtzeeCoords.At(201 + i).Center());
				pSprite_AmountFont_PadDBonus[i].SetFadeLevel(0f);
				pSprite_AmountFont_PadDBonus[i].SetScale(0.52f);
			}
			// PadC amount texts at 210 + i (210..212), scale 0.52.
			pSprite_AmountFont_PadCBonus = new PhantomSprite[3];
			for (int i = 0; i < pSprite_AmountFont_PadCBonus.Length; i++)
			{
				pSprite_AmountFont_PadCBonus[i] = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_PadFont);
				pSprite_AmountFont_PadCBonus[i].SetMidPosition(pList_YahtzeeCoords.At(210 + i).Center());
				pSprite_AmountFont_PadCBonus[i].SetFadeLevel(0f);
				pSprite_AmountFont_PadCBonus[i].SetScale(0.52f);
			}
			// Five landing-dice animations, each from its own Clone(). No position is set here.
			pSprite_LandingDiceAnims = new PhantomSprite[5];
			for (int i = 0; i < pSprite_LandingDiceAnims.Length; i++)
			{
				pSprite_LandingDiceAnims[i] = new PhantomSprite(pAssetMap_Yahtzee.pAnims_LandingDice.Clone());
				pSprite_LandingDiceAnims[i].SetFadeLevel(0f);
			}
			// Two click-to-start textures, stacked at coordinate 173.
			pSprite_ClickToStart = new PhantomSprite[2];
			for (int i = 0; i < pSprite_ClickToStart.Length; i++)
			{
				pSprite_ClickToStart[i] = new PhantomSprite(pAssetMap_Yahtzee.pTextures_ClickToStartBonus[i]);
				pSprite_ClickToStart[i].SetFadeLevel(0f);
				pSprite_ClickToStart[i].SetMidPosition(pList_YahtzeeCoords.At(173).Center());
			}
			// Dice-number animations at 155 + i (155..159). All five receive the same
			// pAnims_BonusDiceNumber object without Clone().
			pSprite_BonusDiceNumberDisplayAnims = new PhantomSprite[5];
			for (int i = 0; i < pSprite_BonusDiceNumberDisplayAnims.Length; i++)
			{
				pSprite_BonusDiceNumberDisplayAnims[i] = new PhantomSprite(pAssetMap_Yahtzee.pAnims_BonusDiceNumber);
				pSprite_BonusDiceNumberDisplayAnims[i].SetFadeLevel(0f);
				pSprite_BonusDiceNumberDisplayAnims[i].SetMidPosition(pList_YahtzeeCoords.At(155 + i).Center());
			}
			// A 5×6 grid where GetLength(0) is 5 dice slots and GetLength(1) is 6 textures. Each
			// slot gets one sprite per texture pTextures_BonusDiceNumber[j], all at 155 + i, so
			// [2,4] holds texture 4 at coordinate 157. That makes 30 sprites in total.
			pSprite_BonusDiceNumberDisplayTextures = new PhantomSprite[5, 6];
			for (int i = 0; i < pSprite_BonusDiceNumberDisplayTextures.GetLength(0); i++)
			{
				for (int j = 0; j < pSprite_BonusDiceNumberDisplayTextures.GetLength(1); j++)
				{
					pSprite_BonusDiceNumberDisplayTextures[i, j] = new PhantomSprite(pAssetMap_Yahtzee.pTextures_BonusDiceNumber[j]);
					pSprite_BonusDiceNumberDisplayTextures[i, j].SetFadeLevel(0f);
					pSprite_BonusDiceNumberDisplayTextures[i, j].SetMidPosition(pList_YahtzeeCoords.At(155 + i).Center());
				}
			}
			// The loop gives every PadD right square X 225/64 ≈ 3.52 and Y 0.8. Squares [0..3] are
			// then placed in descending coordinate order, 191 down to 188.
			pSprite_PadDRightGreenSquare = new PhantomSprite[5];
			for (int i = 0; i < pSprite_PadDRightGreenSquare.Length; i++)
			{
				pSprite_PadDRightGreenSquare[i] = new PhantomSprite(pAssetMap_Yahtzee.pTexture_GreenSquare);
				pSprite_PadDRightGreenSquare[i].SetFadeLevel(0f);
				pSprite_PadDRightGreenSquare[i].SetYScale(0.8f);
				pSprite_PadDRightGreenSquare[i].SetXScale(225f / 64f);
			}
			pSprite_PadDRightGreenSquare[0].SetMidPosition(pList_YahtzeeCoords.At(191).Center());
			pSprite_PadDRightGreenSquare[1].SetMidPosition(pList_YahtzeeCoords.At(190).Center());
			pSprite_PadDRightGreenSquare[2].SetMidPosition(pList_YahtzeeCoords.At(189).Center());
			pSprite_PadDRightGreenSquare[3].SetMidPosition(pList_YahtzeeCoords.At(188).Center());
			// Square [4] goes to 183 and is resized to X 375/64 ≈ 5.86 and Y 1.265625 (81/64).
			// These calls must come after the loop, which would otherwise reset them to the
			// defaults.
			pSprite_PadDRightGreenSquare[4].SetMidPosition(pList_YahtzeeCoords.At(183).Center());
			pSprite_PadDRightGreenSquare[4].SetXScale(375f / 64f);
			pSprite_PadDRightGreenSquare[4].SetYScale(1.265625f);
			// Four PadD left squares with X 2 and Y 0.8, placed at 187 down to 184.
			pSprite_PadDLeftGreenSquare = new PhantomSprite[4];
			for (int i = 0; i < pSprite_PadDLeftGreenSquare.Length; i++)
			{
				pSprite_PadDLeftGreenSquare[i] = new PhantomSprite(pAssetMap_Yahtzee.pTexture_GreenSquare);
				pSprite_PadDLeftGreenSquare[i].SetFadeLevel(0f);
				pSprite_PadDLeftGreenSquare[i].SetYScale(0.8f);
				pSprite_PadDLeftGreenSquare[i].SetXScale(2f);
			}
			pSprite_PadDLeftGreenSquare[0].SetMidPosition(pList_YahtzeeCoords.At(187).Center());
			pSprite_PadDLeftGreenSquare[1].SetMidPosition(pList_YahtzeeCoords.At(186).Center());
			pSprite_PadDLeftGreenSquare[2].SetMidPosition(pList_YahtzeeCoords.At(185).Center());
			pSprite_PadDLeftGreenSquare[3].SetMidPosition(pList_YahtzeeCoords.At(184).Center());
			// PadC right squares default to X 225/64 and Y 1.15625 (37/32). [0] sits at 216 and
			// [1] at 217.
			pSprite_PadCRightGreenSquare = new PhantomSprite[3];
			for (int i = 0; i < pSprite_PadCRightGreenSquare.Length; i++)
			{
				pSprite_PadCRightGreenSquare[i] = new PhantomSprite(pAssetMap_Yahtzee.pTexture_GreenSquare);
				pSprite_PadCRightGreenSquare[i].SetFadeLevel(0f);
				pSprite_PadCRightGreenSquare[i].SetYScale(1.15625f);
				pSprite_PadCRightGreenSquare[i].SetXScale(225f / 64f);
			}
			pSprite_PadCRightGreenSquare[0].SetMidPosition(pList_YahtzeeCoords.At(216).Center());
			pSprite_PadCRightGreenSquare[1].SetMidPosition(pList_YahtzeeCoords.At(217).Center());
			pSprite_PadCRightGreenSquare[2].SetMidPosition(pList_YahtzeeCoords.At(213).Center());
			pSprite_PadCRightGreenSquare[2].SetXScale(359f / 64f);
			pSprite_PadCRightGreenSquare[2].SetYScale(105f / 32f);
			// Two PadC left squares, X 129/64 ≈ 2.02, at 215 and 214.
			pSprite_PadCLeftGreenSquare = new PhantomSprite[2];
			for (int i = 0; i < pSprite_PadCLeftGreenSquare.Length; i++)
			{
				pSprite_PadCLeftGreenSquare[i] = new PhantomSprite(pAssetMap_Yahtzee.pTexture_GreenSquare);
				pSprite_PadCLeftGreenSquare[i].SetFadeLevel(0f);
				pSprite_PadCLeftGreenSquare[i].SetYScale(1.15625f);
				pSprite_PadCLeftGreenSquare[i].SetXScale(129f / 64f);
			}
			pSprite_PadCLeftGreenSquare[0].SetMidPosition(pList_YahtzeeCoords.At(215).Center());
			pSprite_PadCLeftGreenSquare[1].SetMidPosition(pList_YahtzeeCoords.At(214).Center());
			// The tally panel sits at 175. The tally logo at 176 reuses pTexture_Logo, the main
			// logo's texture.
			pSprite_Tally = new PhantomSprite(pAssetMap_Yahtzee.pTexture_Tally);
			pSprite_Tally.SetMidPosition(pList_YahtzeeCoords.At(175).Center());
			pSprite_Tally.SetFadeLevel(0f);
			pSprite_TallyLogo = new PhantomSprite(pAssetMap_Yahtzee.pTexture_Logo);
			pSprite_TallyLogo.SetMidPosition(pList_YahtzeeCoords.At(176).Center());
			pSprite_TallyLogo.SetFadeLevel(0f);
			// A literal point (≈0.368, ≈0.341) is used instead of a coordinate entry. Only the X
			// scale is changed (0.8357).
			pSprite_TallyTextWhite = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_WhiteTallyFont);
			pSprite_TallyTextWhite.SetMidPosition(new PhantomPoint(0.36796874f, 0.34097221f));
			pSprite_TallyTextWhite.SetFadeLevel(0f);
			pSprite_TallyTextWhite.SetXScale(0.8357f);
			// The yellow tally text sits at coordinate 178 and only its X scale is changed, to
			// 0.5537.
			pSprite_TallyTextYellow = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_YellowTallyFont);
			pSprite_TallyTextYellow.SetMidPosition(pList_YahtzeeCoords.At(178).Center());
			pSprite_TallyTextYellow.SetFadeLevel(0f);
			pSprite_TallyTextYellow.SetXScale(0.5537f);
			// Six Chancey textures, all stacked at coordinate 266 and scaled to 0.7.
			pSprite_Chancey = new PhantomSprite[6];
			for (int i = 0; i < pSprite_Chancey.Length; i++)
			{
				pSprite_Chancey[i] = new PhantomSprite(pAssetMap_Yahtzee.pTextures_Chancey[i]);
				pSprite_Chancey[i].SetFadeLevel(0f);
				pSprite_Chancey[i].SetMidPosition(pList_YahtzeeCoords.At(266).Center());
				pSprite_Chancey[i].SetScale(0.7f);
			}
			// The chance-feature cup shake sits at 261, the Chancey animation at 265 and the
			// from-cup variant at 264.
			pSprite_CupShakeChanceFeatureAnim = new PhantomSprite(pAssetMap_Yahtzee.pAnims_CupShakeChanceFeature);
			pSprite_CupShakeChanceFeatureAnim.SetFadeLevel(0f);
			pSprite_CupShakeChanceFeatureAnim.SetMidPosition(pList_YahtzeeCoords.At(261).Center());
			pSprite_ChanceyAnim = new PhantomSprite(pAssetMap_Yahtzee.pAnims_Chancey);
			pSprite_ChanceyAnim.SetFadeLevel(0f);
			pSprite_ChanceyAnim.SetMidPosition(pList_YahtzeeCoords.At(265).Center());
			pSprite_ChanceyAnimFromCup = new PhantomSprite(pAssetMap_Yahtzee.pAnims_ChanceyFromCup);
			pSprite_ChanceyAnimFromCup.SetFadeLevel(0f);
			pSprite_ChanceyAnimFromCup.SetMidPosition(pList_YahtzeeCoords.At(264).Center());
			// The PadB base value text sits at 231, scaled to 0.4.
			pSprite_PadBBaseValue = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_PadFont);
			pSprite_PadBBaseValue.SetFadeLevel(0f);
			pSprite_PadBBaseValue.SetMidPosition(pList_YahtzeeCoords.At(231).Center());
			pSprite_PadBBaseValue.SetScale(0.4f);
			pSprite_PadBDice = new PhantomSprite[6];
			for (int i = 0; i < pSprite_PadBDice.Length; i++)
			{
				pSprite_PadBDice[i] = new PhantomSprite(pAssetMap_Yahtzee.pTextures_FreeRollSmallDice[i]);
				pSprite_PadBDice[i].SetFadeLevel(0f);
				pSprite_PadBDice[i].SetMidPosition(pList_YahtzeeCoords.At(224 - i).Center());
			}
			// Multiplier texts at 230 − i (230..225). Index i pairs with die i.
			pSprite_PadBDiceMultipliers = new PhantomSprite[6];
			for (int i = 0; i < pSprite_PadBDiceMultipliers.Length; i++)
			{
				pSprite_PadBDiceMultipliers[i] = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_PadFont);
				pSprite_PadBDiceMultipliers[i].SetFadeLevel(0f);
				pSprite_PadBDiceMultipliers[i].SetMidPosition(pList_YahtzeeCoords.At(230 - i).Center());
				pSprite_PadBDiceMultipliers[i].SetScale(0.4f);
			}
			
			pSprite_PadBDice[5].SetScale(0.65384f);
			pSprite_PadBDice[4].SetScale(0.65384f);
			pSprite_PadBDice[3].SetScale(0.65384f);
			pSprite_PadBDice[2].SetScale(0.61538f);
			pSprite_PadBDice[1].SetScale(0.5641f);
			pSprite_PadBDice[0].SetScale(0.4615f);
			// Left squares at 237 − i (237..232), X 225/64 ≈ 3.52. Each row's Y scale is set
			// below.
			pSprite_PadBLeftGreenSquares = new PhantomSprite[6];
			for (int i = 0; i < pSprite_PadBLeftGreenSquares.Length; i++)
			{
				pSprite_PadBLeftGreenSquares[i] = new PhantomSprite(pAssetMap_Yahtzee.pTexture_GreenSquare);
				pSprite_PadBLeftGreenSquares[i].SetFadeLevel(0f);
				pSprite_PadBLeftGreenSquares[i].SetMidPosition(pList_YahtzeeCoords.At(237 - i).Center());
				pSprite_PadBLeftGreenSquares[i].SetXScale(225f / 64f);
			}
			pSprite_PadBLeftGreenSquares[5].SetYScale(51f / 64f);
			pSprite_PadBLeftGreenSquares[4].SetYScale(51f / 64f);
			pSprite_PadBLeftGreenSquares[3].SetYScale(51f / 64f);
			pSprite_PadBLeftGreenSquares[2].SetYScale(48f / 64f);
			pSprite_PadBLeftGreenSquares[1].SetYScale(44f / 64f);
			pSprite_PadBLeftGreenSquares[0].SetYScale(36f / 64f);
			// Right squares at 243 − i (243..238), X 129/64 ≈ 2.02, with the same per-row Y scales
			// as the left squares.
			pSprite_PadBRightGreenSquares = new PhantomSprite[6];
			for (int i = 0; i < pSprite_PadBRightGreenSquares.Length; i++)
			{
				pSprite_PadBRightGreenSquares[i] = new PhantomSprite(pAssetMap_Yahtzee.pTexture_GreenSquare);
				pSprite_PadBRightGreenSquares[i].SetFadeLevel(0f);
				pSprite_PadBRightGreenSquares[i].SetMidPosition(pList_YahtzeeCoords.At(243 - i).Center());
				pSprite_PadBRightGreenSquares[i].SetXScale(129f / 64f);
			}
			pSprite_PadBRightGreenSquares[5].SetYScale(51f / 64f);
			pSprite_PadBRightGreenSquares[4].SetYScale(51f / 64f);
			pSprite_PadBRightGreenSquares[3].SetYScale(51f / 64f);
			pSprite_PadBRightGreenSquares[2].SetYScale(48f / 64f);
			pSprite_PadBRightGreenSquares[1].SetYScale(44f / 64f);
			pSprite_PadBRightGreenSquares[0].SetYScale(36f / 64f);
			// The chance-tally base value sits at 258 and its multiplier at 259. Both use
			// pFont_WildMultFont.
			pSprite_ChanceTallyBaseValue = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_WildMultFont);
			pSprite_ChanceTallyBaseValue.SetMidPosition(pList_YahtzeeCoords.At(258).Center());
			pSprite_ChanceTallyBaseValue.SetFadeLevel(0f);
			pSprite_ChanceTallyChanceMultiplier = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_WildMultFont);
			pSprite_ChanceTallyChanceMultiplier.SetMidPosition(pList_YahtzeeCoords.At(259).Center());
			pSprite_ChanceTallyChanceMultiplier.SetFadeLevel(0f);
			// Reuses the tally texture stretched to 1.35 in Y only. It is placed at the coordinate
			// indexed by MAX_SYMBOL_COUNT.
			pSprite_ChanceTally = new PhantomSprite(pAssetMap_Yahtzee.pTexture_Tally);
			pSprite_ChanceTally.SetYScale(1.35f);
			pSprite_ChanceTally.SetMidPosition(pList_YahtzeeCoords.At(MAX_SYMBOL_COUNT).Center());
			pSprite_ChanceTally.SetFadeLevel(0f);
			// The yellow text sits at 257. The white text uses the literal point 219/640 ≈ 0.342
			// by 23/72 ≈ 0.319.
			pSprite_ChanceTallyTextYellow = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_YellowTallyFont);
			pSprite_ChanceTallyTextYellow.SetMidPosition(pList_YahtzeeCoords.At(257).Center());
			pSprite_ChanceTallyTextYellow.SetFadeLevel(0f);
			pSprite_ChanceTallyTextWhite = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_WhiteTallyFont);
			pSprite_ChanceTallyTextWhite.SetMidPosition(new PhantomPoint(219f / 640f, 23f / 72f));
			pSprite_ChanceTallyTextWhite.SetFadeLevel(0f);
			// The rainbow sits at coordinate 0, the corner tumbler at 139 and the swoosh at 143.
			pSprite_RainbowAnim = new PhantomSprite(pAssetMap_Yahtzee.pAnims_Rainbow);
			pSprite_RainbowAnim.SetFadeLevel(0f);
			pSprite_RainbowAnim.SetMidPosition(pList_YahtzeeCoords.At(0).Center());
			pSprite_CornerTumbler = new PhantomSprite(pAssetMap_Yahtzee.pAnims_CornerTumbler);
			pSprite_CornerTumbler.SetMidPosition(pList_YahtzeeCoords.At(139).Center());
			pSprite_CornerTumbler.SetFadeLevel(0f);
			pSprite_TumblerSwoosh = new PhantomSprite(pAssetMap_Yahtzee.pAnims_TumblerSwoosh);
			pSprite_TumblerSwoosh.SetMidPosition(pList_YahtzeeCoords.At(143).Center());
			pSprite_TumblerSwoosh.SetFadeLevel(0f);
			pSprite_4ToAYahtzeeFreeRoll = new PhantomSprite(pAssetMap_Yahtzee.pTexture_4ToAYahtzeeFreeRoll);
			pSprite_4ToAYahtzeeFreeRoll.SetMidPosition(pList_YahtzeeCoords.At(24).Center());
			pSprite_4ToAYahtzeeFreeRoll.SetFadeLevel(0f);
			// PadA sits at 117, its logo at 120 and the four-of-a-kind texture at 122.
			pSprite_PadA = new PhantomSprite(pAssetMap_Yahtzee.pTexture_PadA);
			pSprite_PadA.SetMidPosition(pList_YahtzeeCoords.At(117).Center());
			pSprite_PadA.SetFadeLevel(0f);
			pSprite_PadA_Logo = new PhantomSprite(pAssetMap_Yahtzee.pTexture_LogoBonus);
			pSprite_PadA_Logo.SetMidPosition(pList_YahtzeeCoords.At(120).Center());
			pSprite_PadA_Logo.SetFadeLevel(0f);
			pSprite_PadA_FourOfAKind = new PhantomSprite(pAssetMap_Yahtzee.pTexture_FourOfAKind);
			pSprite_PadA_FourOfAKind.SetMidPosition(pList_YahtzeeCoords.At(122).Center());
			pSprite_PadA_FourOfAKind.SetFadeLevel(0f);
			// The highlights use decimal scales: top 5.59 by 3.27 at 119, bottom 5.6 by 2.31 at
			// 118.
			pSprite_42Yahtzee_PadHighLight_Top = new PhantomSprite(pAssetMap_Yahtzee.pTexture_GreenSquare);
			pSprite_42Yahtzee_PadHighLight_Top.SetMidPosition(pList_YahtzeeCoords.At(119).Center());
			pSprite_42Yahtzee_PadHighLight_Top.SetFadeLevel(0f);
			pSprite_42Yahtzee_PadHighLight_Top.SetXScale(5.59f);
			pSprite_42Yahtzee_PadHighLight_Top.SetYScale(3.27f);
			pSprite_42Yahtzee_PadHighLight_Bot = new PhantomSprite(pAssetMap_Yahtzee.pTexture_GreenSquare);
			pSprite_42Yahtzee_PadHighLight_Bot.SetMidPosition(pList_YahtzeeCoords.At(118).Center());
			pSprite_42Yahtzee_PadHighLight_Bot.SetFadeLevel(0f);
			pSprite_42Yahtzee_PadHighLight_Bot.SetXScale(5.6f);
			pSprite_42Yahtzee_PadHighLight_Bot.SetYScale(2.31f);
			// PadA texts with empty text at 123 (top) and 124 (bottom), scaled to 0.8 like the B2B
			// award texts.
			pSprite_Text_PadATop = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_PadFont);
			pSprite_Text_PadATop.SetMidPosition(pList_YahtzeeCoords.At(123).Center());
			pSprite_Text_PadATop.SetFadeLevel(0f);
			pSprite_Text_PadATop.SetScale(0.8f);
			pSprite_Text_PadABot = new PhantomSprite(string.Empty, pAssetMap_Yahtzee.pFont_PadFont);
			pSprite_Text_PadABot.SetMidPosition(pList_YahtzeeCoords.At(124).Center());
			pSprite_Text_PadABot.SetFadeLevel(0f);
			pSprite_Text_PadABot.SetScale(0.8f);
			// The free-roll label sits at 38 and the panel at 31. Indices 32–39 hold the small
			// dice, big dice, overlay and free-roll cup.
			pSprite_FreeRoll = new PhantomSprite(pAssetMap_Yahtzee.pTexture_FreeRoll);
			pSprite_FreeRoll.SetMidPosition(pList_YahtzeeCoords.At(38).Center());
			pSprite_FreeRoll.SetFadeLevel(0f);
			pSprite_FreeRollPanel = new PhantomSprite(pAssetMap_Yahtzee.pTexture_FreeRollPanel);
			pSprite_FreeRollPanel.SetMidPosition(pList_YahtzeeCoords.At(31).Center());
			pSprite_FreeRollPanel.SetFadeLevel(0f);
		}
	}
}
