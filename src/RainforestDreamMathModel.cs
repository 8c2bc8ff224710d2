/*
 * Registers this game's reel, free-spin and weight table keys with the base model, then draws from
 * those tables to pick a lightning wild count and a full-reel-wild pattern.
 */
using UnityEngine;

public class RainforestDreamMathModel : RENNOTIA.Foundation.Slot.HydraPhantomMathModel {
	private const string FULL_REEL_WILD = "Full_Reel_Wild_Weights";
	private const string DO_LIGHTNING_WILD = "Do_Lightning_Wild";
	private const string LIGHTNING_WILD_COUNT = "Num_Lightning_Wilds";

	private const int DO_LIGHTNING_ID = 1;
	private const int REEL_COUNT = 5;

	public RainforestDreamMathModel()
		: base() {
		sReelProbKeys.Add("Main");
		sReelProbKeys.Add("Free");
		sReelProbKeys.Add("LW");

		sFSKeys.Add("FS_Count");
		sFSKeys.Add("FS_Count");

		sWeightKeys.Add(FULL_REEL_WILD);
		sWeightKeys.Add(DO_LIGHTNING_WILD);
		sWeightKeys.Add(LIGHTNING_WILD_COUNT);
	}

	public int GetNumberLightningWilds() {
		// The count table is drawn only when this draw yields ID 1, and any other ID gives 0.
		if (GetWeightTable(DO_LIGHTNING_WILD).GetRandomID() == DO_LIGHTNING_ID) {
			return GetWeightTable(LIGHTNING_WILD_COUNT).GetRandomID();
		}

		return 0;
	}

	public bool[] GetReelsForFullReelWilds() {
		int rand = GetWeightTable(FULL_REEL_WILD).GetRandomID();
		bool[] output = new bool[REEL_COUNT];

		output[0] = true;

		for (int i = 1; i < 5; ++i) {
			// The draw's low four bits map to reels 1 to 4, highest bit first; for example, rand 5
			// (0101) sets reels 2 and 4, and reel 0 is always set.
			output[i] = ((rand >> (REEL_COUNT - i - 1)) & 1) == 1;
		}

		return output;
	}
}
