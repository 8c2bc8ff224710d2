/*
 * Draws the battle board layers and builds the developer cheat window: forced reel stops for free
 * spins and a big win, two battle board toggles that switch each other off, and a pickem menu
 * where a tester chooses the prizes the battle board will award. PickemAdd and Remove grow and
 * shrink iCheatPicks within a pick budget and per-type caps. Set turns those picks into
 * prizeListFromMath by matching each pick to an unclaimed prize from the math model's battle board
 * list, then appending the rest. GetBattleBoardPrizeListFromMath later returns that list once, or
 * else falls back to a toggled cheat list or a normal DoPickem draw. ResetShips clears hit state
 * and disables the damage layers of the four ship animations.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    /// <summary>
    /// Main Slot Game Class for Battleship Colossal Reels.
    /// </summary>
    public partial class BattleshipColossalReelsSlotGame : HydraColossalSlotGameHD
    {
        /// <summary>
        /// Sizes the shipHit reset loop and the background attach loop in ResetShips.
        /// </summary>
        private const int NUM_OF_TOTAL_SHIPS = 4;

        /// <summary>
        /// The order of the Draw calls is the order the layers are painted: exit sprites, reel
        /// textures, overlays, enter sprites, pick intro, reveal animations, the +1 pick sprite,
        /// particles, then bonus landing animations last.
        /// </summary>
        private void RenderBattleBoard()
        {
            pSprite_BattleBoard_SpinsExit4.Draw();
            pSprite_BattleBoard_SpinsExit5.Draw();
            pSprite_BattleBoard_SpinsExit6.Draw();

            foreach (List<PhantomSprite> list in pList_BattleBoardMainReelTextureLists)
            {
                foreach (PhantomSprite texture in list)
                {
                    texture.Draw();
                }
            }

            foreach (List<PhantomSprite> list in pList_BattleBoardColossalReelTextureLists)
            {
                foreach (PhantomSprite texture in list)
                {
                    texture.Draw();
                }
            }

            foreach (PhantomSprite texture in pList_BattleBoardSpinExitsOverlays)
            {
                texture.Draw();
            }

            pSprite_BattleBoard_SpinsEnter4.Draw();
            pSprite_BattleBoard_SpinsEnter5.Draw();
            pSprite_BattleBoard_SpinsEnter6.Draw();

            pSprite_BattleBoard_PickIntro.Draw();

            // Every reveal sprite of every tile type is drawn each frame, whatever the key.
            foreach (int key in pDict_BattleBoardTileTypeToRevealAnimations.Keys)
            {
                foreach (PhantomSprite spriteCredit in pDict_BattleBoardTileTypeToRevealAnimations[key])
                {
                    spriteCredit.Draw();
                }
            }

            pSprite_PickPlusOneTexture.Draw();

            foreach (PhantomSprite texture in pList_BattleBoardPicksRemainExplosionParticle)
            {
                texture.Draw();
            }

            // Each key must have at least eight landing animations and a matching entry in
            // bonusSymbolsClipRects, or the indexing throws. The clip rect is set and unset around
            // every single draw, so each animation is cut to its symbol's area and nothing drawn
            // afterwards stays clipped.
            foreach (int key in pDict_BonusLandingAnimations.Keys)
            {                
                for (int i = 0; i < 8; i++)
                {
                    DrawUtils.SetClipRect(bonusSymbolsClipRects[key]);

                    pDict_BonusLandingAnimations[key][i].Draw();

                    DrawUtils.UnSetClipRect();
                }
            }
        }

        /// <summary>
        /// Runs after the base cheat setup. Both battle board toggles start off, and their button
        /// colors are set from those flags right after each button is added.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            // ------ "Big Win" cheat

            bIsBattleBoardCheatEnabled = false;

            // ------ "Battle Board" Cheat

            bIsBattleBoardFullReelWildCheatEnabled = false;

            // The array is indexed as [0][reel][0]; reels 0 to 9 each get a fixed stop, and the
            // whole set is handed to the free spin cheat.
            int[][][] cheats = HydraUtil.CreateActiveReelStops(1, 10);
            cheats[0][0][0] = 76;  
            cheats[0][1][0] = 0;
            cheats[0][2][0] = 143;
            cheats[0][3][0] = 0;
            cheats[0][4][0] = 164; 

            cheats[0][5][0] = 60; 
            cheats[0][6][0] = 0;
            cheats[0][7][0] = 119;
            cheats[0][8][0] = 0;
            cheats[0][9][0] = 60;

            pCheatWindow.ActivateFreeSpinCheat(cheats);

            pCheatWindow.AddCustomCheat("Big Win", BigWinCheat, false);
            pCheatWindow.AddCustomCheat("Battle Board", BattleBoardCheat, false);
            // GetLastCustomButtonIndex is read right after its AddCustomCheat so the stored id is
            // that button's; the toggles use these ids to recolor their buttons.
            iBattleBoardCheatId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iBattleBoardCheatId, bIsBattleBoardCheatEnabled);
            pCheatWindow.AddCustomCheat("Battle Board Wild Transfer", BattleBoardFullReelWildCheat, false);
            iBattleBoardFullReelWildCheatId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iBattleBoardFullReelWildCheatId, bIsBattleBoardFullReelWildCheatEnabled);
            // The pickem menu is built last, after all custom cheat buttons.
            InitPickemMenu();
        }

        /// <summary>
        /// Sets reels 0 to 4 of the first reel set to fixed strip positions, one call per reel.
        /// Each call rewrites all reels, carrying the others at their current positions, so the
        /// five calls build up the full set.
        /// </summary>
        private void BigWinCheat(ButtonEvent e)
        {
            HydraReelSet pSet = pListReelSets.At(0);

            CheatIndividualReel(pSet, 27 , 0);
            CheatIndividualReel(pSet, 157, 1);
            CheatIndividualReel(pSet, 27 , 2);
            CheatIndividualReel(pSet, 18 , 3);
            CheatIndividualReel(pSet, 83 , 4);
        }

        /// <summary>
        /// Toggles the battle board cheat. Turning it on while the wild transfer cheat is on calls
        /// that cheat's toggle, which only switches it off and recolors it, so after a press at
        /// most one of the two flags is true.
        /// </summary>
        private void BattleBoardCheat(ButtonEvent e)
        {
            if (bIsBattleBoardCheatEnabled)
            {
                bIsBattleBoardCheatEnabled = false;
            }
            else
            {
                bIsBattleBoardCheatEnabled = true;
                if (bIsBattleBoardFullReelWildCheatEnabled)
                {
                    BattleBoardFullReelWildCheat(e);
                }
            }

            pCheatWindow.SetCheatTextColor(iBattleBoardCheatId, bIsBattleBoardCheatEnabled);
        }

        /// <summary>
        /// Mirrors BattleBoardCheat: turning this on switches the plain battle board cheat off, so
        /// the two flags are not both true after a press.
        /// </summary>
        private void BattleBoardFullReelWildCheat(ButtonEvent e)
        {
            if (bIsBattleBoardFullReelWildCheatEnabled)
            {
                bIsBattleBoardFullReelWildCheatEnabled = false;
            }
            else
            {
                bIsBattleBoardFullReelWildCheatEnabled = true;
                if (bIsBattleBoardCheatEnabled)
                {
                    BattleBoardCheat(e);
                }
            }
            pCheatWindow.SetCheatTextColor(iBattleBoardFullReelWildCheatId, bIsBattleBoardFullReelWildCheatEnabled);
        }

        /// <summary>
        /// Does nothing when the set is inactive. Otherwise every reel is written, the chosen one
        /// with iReelStripIndex and the rest with their current position, so the visible position
        /// and the cheat stop agree for all reels before SetReelsToCheat.
        /// </summary>
        private void CheatIndividualReel(HydraReelSet pSet, int iReelStripIndex, int iReel)
        {
            if (pSet.GetIsActive())
            {
                // force the reel backs to match.
                for (int r = 0; r < pSet.GetNumberOfReels(); r++)
                {
                    int iNewPosition = (iReel == r) ? iReelStripIndex : pSet.GetReel(r).GetReelPosition();
                    pSet.GetReel(r).SetReelPosition(iNewPosition);
                    pSet.CheatReel(r, iNewPosition);
                }

                pSet.SetReelsToCheat();
            }
        }

        /// <summary>
        /// Ids 0 to 3 are base prizes and 4 to 7 their "+1 Pick" variants, and the dictionary pairs
        /// each id with its partner (0 and 4, 1 and 5, 2 and 6, 3 and 7) so both count against one
        /// cap. The budget starts at 3 picks and each "+1 Pick" adds one, up to 3 of those.
        /// PickemAdd uses the button's eventID to index scheatText and the dictionary, so the
        /// button order must match the text order.
        /// </summary>
        private void InitPickemMenu()
        {
            nMaxNumberOfMultPicks = 2;
            nMaxNumberOfRandomWildPicks = 9;  
            nMaxNumberOfFullReelWildPicks = 5;
            nMaxNumberOfCreditPicks = 4;
            nCheatTotalPicksAllowed = 3;
            nCheatTotalPicksMade = 0;
            nCheatPlusOnePicksAllowed = 3;
            nCheatPlusOnePicksMade = 0;

            pDict_CheatBattleBoardIdToCorrespondingId = new Dictionary<int, int>();
            pDict_CheatBattleBoardIdToCorrespondingId.Add(0, 4);
            pDict_CheatBattleBoardIdToCorrespondingId.Add(4, 0);
            pDict_CheatBattleBoardIdToCorrespondingId.Add(1, 5);
            pDict_CheatBattleBoardIdToCorrespondingId.Add(5, 1);
            pDict_CheatBattleBoardIdToCorrespondingId.Add(2, 6);
            pDict_CheatBattleBoardIdToCorrespondingId.Add(6, 2);
            pDict_CheatBattleBoardIdToCorrespondingId.Add(3, 7);
            pDict_CheatBattleBoardIdToCorrespondingId.Add(7, 3);

            scheatText = new string[] { "Multiplier", "Random Wilds", "Full Reel Wilds", "Credits", "Multiplier +1 Pick", "Random Wilds +1 Pick", "Full Reel Wilds +1 Pick", "Credits +1 Pick" };

            pCheatWindow.AddPickemCheatWindow();

            for (int i = 0; i < scheatText.Length; i++)
            {
                pCheatWindow.AddPickemCheatButton(scheatText[i], PickemAdd, 0, false);
            }

            pCheatWindow.AddPickemCheatButton("Remove", Remove, -1, true);
            pCheatWindow.AddPickemCheatButton("Set", Set, -1, true);
            pCheatWindow.AddPickemCheatButton("Go", Go, -1, true);
        }

        /// <summary>
        /// Acts only on window 0 while picks remain in the budget. The count of earlier picks
        /// includes the partner id, and it is taken before this pick is added.
        /// </summary>
        private void PickemAdd(ButtonEvent e)
        {
            int id = e.eventID;

            if (pCheatWindow.GetActiveWindow() == 0)
            {
                if (nCheatTotalPicksMade < nCheatTotalPicksAllowed)
                {
                    nCheatTotalPicksMade++;
                    string text = scheatText [id];

                    int nTotalPicksOfThisPrizeType = iCheatPicks.FindAll(x => x == id || x == pDict_CheatBattleBoardIdToCorrespondingId[id]).Count;
                    int nTotalPossibleForThisPrizeType = GetAllowedCount(id);

                    // A "+1 Pick" prize raises the budget by one; once three have been taken,
                    // buttons 4 to 7 are disabled.
                    if (IsExtraPickPrize(id))
                    {
                        nCheatPlusOnePicksMade++;
                        nCheatTotalPicksAllowed++;

                        if (nCheatPlusOnePicksMade == nCheatPlusOnePicksAllowed)
                        {
                            pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), 4, false);
                            pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), 5, false);
                            pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), 6, false);
                            pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), 7, false);
                        }
                    }

                    // The pick is recorded only while its type is under its cap; the pick counter
                    // above has already been raised either way.
                    if (nTotalPicksOfThisPrizeType < nTotalPossibleForThisPrizeType)
                    {
                        iCheatPicks.Add(id);
                        pCheatWindow.AddPickemPickedText(text);
                    }

                    // Because the count predates this pick, cap minus one means this pick has just
                    // filled the cap. Example: Multiplier cap is 2; with one earlier Multiplier
                    // pick the count is 1, so buttons 0 and 4 are both disabled.
                    if (nTotalPicksOfThisPrizeType == nTotalPossibleForThisPrizeType - 1)
                    {
                        pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), id, false);
                        pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), pDict_CheatBattleBoardIdToCorrespondingId[id], false);
                    }

                    // When the budget is used up, Set becomes usable and all eight prize buttons
                    // are disabled.
                    if (nCheatTotalPicksMade == nCheatTotalPicksAllowed)
                    {
                        bSetable = true;
                        DisableAllPicks();
                    }
                } 
            }
        }

        /// <summary>
        /// An id and its "+1 Pick" partner share one cap: 0 or 4 gives 2, 1 or 5 gives 9, 2 or 6
        /// gives 5, and any other id, including 3 and 7, gives the credit cap of 4.
        /// </summary>
        private int GetAllowedCount(int prizeType)
        {
            if (prizeType == 0 || prizeType == 4)
            {
                return nMaxNumberOfMultPicks;
            }
            else
            if (prizeType == 1 || prizeType == 5)
            {
                return nMaxNumberOfRandomWildPicks;
            }
            else
            if (prizeType == 2 || prizeType == 6)
            {
                return nMaxNumberOfFullReelWildPicks;
            }

            return nMaxNumberOfCreditPicks;
        }

        /// <summary>
        /// Ids 4 to 7 are the "+1 Pick" variants.
        /// </summary>
        private bool IsExtraPickPrize(int prizeType)
        {
            if (prizeType == 4 || prizeType == 5 || prizeType == 6 || prizeType == 7)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Disables each base id 0 to 3 and its partner, covering all eight prize buttons.
        /// </summary>
        private void DisableAllPicks()
        {
            for (int i = 0; i < 4; i++)
            {
                int id = i;

                pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), i, false);
                pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), pDict_CheatBattleBoardIdToCorrespondingId[id], false);
            }
        }

        /// <summary>
        /// Re-enables each base button whose type is under its cap; its "+1 Pick" partner comes
        /// back only while fewer than three "+1" picks have been made. Buttons of capped types are
        /// left as they are.
        /// </summary>
        private void EnableCorrectPicks()
        {
            for (int i = 0; i < 4; i++)
            {
                int id = i; 
                int nTotalPossibleForThisPrizeType = GetAllowedCount(id);
                int nTotalPicksOfThisPrizeType = iCheatPicks.FindAll(x => x == id || x == pDict_CheatBattleBoardIdToCorrespondingId[id]).Count;

                if (nTotalPicksOfThisPrizeType < nTotalPossibleForThisPrizeType)
                {
                    pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), i, true);
                    if (nCheatPlusOnePicksMade < nCheatPlusOnePicksAllowed)
                    {
                        pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), pDict_CheatBattleBoardIdToCorrespondingId[i], true);
                    }
                } 
            }
        }

        /// <summary>
        /// Undoes the most recent pick on window 0: drops it and its text, takes back the extra
        /// budget if it was a "+1 Pick", and re-enables buttons. The count is taken before removal,
        /// so equality with the cap means the type had been full. bSetable is cleared even when
        /// there was nothing to remove.
        /// </summary>
        protected override void Remove(ButtonEvent e)
        {
            if (pCheatWindow.GetActiveWindow() == 0)
            {
                if (0 < iCheatPicks.Count)
                {
                    nCheatTotalPicksMade--;
                    int id = iCheatPicks[iCheatPicks.Count - 1];
                    int nTotalPicksOfThisPrizeType = (iCheatPicks.FindAll(x => x == id || x == pDict_CheatBattleBoardIdToCorrespondingId[id])).Count;
                    int nTotalPossibleForThisPrizeType = GetAllowedCount(id);

                    if (0 < nTotalPicksOfThisPrizeType)
                    {
                        iCheatPicks.RemoveAt(iCheatPicks.Count - 1);
                        pCheatWindow.RemovePickemPickedText();
                    }

                    if (IsExtraPickPrize(id))
                    {
                        nCheatPlusOnePicksMade--;
                        nCheatTotalPicksAllowed--;
                    }

                    EnableCorrectPicks();

                    if (nTotalPicksOfThisPrizeType == nTotalPossibleForThisPrizeType)
                    {
                        pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), id);
                    }
                }
                bSetable = false;
            }
        }

        protected void Go(ButtonEvent e)
        {
            if (bSet)
            {
            }
        }

        /// <summary>
        /// Only runs once the budget has been filled. Each battle board toggle that is on is
        /// pressed again, which switches it off.
        /// </summary>
        protected override void Set(ButtonEvent e)
        {
            if (bSetable)
            {
                if (bIsBattleBoardCheatEnabled)
                {
                    BattleBoardCheat(e);
                }
                if (bIsBattleBoardFullReelWildCheatEnabled)
                {
                    BattleBoardFullReelWildCheat(e);
                }

                // Each pick takes the first prize in the math list whose type is the pick or its
                // partner and that no earlier pick claimed; the copy gets the picked id as its
                // type but keeps the math prize's value and wild position. Example: picks 0 then 4
                // take the first and second matching prizes. A pick with no unclaimed match adds
                // nothing.
                PhantomPrizeList<BattleShipPickemPrize> prizeList = (mathModel as BattleshipColossalReelsMathModel).GetBattleBoardPrizeList();

                prizeListFromMath = new PhantomPrizeList<BattleShipPickemPrize>();
                List<int> prizeListChecker = new List<int>();

                for (int j = 0; j < iCheatPicks.Count; j++)
                {
                    int numberToFind = iCheatPicks [j];

                    for (int i = 0; i < prizeList.prizes.Count; i++)
                    {
                        BattleShipPickemPrize bPrize = prizeList.prizes[i];
                        int bPrizeType = bPrize.iPrizeType;
                        if (bPrizeType == numberToFind || bPrizeType == pDict_CheatBattleBoardIdToCorrespondingId[numberToFind])
                        {
                            if (!prizeListChecker.Contains(i))
                            {
                                BattleShipPickemPrize newPrize = new BattleShipPickemPrize(bPrize.iPrizeValue, numberToFind, bPrize.iWildPos);
                                prizeListFromMath.Add(newPrize);
                                prizeListChecker.Add(i);
                                break;
                            }
                        }
                    }
                }

                // The unclaimed prizes among the first 20 math prizes are then appended in their
                // original order, so the picked prizes come first; the math list needs at least 20
                // entries.
                for (int i = 0; i < 20; i++)
                {
                    BattleShipPickemPrize bPrize = prizeList.prizes[i];
                    if (!prizeListChecker.Contains(i))
                    {
                        BattleShipPickemPrize newPrize = new BattleShipPickemPrize(bPrize.iPrizeValue, bPrize.iPrizeType, bPrize.iWildPos);
                        prizeListFromMath.Add(newPrize);
                    }
                }

                // Clears the picks and budget for the next use; prizeListFromMath is already
                // built, so nothing is lost.
                ResetCheats();

                bSetable = false;
                bSet = true;
                bIsBattleBoardPickemCheatEnabled = true;

                pCheatWindow.HidePickemCheatMenu();
            }
        }

        /// <summary>
        /// Restores the starting budget of 3 picks and clears the picked text on window 0; the
        /// per-type caps stay as InitPickemMenu set them.
        /// </summary>
        private void ResetCheats()
        {
            iCheatPicks.Clear();
            pCheatWindow.ResetTextOnWindow(0);
            nCheatPlusOnePicksMade = 0;
            nCheatTotalPicksAllowed = 3;
            nCheatTotalPicksMade = 0;
            EnableCorrectPicks();
        }

        // ============ Bonus Game

        private PhantomPoint GetCenterOfScreen()
        {
            return pPoint_ScreenCenter;
        }

        /// <summary>
        /// Priority order: a set pickem list is returned once and its flags cleared so the next
        /// bonus draws normally; otherwise the battle board list, then the wild transfer list, then
        /// a normal DoPickem. The cast assumes mathModel is a BattleshipColossalReelsMathModel.
        /// </summary>
        private PhantomPrizeList<BattleShipPickemPrize> GetBattleBoardPrizeListFromMath()
        {
            BattleshipColossalReelsMathModel battleshipMathModel = mathModel as BattleshipColossalReelsMathModel;
            if (bIsBattleBoardPickemCheatEnabled)
            {
                bSet = false;
                bIsBattleBoardPickemCheatEnabled = false;
                return prizeListFromMath;
            }

            else if (bIsBattleBoardCheatEnabled)
            {
                return battleshipMathModel.GetBattleBoardPrizeList();
            }
            
            else if (bIsBattleBoardFullReelWildCheatEnabled)
            {
                return battleshipMathModel.GetBattleBoardFullReelWildTransferPrizeList();
            }

            else
            {
                return battleshipMathModel.DoPickem();  
            }
        }

        private HydraReelSet GetBaseReelset()
        {
            return pListReelSets.At(0);
        }

        /// <summary>
        /// Returns 13 when heading to free spins, otherwise 1.
        /// </summary>
        private int GetHeatMeterCoord()
        {
            if (bGoingToFreeSpins)
            {
                return 13;
            }

            return 1;
        }

        /// <summary>
        /// Clears the hit count of each ship and the sink and peg queues, and stops the fire button
        /// animations, before resetting the ship animations.
        /// </summary>
        private void ResetShips()
        {
            for (int i = 0; i < NUM_OF_TOTAL_SHIPS; ++i)
            {
                shipHit[i] = 0;
            }

            queueShipToSink.Clear();
            queueShipPegPos.Clear();

            EndFireButtonAnimations();

            #region
            //Ship 1
            int ship = 0; // index
            // For ship i, layers 5 to 8+2i are disabled on animations 0 and 1 and stopped on
            // animation 1, while animation 2 disables the same number of layers starting at 3.
            // Example: ship 0 uses layers 5 to 8 and 3 to 6; ship 3 uses 5 to 14 and 3 to 12.
            pSprite_SunkAmbienceShips[ship].StopAnimation();
            int layers_start = 5;
            int layers_end = 8;
            int count = 3;

            for (int layer = layers_start; layer <= layers_end; ++layer)
            {                 
                pDict_ShipAnimations[ship][0].GetAEComp().SetLayerDisabled(layer, true);
                pDict_ShipAnimations[ship][1].GetAEComp().SetLayerDisabled(layer, true);
                pDict_ShipAnimations[ship][1].GetAEComp().GetLayer(layer).StopAnimating();

                pDict_ShipAnimations[ship][2].GetAEComp().SetLayerDisabled(count, true);
                ++count;
            }

            //Ship 2
            ++ship ;
            pSprite_SunkAmbienceShips[ship].StopAnimation();
            layers_start = 5;
            layers_end = 10;
            count = 3;

            for (int layer = layers_start; layer <= layers_end; ++layer)
            {
                pDict_ShipAnimations[ship][0].GetAEComp().SetLayerDisabled(layer, true);
                pDict_ShipAnimations[ship][1].GetAEComp().SetLayerDisabled(layer, true);
                pDict_ShipAnimations[ship][1].GetAEComp().GetLayer(layer).StopAnimating();

                pDict_ShipAnimations[ship][2].GetAEComp().SetLayerDisabled(count, true);
                ++count;
            }

            //Ship 3
            ++ship;
            pSprite_SunkAmbienceShips[ship].StopAnimation();
            layers_start = 5;
            layers_end = 12;
            count = 3;

            for (int layer = layers_start; layer <= layers_end; ++layer)
            {
                pDict_ShipAnimations[ship][0].GetAEComp().SetLayerDisabled(layer, true);
                pDict_ShipAnimations[ship][1].GetAEComp().SetLayerDisabled(layer, true);
                pDict_ShipAnimations[ship][1].GetAEComp().GetLayer(layer).StopAnimating();

                pDict_ShipAnimations[ship][2].GetAEComp().SetLayerDisabled(count, true);
                ++count;
            }

            //Ship 4
            ++ship;
            pSprite_SunkAmbienceShips[ship].StopAnimation();
            layers_start = 5;
            layers_end = 14;
            count = 3;

            for (int layer = layers_start; layer <= layers_end; ++layer)
            {
                pDict_ShipAnimations[ship][0].GetAEComp().SetLayerDisabled(layer, true);
                pDict_ShipAnimations[ship][1].GetAEComp().SetLayerDisabled(layer, true);
                pDict_ShipAnimations[ship][1].GetAEComp().GetLayer(layer).StopAnimating();

                pDict_ShipAnimations[ship][2].GetAEComp().SetLayerDisabled(count, true);
                ++count;
            }
                
            // FG BACKGROUND
            for (int i = 0; i < NUM_OF_TOTAL_SHIPS; ++i)
            {
                // Reattaches each ship's first animation as the replacement sprite on its layer of
                // the free game background.
                int layerIndex = GetFGShipBackgroundAttachLayer(i);
                pSprite_FGBackground.GetAEComp().GetLayer(layerIndex).SetReplacementSprite(pDict_ShipAnimations[i][0]);
            }
            #endregion
        }

        /// <summary>
        /// A spin counts as complete only when the base check passes and the big win celebration
        /// has finished; the cast assumes that celebration manager type.
        /// </summary>
        protected override bool IsCountupAndSpinCompleted()
        {
            return base.IsCountupAndSpinCompleted() &&
                    (pSlotCelebrationManager as BattleshipColossalReelsCelebrationsHD).BigWinIsFinished();
        }

        // ============ End Bonus Game
    }
}
