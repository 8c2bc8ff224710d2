// Stand-in for the Hydra games' cheat window: keeps its cheat buttons, their texts, colours and
// states, lays them out and takes touches on them; draws nothing. A tap on a button calls its handler.
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The developer cheat window. Custom cheats are buttons with a text and a handler, numbered in
	/// the order added; a toggle cheat shows its state as its text colour (green on). The free-spin
	/// cheat holds reel stops per reel set and reel ([set][reel][stops]) and, when pressed, hands
	/// them to cheatReelsHandler. Pick'em cheat windows (window 0, 1, ...) hold their own buttons,
	/// whose event ID is their index in the window, and a list of picked texts. Update takes a
	/// touch released on a button (see ButtonRect for where the buttons lie) and presses it through
	/// Press / PressFreeSpinCheat / PressPickemButton.
	/// </summary>
	public class HydraCheatWindow
	{
		public delegate void CheatReelsHandler(int[][][] iReelStops);

		public class CheatButton
		{
			public string sText;
			public PhantomButton.HandleButtonEvent fnHandler;
			public bool bToggle;
			public bool bGreen;
			public bool bActive = true;
			public int iGroup;
		}

		/// <summary>
		/// Receives the free-spin cheat's stops when it is pressed.
		/// </summary>
		public CheatReelsHandler cheatReelsHandler;

		List<CheatButton> pList_Custom = new List<CheatButton>();
		List<List<CheatButton>> pList_PickemWindows = new List<List<CheatButton>>();
		List<string> pList_PickedTexts = new List<string>();
		int[][][] iFreeSpinCheatStops = null;
		int iActiveWindow = -1;
		bool bPickemMenuVisible = false;

		public void AddCustomCheat(string sText, PhantomButton.HandleButtonEvent fnHandler, bool bToggle = false)
		{
			CheatButton button = new CheatButton();
			button.sText = sText;
			button.fnHandler = fnHandler;
			button.bToggle = bToggle;
			pList_Custom.Add(button);
		}

		public int GetLastCustomButtonIndex()
		{
			return pList_Custom.Count - 1;
		}

		public CheatButton GetCustomCheat(int iIndex)
		{
			return pList_Custom[iIndex];
		}

		public void SetCheatText(int iIndex, string sText)
		{
			pList_Custom[iIndex].sText = sText;
		}

		public void SetCheatTextColor(int iIndex, bool bGreen)
		{
			pList_Custom[iIndex].bGreen = bGreen;
		}

		/// <summary>
		/// A tap on custom cheat iIndex: its handler gets an event with that index.
		/// </summary>
		public void Press(int iIndex)
		{
			Fire(pList_Custom[iIndex], iIndex);
		}

		public void ActivateFreeSpinCheat(int[][][] iReelStops)
		{
			iFreeSpinCheatStops = iReelStops;
		}

		public bool IsFreeSpinCheatActive()
		{
			return iFreeSpinCheatStops != null;
		}

		public void PressFreeSpinCheat()
		{
			if (iFreeSpinCheatStops != null && cheatReelsHandler != null)
				cheatReelsHandler(iFreeSpinCheatStops);
		}

		#region pick'em cheats
		/// <summary>
		/// Adds a pick'em window and makes it the active one.
		/// </summary>
		public void AddPickemCheatWindow()
		{
			pList_PickemWindows.Add(new List<CheatButton>());
			iActiveWindow = pList_PickemWindows.Count - 1;
			bPickemMenuVisible = true;
		}

		/// <summary>
		/// Adds a button to the active window; iGroup sorts pick buttons (0) from controls (-1).
		/// </summary>
		public void AddPickemCheatButton(string sText, PhantomButton.HandleButtonEvent fnHandler, int iGroup, bool bToggle)
		{
			CheatButton button = new CheatButton();
			button.sText = sText;
			button.fnHandler = fnHandler;
			button.iGroup = iGroup;
			button.bToggle = bToggle;
			pList_PickemWindows[iActiveWindow].Add(button);
		}

		public int GetActiveWindow()
		{
			return iActiveWindow;
		}

		public void SetPickemButtonActive(int iWindow, int iButton, bool bActive)
		{
			pList_PickemWindows[iWindow][iButton].bActive = bActive;
		}

		public void ToggleButtonGreen(int iWindow, int iButton)
		{
			CheatButton button = pList_PickemWindows[iWindow][iButton];
			button.bGreen = !button.bGreen;
		}

		/// <summary>
		/// A tap on a pick'em button: an inactive one does nothing.
		/// </summary>
		public void PressPickemButton(int iWindow, int iButton)
		{
			CheatButton button = pList_PickemWindows[iWindow][iButton];
			if (button.bActive)
				Fire(button, iButton);
		}

		public CheatButton GetPickemButton(int iWindow, int iButton)
		{
			return pList_PickemWindows[iWindow][iButton];
		}

		public void AddPickemPickedText(string sText)
		{
			pList_PickedTexts.Add(sText);
		}

		public void RemovePickemPickedText()
		{
			if (pList_PickedTexts.Count > 0)
				pList_PickedTexts.RemoveAt(pList_PickedTexts.Count - 1);
		}

		public List<string> GetPickemPickedTexts()
		{
			return new List<string>(pList_PickedTexts);
		}

		/// <summary>
		/// Clears the picked texts and makes every button of the window active and not green.
		/// </summary>
		public void ResetTextOnWindow(int iWindow)
		{
			pList_PickedTexts.Clear();
			foreach (CheatButton button in pList_PickemWindows[iWindow])
			{
				button.bActive = true;
				button.bGreen = false;
			}
		}

		public void HidePickemCheatMenu()
		{
			bPickemMenuVisible = false;
		}

		public bool IsPickemCheatMenuVisible()
		{
			return bPickemMenuVisible;
		}
		#endregion

		void Fire(CheatButton button, int iEventID)
		{
			if (button.bToggle)
				button.bGreen = !button.bGreen;
			if (button.fnHandler == null)
				return;
			ButtonEvent e = new ButtonEvent();
			e.eventID = iEventID;
			e.controlName = button.sText;
			button.fnHandler(e);
		}

		/// <summary>
		/// A touch released inside a button's rectangle presses it, as the framework's buttons take
		/// a click: the custom cheats, the free-spin cheat while active, then the buttons of the
		/// active pick'em window while its menu is visible.
		/// </summary>
		public void Update()
		{
			if (!PhantomUtil.IsMouseButtonUp())
				return;
			PhantomPoint p = PhantomUtil.GetCurrentMouseCoord();
			for (int i = 0; i < pList_Custom.Count; i++)
			{
				if (ButtonRect(0.01f + 0.16f * (i / 12), 0.02f + 0.08f * (i % 12)).Contains(p))
				{
					Press(i);
					return;
				}
			}
			if (iFreeSpinCheatStops != null && ButtonRect(0.84f, 0.02f).Contains(p))
			{
				PressFreeSpinCheat();
				return;
			}
			if (!bPickemMenuVisible || iActiveWindow < 0)
				return;
			for (int j = 0; j < pList_PickemWindows[iActiveWindow].Count; j++)
			{
				if (ButtonRect(0.84f - 0.16f * (j / 11), 0.1f + 0.08f * (j % 11)).Contains(p))
				{
					PressPickemButton(iActiveWindow, j);
					return;
				}
			}
		}

		/// <summary>
		/// A button's rectangle, 0.15 wide and 0.07 high, at (x, y) in fractions of the draw region
		/// (the screen unless a game sets one). Custom cheat i lies in columns of 12 from the top
		/// left, at (0.01 + 0.16 * (i / 12), 0.02 + 0.08 * (i % 12)); the free-spin cheat at the top
		/// right, (0.84, 0.02); pick'em button j below it in columns of 11 leftwards, at
		/// (0.84 - 0.16 * (j / 11), 0.1 + 0.08 * (j % 11)).
		/// </summary>
		static PhantomRect ButtonRect(float x, float y)
		{
			PhantomRect region = DrawUtils.GetDrawRegionRect();
			return new PhantomRect(region.x + x * region.w, region.y + y * region.h, 0.15f * region.w, 0.07f * region.h);
		}
	}
}
