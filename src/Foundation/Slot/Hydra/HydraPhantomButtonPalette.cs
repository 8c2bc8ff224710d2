// Stand-in for the Hydra button palette's drawing: the buttons' input and state are real; it draws nothing.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A group of buttons updated together. Update records the event ID of the enabled button
	/// tapped on that frame (the first one, in the order added), which GetClickedButtonID reports
	/// until the next Update; -1 when none was.
	/// </summary>
	public class HydraPhantomButtonPalette
	{
		PhantomArrayList<HydraPhantomButton> pList_Buttons = new PhantomArrayList<HydraPhantomButton>();
		int iClickedButtonID = -1;

		/// <summary>
		/// bEnabled: whether the button takes taps from the start.
		/// </summary>
		public void AddButton(HydraPhantomButton button, bool bEnabled)
		{
			button.SetEnabled(bEnabled);
			pList_Buttons.Add(button);
		}

		public int GetNumberOfButtons()
		{
			return pList_Buttons.Size();
		}

		public HydraPhantomButton GetButton(int iIndex)
		{
			return pList_Buttons.At(iIndex);
		}

		public void SetAllButtonsEnabled(bool bEnabled)
		{
			foreach (HydraPhantomButton button in pList_Buttons)
				button.SetEnabled(bEnabled);
		}

		/// <summary>
		/// Enables or disables the buttons with this event ID.
		/// </summary>
		public void SetButtonEnabled(int iEventID, bool bEnabled)
		{
			foreach (HydraPhantomButton button in pList_Buttons)
			{
				if (button.GetEventID() == iEventID)
					button.SetEnabled(bEnabled);
			}
		}

		public int GetClickedButtonID()
		{
			return iClickedButtonID;
		}

		public void Update()
		{
			iClickedButtonID = -1;
			foreach (HydraPhantomButton button in pList_Buttons)
			{
				button.Update();
				if (iClickedButtonID < 0 && button.GetEnabled() && button.WasClicked())
					iClickedButtonID = button.GetEventID();
			}
		}

		public void Draw()
		{
			foreach (HydraPhantomButton button in pList_Buttons)
				button.Draw();
		}
	}
}
