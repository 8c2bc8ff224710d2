/*
 * On Awake, runs base setup, then installs the GoldmineGulch96Percent math model and disables
 * button mouse-overs.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.GoldmineGulch
{
	[RequireComponent(typeof(GoldmineGulchSlotGame))]
	public class TeldeRoGoldmineGulchGameController : SGSlotGameController<GoldmineGulchSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			Slot.mathModel = new GoldmineGulch96Percent();
			// Static flag, so it affects every GoldmineGulchSlotGame instance.
			GoldmineGulchSlotGame.CONFIG_bDisplayButtonMouseOvers = false;
		}
	}
}
