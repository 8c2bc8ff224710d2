/*
 * Decides whether a spin's winning lines trigger the wild multiplier, builds the text for the dice
 * result and places a multiplier overlay over each wild that sits on a winning payline.
 * ShouldDoWildMultiplier requires at least one paying wild before it consults the cheat flags or
 * the math model. SetUpWildMultiplierSymbolOverlays rebuilds the paylines from reel set 0 and
 * passes them to DoesAWinningPaylineTouchSymbolSpot one cell at a time. The nested dice class
 * keeps six face sprites per orientation, in landed and locked variants, and chooses which ones to
 * fade from its stored face number and orientation.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
    public partial class YahtzeeSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Finds the first winning line that holds a paying wild; without one, every branch returns
        /// false.
        /// </summary>
        private bool ShouldDoWildMultiplier(PhantomArrayList<WinningLineInfo> winningLines)
        {
            bool hasWildOnPayline = false;
            for (int j = 0; j < winningLines.Size(); ++j)
            {
                WinningLineInfo winLineInfo = winningLines.At(j);
                if (winLineInfo.ContainsAPayingWildSymbol())
                {
                    hasWildOnPayline = true;
                    break;
                }
            }

            // The enable flag is checked first, so with both cheat flags set the multiplier still
            // fires whenever a wild pays, and the math model is skipped.
            if (cheatEnableWildMult)
            {
                return hasWildOnPayline;
            }

            if (cheatDisableWildMult)
            {
                return false;
            }

            // Because && short-circuits, ShouldWeDoMultiplierBonus is only called when a wild has
            // paid.
            return (hasWildOnPayline && ((YahtzeeMathClass)mathModel).ShouldWeDoMultiplierBonus());
        }
        /// <summary>
        /// Snake eyes is checked before the addition flag and shows the two faces separated by
        /// spaces, with no operator. Otherwise faces 3 and 4 with a total of 7 read "3 + 4 = 7",
        /// and in product mode "3 X 4 = 12"; the total is read from a field and is not computed
        /// here.
        /// </summary>
        private string GetWildMultiplierText(bool bGotSnakeEyes)
        {
            if (bGotSnakeEyes)
            {
                return iWildMultiplierDiceOneFace + "   " + iWildMultiplierDiceTwoFace + " = " + iWildMultiplierTotal;
            }
            else if (bWildMultiplierIsAddition)
            {
                return iWildMultiplierDiceOneFace + " + " + iWildMultiplierDiceTwoFace + " = " + iWildMultiplierTotal;
            }

            return iWildMultiplierDiceOneFace + " X " + iWildMultiplierDiceTwoFace + " = " + iWildMultiplierTotal;
        }
        /// <summary>
        /// All five reel overlays get the text, for example "6X" for a total of 6. Only reels with
        /// a qualifying wild get a fade queued and a new position. Rows 1 to 3 are checked; row 0
        /// is never considered.
        /// </summary>
        private void SetUpWildMultiplierSymbolOverlays(float fTime)
        {
            PhantomArrayList<WinningLineInfo> lines = pListReelSets.At(0).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, false);

            for (int i = 0; i < 5; i++)
            {
                pSprites_WildMultiplierSymbolOverlay[i].SetText(iWildMultiplierTotal + "X");
                for (int j = 1; j < 4; j++)
                {
                    if ((pListReelSets.At(0).GetSymbolImageIndex(i, j) == 11) && (DoesAWinningPaylineTouchSymbolSpot(i, j, lines)))
                    {
                        pSprites_WildMultiplierSymbolOverlay[i].QueueFade(fTime, 0, 1, 100);
                        PhantomPoint midPos = pListReelSets.At(0).GetSymbolMidPosition(i, j);
                        midPos.x += 0.032894738f;
                        midPos.y += 0.026548672f;

                        // Each reel has one overlay, so if two wilds on the same reel qualify, the
                        // later row checked sets the final position.
                        pSprites_WildMultiplierSymbolOverlay[i].SetMidPosition(midPos);
                    }
                }
            }
        }

        /// <summary>
        /// Only PAYLINE-type wins count. The inner loop acts only when x equals reel, so a line
        /// touches the cell when reel is below its winningSymbolCount and the payline shape's row
        /// at that reel equals row. Example: a 3-symbol win on a payline whose shape starts 2, 1, 2
        /// touches reel 1 row 1, but it touches nothing on reel 3, because only reels 0 to 2 are
        /// covered.
        /// </summary>
        private bool DoesAWinningPaylineTouchSymbolSpot(int reel, int row, PhantomArrayList<WinningLineInfo> winningLines)
        {
            int j, x;

            for (j = 0; j < winningLines.Size(); ++j)
            {
                if (winningLines.At(j).winningLineType == WinningLineInfo.PAYLINE)
                {
                    for (x = 0; x < winningLines.At(j).winningSymbolCount; x++)
                    {
                        if (((x == reel) && (pListReelSets.At(0).GetPaylineShape(winningLines.At(j).paylineIndex)[x] == row)))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Represents one bonus die. For each of three orientations it holds six landed and six
        /// locked sprites, one per face, for 36 sprites in all. number selects the face index, and
        /// orientation selects the set: 0 is left, 1 is center and any other value is right.
        /// </summary>
        private class YahtzeeBonusDice
        {
            public PhantomSprite[] landedDiceLeft;
            public PhantomSprite[] landedDiceCenter;
            public PhantomSprite[] landedDiceRight;
            
            public PhantomSprite[] lockedDiceLeft;
            public PhantomSprite[] lockedDiceCenter;
            public PhantomSprite[] lockedDiceRight;

            public bool hasBeenLocked;
            public int number;
            public int orientation;
            public int diceID;
            public int coordEnum;

            public YahtzeeBonusDice(int diceID, PhantomTexture[] pTextures_DiceLandedLeft, PhantomTexture[] pTextures_DiceLandedCenter, PhantomTexture[] pTextures_DiceLandedRight, PhantomTexture[] pTextures_DiceLockedLeft, PhantomTexture[] pTextures_DiceLockedCenter, PhantomTexture[] pTextures_DiceLockedRight)
            {
                hasBeenLocked = false;
                // Both fields start at -1. The QueueFade methods index the arrays with number, so
                // SetNumberAndOrientation must be called first, or the -1 index throws.
                number = -1;
                orientation = -1;
                this.diceID = diceID;

                // Each texture array must hold at least six entries, because indexes 0 to 5 are
                // read.
                landedDiceLeft = new PhantomSprite[6];
                landedDiceCenter = new PhantomSprite[6];
                landedDiceRight = new PhantomSprite[6];
                lockedDiceLeft = new PhantomSprite[6];
                lockedDiceCenter = new PhantomSprite[6];
                lockedDiceRight = new PhantomSprite[6];

                for (int i = 0; i < landedDiceLeft.Length; ++i)
                {
                    landedDiceLeft[i] = new PhantomSprite(pTextures_DiceLandedLeft[i]);
                    landedDiceCenter[i] = new PhantomSprite(pTextures_DiceLandedCenter[i]);
                    landedDiceRight[i] = new PhantomSprite(pTextures_DiceLandedRight[i]);
                    lockedDiceLeft[i] = new PhantomSprite(pTextures_DiceLockedLeft[i]);
                    lockedDiceCenter[i] = new PhantomSprite(pTextures_DiceLockedCenter[i]);
                    lockedDiceRight[i] = new PhantomSprite(pTextures_DiceLockedRight[i]);
                    // Every sprite starts at fade level 0 and keeps it until a QueueFade call
                    // changes the chosen face.
                    landedDiceLeft[i].SetFadeLevel(0);
                    landedDiceCenter[i].SetFadeLevel(0);
                    landedDiceRight[i].SetFadeLevel(0);
                    lockedDiceLeft[i].SetFadeLevel(0);
                    lockedDiceCenter[i].SetFadeLevel(0);
                    lockedDiceRight[i].SetFadeLevel(0);
                }
            }

            /// <summary>
            /// surface is used unchanged as the array index, so it must be between 0 and 5.
            /// </summary>
            public void SetNumberAndOrientation(int surface, int orientation)
            {
                number = surface;
                this.orientation = orientation;
            }

            /// <summary>
            /// All 36 sprites are updated, not just those of the current orientation, so fades
            /// queued before an orientation change keep advancing.
            /// </summary>
            public void Update()
            {
                for (int i = 0; i < landedDiceLeft.Length; ++i)
                {
                    landedDiceLeft[i].Update();      
                    landedDiceCenter[i].Update();
                    landedDiceRight[i].Update();
                    lockedDiceLeft[i].Update(); 
                    lockedDiceCenter[i].Update();
                    lockedDiceRight[i].Update();
                }
            }

            /// <summary>
            /// All six faces of the current orientation are drawn in both states, so which face is
            /// seen depends on the fade levels. An unset orientation of -1 falls into the
            /// right-hand branch.
            /// </summary>
            public void Draw()
            {
                for (int i = 0; i < landedDiceLeft.Length; ++i)
                {
                    if (orientation == 0)
                    {
                        landedDiceLeft[i].Draw();
                        lockedDiceLeft[i].Draw();
                    }
                    else if (orientation == 1)
                    {
                        landedDiceCenter[i].Draw();
                        lockedDiceCenter[i].Draw();
                    }
                    else
                    {
                        landedDiceRight[i].Draw();
                        lockedDiceRight[i].Draw();
                    }
                }
            }

            public void QueueFadeLanded(float fTime, float fade, float duration)
            {
                if (orientation == 0)
                {
                    landedDiceLeft[number].QueueFade(fTime, fade, duration);
                }
                else if (orientation == 1)
                {
                    landedDiceCenter[number].QueueFade(fTime, fade, duration);
                }
                else
                {
                    landedDiceRight[number].QueueFade(fTime, fade, duration);
                }
            }

            public void QueueFadeLocked(float fTime, float fade, float duration)
            {
                if (orientation == 0)
                {
                    lockedDiceLeft[number].QueueFade(fTime, fade, duration);
                }
                else if (orientation == 1)
                {
                    lockedDiceCenter[number].QueueFade(fTime, fade, duration);
                }
                else
                {
                    lockedDiceRight[number].QueueFade(fTime, fade, duration);
                }
            }

            /// <summary>
            /// Moves all 36 sprites to the same point, so any face or orientation chosen later
            /// appears in place; coordEnum records the coordinate id passed in.
            /// </summary>
            public void SetMidPosition(PhantomPoint midPos, int coordsEnum)
            {
                coordEnum = coordsEnum;

                for (int i = 0; i < landedDiceLeft.Length; ++i)
                {
                    landedDiceLeft[i].SetMidPosition(midPos);
                    landedDiceCenter[i].SetMidPosition(midPos);
                    landedDiceRight[i].SetMidPosition(midPos);
                    lockedDiceLeft[i].SetMidPosition(midPos);
                    lockedDiceCenter[i].SetMidPosition(midPos);
                    lockedDiceRight[i].SetMidPosition(midPos);
                }
            }

            /// <summary>
            /// Only the flag changes; the locked sprites are driven separately through
            /// QueueFadeLocked.
            /// </summary>
            public void Lock(bool locked)
            {
                hasBeenLocked = locked;
            }

            public bool isLocked()
            {
                return hasBeenLocked;
            }
        }
    }
}
