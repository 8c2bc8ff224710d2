// Stand-in for the Hydra in-game dashboard: keeps its elements, buttons and meter texts per mode; draws nothing.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A dashboard drawn inside the game, with one set of elements, buttons and meters per mode
	/// (0 base game, 1 free spins, ...). Meters show the values of the last DASH_INFO event: meter
	/// 1 the bet per line, 2 the credits, 3 the total bet, 4 the free spins left, 5 the lines
	/// played, 6 the paylines, 8 the win. Taps on the active mode's buttons reach the handler set
	/// with SetButtonHandler; their event is the button index.
	/// </summary>
	public class HydraDashboard
	{
		public const int MAX_MODES = 4;
		public const int MAX_ELEMENTS = 8;
		public const int MAX_BUTTONS = 8;
		public const int MAX_METERS = 10;

		public const int METER_BET_PER_LINE = 1;
		public const int METER_CREDITS = 2;
		public const int METER_TOTAL_BET = 3;
		public const int METER_FREE_SPINS = 4;
		public const int METER_LINES = 5;
		public const int METER_PAYLINES = 6;
		public const int METER_WIN = 8;

		PhantomSprite[,] pSprites_Elements = new PhantomSprite[MAX_MODES, MAX_ELEMENTS];
		HydraPhantomButton[,] pButtons = new HydraPhantomButton[MAX_MODES, MAX_BUTTONS];
		PhantomSprite[,] pSprites_Meters = new PhantomSprite[MAX_MODES, MAX_METERS];
		long[] iMeterValues = new long[MAX_METERS];
		PhantomButton.HandleButtonEvent fnButtonHandler;
		int iMode = 0;
		bool bListening = false;

		public HydraDashboard()
		{
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DASH_INFO, HandleDashInfo);
			bListening = true;
		}

		public void RemoveSlotEventListeners()
		{
			if (bListening)
				SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DASH_INFO, HandleDashInfo);
			bListening = false;
		}

		public void ActivateDashElement(int iModeID, int iElementID, PhantomTexture texture, PhantomPoint midPoint)
		{
			pSprites_Elements[iModeID, iElementID] = PhantomSpriteFactory.CreateTextureSprite(texture, midPoint, 1f);
		}

		/// <summary>
		/// textures: normal, mouse-over, pressed and disabled.
		/// </summary>
		public void ActivateButton(int iModeID, int iButtonID, PhantomTexture[] textures, PhantomRect moRect, PhantomPoint midPoint)
		{
			PhantomTexture[] t = new PhantomTexture[4];
			if (textures != null)
				System.Array.Copy(textures, t, System.Math.Min(4, textures.Length));
			HydraPhantomButton button = new HydraPhantomButton(moRect, midPoint, t[0], t[1], t[2], t[3]);
			button.SetEventID(iButtonID);
			button.buttonEventHandler = HandleButton;
			pButtons[iModeID, iButtonID] = button;
		}

		public void ActivateMeter(int iModeID, int iMeterID, PhantomFont font, PhantomRect rect)
		{
			pSprites_Meters[iModeID, iMeterID] = PhantomSpriteFactory.CreateFontSprite(font, rect.Center(), 1f, string.Empty, rect.w);
		}

		public void SetButtonHandler(PhantomButton.HandleButtonEvent fnHandler)
		{
			fnButtonHandler = fnHandler;
		}

		public void SetMode(int iModeID)
		{
			iMode = iModeID;
		}

		public string GetMeterText(int iModeID, int iMeterID)
		{
			return (pSprites_Meters[iModeID, iMeterID] != null) ? pSprites_Meters[iModeID, iMeterID].GetText() : null;
		}

		/// <summary>
		/// Writes the current values into every active meter.
		/// </summary>
		public void ForceRefreshMeters()
		{
			for (int m = 0; m < MAX_MODES; m++)
			{
				for (int i = 0; i < MAX_METERS; i++)
				{
					if (pSprites_Meters[m, i] != null)
						pSprites_Meters[m, i].SetText(iMeterValues[i].ToString("#,0", System.Globalization.CultureInfo.InvariantCulture));
				}
			}
		}

		void HandleDashInfo(SlotEvent e)
		{
			SlotEventDashInfo info = (SlotEventDashInfo)e;
			iMeterValues[METER_BET_PER_LINE] = info.betPerLine;
			iMeterValues[METER_CREDITS] = info.creditsInMachine;
			iMeterValues[METER_TOTAL_BET] = info.totalBetAmount;
			iMeterValues[METER_FREE_SPINS] = info.numberOfFreeSpins;
			iMeterValues[METER_LINES] = info.linesSelected;
			iMeterValues[METER_PAYLINES] = info.numberOfPaylines;
			iMeterValues[METER_WIN] = info.creditsWon;
			ForceRefreshMeters();
		}

		void HandleButton(ButtonEvent e)
		{
			if (fnButtonHandler != null)
				fnButtonHandler(e);
		}

		public void Update()
		{
			for (int i = 0; i < MAX_BUTTONS; i++)
			{
				if (pButtons[iMode, i] != null)
					pButtons[iMode, i].Update();
			}
			for (int i = 0; i < MAX_ELEMENTS; i++)
			{
				if (pSprites_Elements[iMode, i] != null)
					pSprites_Elements[iMode, i].Update();
			}
		}

		public void Draw()
		{
			for (int i = 0; i < MAX_ELEMENTS; i++)
			{
				if (pSprites_Elements[iMode, i] != null)
					pSprites_Elements[iMode, i].Draw();
			}
			for (int i = 0; i < MAX_BUTTONS; i++)
			{
				if (pButtons[iMode, i] != null)
					pButtons[iMode, i].Draw();
			}
			for (int i = 0; i < MAX_METERS; i++)
			{
				if (pSprites_Meters[iMode, i] != null)
					pSprites_Meters[iMode, i].Draw();
			}
		}
	}
}
