using FiveReelsNamedSpace;

namespace RENNOTIA.Foundation.Slot.ColossalWonderland
{
	/// <summary>
	/// Base of the five-reel colossal-reel games: the five-reel family with the colossal games'
	/// static settings (shared by every such game in the process).
	/// </summary>
	public abstract class OBDERELColossalReelsSlotGame : OBDERELFiveReelSlotGame
	{
		public static bool CONFIG_bUseChangeDenomButton = true;
		/// <summary>
		/// The colossal reel set's own frame and meters are shown.
		/// </summary>
		public static bool CONFIG_bDisplayColossalUI = true;
		/// <summary>
		/// The heat meter fills downwards.
		/// </summary>
		public static bool CONFIG_bDisplayInvertedHeatMeter = false;
	}
}
