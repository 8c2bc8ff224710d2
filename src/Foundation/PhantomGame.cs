using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Component base of a Phantom game (SlotGame and the games below it). The game sets
	/// doneLoadingAssets once its assets are loaded; the slot interface polls it while loading and
	/// treats the game as loaded from then on.
	/// </summary>
	public abstract class PhantomGame : MonoBehaviour
	{
		/// <summary>
		/// Shared by all games: whether cheat input and cheat overrides are honoured.
		/// </summary>
		public static bool CONFIG_IsCheatingEnabled = false;

		public bool doneLoadingAssets = false;

		/// <summary>
		/// Unity message. Games override it and call the base first.
		/// </summary>
		public virtual void Awake()
		{
			doneLoadingAssets = false;
		}

		/// <summary>
		/// Called before the game object is destroyed on unload. The base holds no textures; games
		/// release the ones their asset maps hold.
		/// </summary>
		public virtual void FlushAllTextures()
		{
		}
	}
}
