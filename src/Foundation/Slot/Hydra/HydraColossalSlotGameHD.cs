namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Base of the HD colossal-reel games (a normal reel set beside a colossal one). Its cheat
	/// window has a pick'em list with Set (use the picks on the next bonus) and Remove (undo the
	/// last pick) buttons, whose handlers the game overrides.
	/// </summary>
	public abstract class HydraColossalSlotGameHD : HydraReelSlotGame
	{
		public HydraColossalSlotGameHD() : base()
		{
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			pCheatWindow.AddCustomCheat("Set", Set);
			pCheatWindow.AddCustomCheat("Remove", Remove);
		}

		protected virtual void Set(ButtonEvent e)
		{
		}

		protected virtual void Remove(ButtonEvent e)
		{
		}
	}
}
