namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WrathOfKhan
{
  /// <summary>
  /// The Wrath of Khan reel game: the 2015 HD Original IP base joined to its math model,
  /// celebrations, enums, controller and the asset map of its coordinates and math data. Two
  /// five-reel, four-row sets, Main and Free, over the math model's strips, paying the shared
  /// 40 Original IP lines with the math data's pays; the wild and the free-spin wild (the ship
  /// debris) stand in on a line. Three or more bonus symbols start the free spins the math data
  /// awards for that count (Free_Spins_Awarded), played on the Free set, whose strips the math
  /// model rewrites at each free spin with the debris of the ships recorded as exploded; the
  /// list starts empty with each round. During free spins bonus symbols add more. Engine
  /// symbols on the Main set start the Enterprise feature: the spins the math data awards for
  /// their count (Enterprise_Spins_Awarded) on the Enterprise set, five linked six-row reels
  /// over the Warp strips, with the celebrations in Enterprise mode. Not joined, as its rule is
  /// not in the source: which ships explode.
  /// </summary>
  public class WrathOfKhanSlotGame : OriginalIPSlotGame2015HD
  {
    public const string FREE_SPINS_AWARDED = "Free_Spins_Awarded";
    public const string ENTERPRISE_SPINS_AWARDED = "Enterprise_Spins_Awarded";
    public const int MIN_BONUS_SYMBOLS = 3;
    /// <summary>
    /// Symbol IDs on the strips run up to the last ship piece.
    /// </summary>
    public const int STRIP_SYMBOL_COUNT = WrathOfKhanSlotEnums.SYMBOL_D_7 + 1;

    protected WrathOfKhanAssetMap assetMap_WOK;
    protected HydraSymbol[] pSymbols = new HydraSymbol[STRIP_SYMBOL_COUNT];
    protected int[] iFreeSpinsAwarded;
    protected int[] iEnterpriseSpinsAwarded;

    public WrathOfKhanSlotGame() : base()
    {
    }

    public override string GetSlotName()
    {
      return "Wrath Of Khan";
    }

    protected override void InitializeAssetMaps()
    {
      base.InitializeAssetMaps();
      assetMap_WOK = new WrathOfKhanAssetMap(atlas);
      assetMapManager.Add(assetMap_WOK);
    }

    public override void InitMathModel()
    {
      base.InitMathModel();
      mathModel = new WrathOfKhanMathModel();
      mathModel.SetMathLoader(assetMap_WOK.pMathLoader);
      mathModel.InitMathVars();
      iFreeSpinsAwarded = assetMap_WOK.pMathLoader.GetValueList(FREE_SPINS_AWARDED);
      iEnterpriseSpinsAwarded = assetMap_WOK.pMathLoader.GetValueList(ENTERPRISE_SPINS_AWARDED);
    }

    protected override void InitPaylineConfigData()
    {
      base.InitPaylineConfigData();
      pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_OriginalIP"));
      m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length;
      m_iPaylinesBetCount = m_iNumberOfPaylines;
    }

    protected override void InitSymbolLists()
    {
      base.InitSymbolLists();
      PhantomRect rReel = assetMap_WOK.pCoordLoader.GetRect(WrathOfKhanSlotEnums.COORDS_Reel1);
      for (int i = 0; i < STRIP_SYMBOL_COUNT; i++)
      {
        HydraSymbol pSymbol = new HydraSymbol(i, null, rReel.w, rReel.h / WrathOfKhanSlotEnums.NUM_OF_ROWS);
        pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
        pSymbol.SetSymbolRank(iSymbolRank[i]);
        pSymbol.SetWildBehavior(i == WrathOfKhanSlotEnums.SYMBOL_WILD || i == WrathOfKhanSlotEnums.SYMBOL_FSWILD, i != WrathOfKhanSlotEnums.SYMBOL_BONUS);
        pSymbol.SetIsBonusSymbol(i == WrathOfKhanSlotEnums.SYMBOL_BONUS);
        pSymbols[i] = pSymbol;
      }
    }

    protected override void InitReelSets()
    {
      base.InitReelSets();
      InitReelSet(WrathOfKhanSlotEnums.REEL_SET_MAIN, m_iBetPerLine, pSymbols, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), mathModel.GetReelProbsForSet(WrathOfKhanSlotEnums.REEL_SET_MAIN));
      InitReelSet(WrathOfKhanSlotEnums.REEL_SET_FREE, m_iBetPerLine, pSymbols, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), mathModel.GetReelProbsForSet(WrathOfKhanSlotEnums.REEL_SET_FREE));
      InitReelSet(WrathOfKhanSlotEnums.REEL_SET_ENTERPRISE, m_iBetPerLine, pSymbols, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), mathModel.GetReelProbsForSet(WrathOfKhanSlotEnums.REEL_SET_ENTERPRISE));
    }

    /// <summary>
    /// Main starts active and shown; Free and Enterprise wait for their spins. The Enterprise
    /// set's reels are linked: the first reel moves the others.
    /// </summary>
    protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
    {
      base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
      bool bActive = iSetID == WrathOfKhanSlotEnums.REEL_SET_MAIN;
      bool bEnterprise = iSetID == WrathOfKhanSlotEnums.REEL_SET_ENTERPRISE;
      HydraReelSet pSet = bEnterprise ? new WrathOfKhanLinkedReelSet() : new HydraReelSet();
      pSet.SetNumberOfReels(WrathOfKhanSlotEnums.NUM_OF_REELS);
      pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
      pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
      pSet.SetReelSetID(iSetID);
      pSet.AttachPaylineShapes(paylines);
      pSet.AttachPaylineColors(paylineColors);
      pSet.SetBetPerLine(betPerLine);
      pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
      WrathOfKhanLinkedSlotReel[] pLinked = bEnterprise ? new WrathOfKhanLinkedSlotReel[WrathOfKhanSlotEnums.NUM_OF_REELS - 1] : null;
      for (int i = 0; i < WrathOfKhanSlotEnums.NUM_OF_REELS; i++)
      {
        // The reel coordinates run from reel 5 (lowest ID) to reel 1.
        HydraSlotReel pReel = bEnterprise
          ? new WrathOfKhanLinkedSlotReel(i, symbols, reelProbs[i], WrathOfKhanSlotEnums.NUM_OF_FEATURE_ROWS, assetMap_WOK.pCoordLoader.GetRect(WrathOfKhanSlotEnums.COORDS_Feature_Reel1 - i))
          : new HydraSlotReel(i, symbols, reelProbs[i], WrathOfKhanSlotEnums.NUM_OF_ROWS, assetMap_WOK.pCoordLoader.GetRect(WrathOfKhanSlotEnums.COORDS_Reel1 - i));
        pReel.SetReelStopSound(assetMap_HydraBase.pSample_reelstop);
        pSet.Add(pReel);
        if (bEnterprise && i > 0)
        {
          pLinked[i - 1] = (WrathOfKhanLinkedSlotReel)pReel;
        }
      }
      if (bEnterprise)
      {
        ((WrathOfKhanLinkedSlotReel)pSet.GetReel(0)).SetSlotReelsAsChildren(pLinked);
      }
      pSet.AttachPaylineRenderer(new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable));
      pSet.SetIsActive(bActive);
      pSet.SetIsVisible(bActive);
      pSet.SetDoBroadcastLineInfo(bActive);
      pSet.Init();
      pListReelSets.Add(pSet);
    }

    /// <summary>
    /// The game's celebrations; it has no stingers of its own for the free spins.
    /// </summary>
    public override void InitCelebrations()
    {
      WrathOfKhanSlotCelebrations pCelebrations = new WrathOfKhanSlotCelebrations(m_bShowAsCash, CONFIG_GraphicsMode);
      pCelebrations.SetSpecialFSStingers(new PhantomSample[0], new float[0]);
      pSlotCelebrationManager = pCelebrations;
    }

    /// <summary>
    /// The free-spin cheat lands a bonus symbol on every reel of the Main set.
    /// </summary>
    protected override void InitCheatWindow()
    {
      base.InitCheatWindow();
      int[][] iStops = new int[WrathOfKhanSlotEnums.NUM_OF_REELS][];
      for (int i = 0; i < WrathOfKhanSlotEnums.NUM_OF_REELS; i++)
      {
        iStops[i] = new int[] { GetReelSet(WrathOfKhanSlotEnums.REEL_SET_MAIN).GetReel(i).GetRandomReelStopForDesiredLandingSymbol(WrathOfKhanSlotEnums.SYMBOL_BONUS) };
      }
      pCheatWindow.ActivateFreeSpinCheat(new int[][][] { iStops });
    }

    /// <summary>
    /// Each landed reel lets the next one stop.
    /// </summary>
    public override void HandleReelLandedEvent(int iSetID, int iReelID)
    {
      base.HandleReelLandedEvent(iSetID, iReelID);
      if (iReelID < WrathOfKhanSlotEnums.NUM_OF_REELS - 1 && !m_bDoingSkillStop)
      {
        GetReelSet(iSetID).StopReel(iReelID + 1, 0f);
      }
    }

    /// <summary>
    /// The free spins the math data awards for n bonus symbols; none past its list.
    /// </summary>
    public int GetFreeSpinsAwarded(int nBonusSymbols)
    {
      return nBonusSymbols >= 0 && nBonusSymbols < iFreeSpinsAwarded.Length ? iFreeSpinsAwarded[nBonusSymbols] : 0;
    }

    /// <summary>
    /// The Enterprise spins the math data awards for n engine symbols; none past its list.
    /// </summary>
    public int GetEnterpriseSpinsAwarded(int nEngines)
    {
      return nEngines >= 0 && nEngines < iEnterpriseSpinsAwarded.Length ? iEnterpriseSpinsAwarded[nEngines] : 0;
    }

    /// <summary>
    /// Bonus symbols on the set just spun start the free spins, or add to them during free
    /// spins; engine symbols on the Main set start the Enterprise feature.
    /// </summary>
    protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      base.AddPostPayBonusRoundsToQueue(theQueue);
      int iSetID = GetActiveReelSetID();
      int nBonus = CountSymbol(iSetID, WrathOfKhanSlotEnums.SYMBOL_BONUS);
      int nFreeSpins = nBonus >= MIN_BONUS_SYMBOLS ? GetFreeSpinsAwarded(nBonus) : 0;
      int nEnterpriseSpins = iSetID == WrathOfKhanSlotEnums.REEL_SET_MAIN ? GetEnterpriseSpinsAwarded(CountSymbol(iSetID, WrathOfKhanSlotEnums.SYMBOL_ENGINE)) : 0;
      if (nEnterpriseSpins > 0)
      {
        BonusInformation pEnterprise = new BonusInformation();
        pEnterprise.eTaskType = BonusRoundTasks.FREE_SPINS;
        pEnterprise.iUniqueID = WrathOfKhanSlotEnums.BONUS_ENGINE_LIGHTNING;
        pEnterprise.iFreeSpinCount = nEnterpriseSpins;
        pEnterprise.bNeedToShowTriggeredText = true;
        pEnterprise.fTimeToShowTriggered = 2000f;
        AddBonusToQueue(pEnterprise, theQueue);
      }
      if (nFreeSpins <= 0)
      {
        return;
      }
      if (m_bDoingFreeSpins)
      {
        AdjustNumberOfFreeSpins(nFreeSpins, true);
        return;
      }
      BonusInformation pFreeSpins = new BonusInformation();
      pFreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
      pFreeSpins.iUniqueID = WrathOfKhanSlotEnums.BONUS_FREE_SPINS;
      pFreeSpins.iFreeSpinCount = nFreeSpins;
      pFreeSpins.bNeedsToShowPaylineInfo = true;
      pFreeSpins.bNeedToShowTriggeredText = true;
      pFreeSpins.fTimeToShowTriggered = 2000f;
      SetWinningLinesForBonus(pFreeSpins, WrathOfKhanSlotEnums.REEL_SET_MAIN);
      AddBonusToQueue(pFreeSpins, theQueue);
    }

    /// <summary>
    /// A new free-spins round starts with no ship exploded, on the Free set; the Enterprise
    /// feature plays on the Enterprise set, the celebrations in Enterprise mode.
    /// </summary>
    public override void CalibrateFreeSpins()
    {
      base.CalibrateFreeSpins();
      if (m_iLastFreeSpinsID == WrathOfKhanSlotEnums.BONUS_ENGINE_LIGHTNING)
      {
        (pSlotCelebrationManager as WrathOfKhanSlotCelebrations).StartEnterpriseFeature();
        SetActiveReelSet(WrathOfKhanSlotEnums.REEL_SET_ENTERPRISE);
        return;
      }
      (mathModel as WrathOfKhanMathModel).ResetShipExplodedList();
      SetActiveReelSet(WrathOfKhanSlotEnums.REEL_SET_FREE);
    }

    public override void CalibrateNormalSpins()
    {
      base.CalibrateNormalSpins();
      (pSlotCelebrationManager as WrathOfKhanSlotCelebrations).StopEnterpriseFeature();
      SetActiveReelSet(WrathOfKhanSlotEnums.REEL_SET_MAIN);
    }

    private int GetActiveReelSetID()
    {
      for (int i = 0; i < pListReelSets.Size(); i++)
      {
        if (GetReelSet(i).GetIsActive())
        {
          return i;
        }
      }
      return WrathOfKhanSlotEnums.REEL_SET_MAIN;
    }

    private int CountSymbol(int iSetID, int iSymbol)
    {
      HydraReelSet pSet = GetReelSet(iSetID);
      int n = 0;
      for (int i = 0; i < WrathOfKhanSlotEnums.NUM_OF_REELS; i++)
      {
        n += pSet.GetNumberOfSymbolsOnReel(i, iSymbol);
      }
      return n;
    }
  }
}
