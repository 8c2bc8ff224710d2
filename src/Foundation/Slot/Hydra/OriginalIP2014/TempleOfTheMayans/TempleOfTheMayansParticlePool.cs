/*
 * Plays particle effects from a ring of reusable sprites. Load queues one asset per slot, named by
 * the base name plus the slot index. Init must run after those assets have loaded, since it builds
 * each sprite from them. Play reuses the oldest slot, and Draw must be called every frame to
 * update and render all slots.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.TempleOfTheMayans
{
	public class TempleOfTheMayansParticlePool {
		#region Variables

		private TempleOfTheMayansAssetMap assetMap;
		private string assetName;
		private int iPoolSize;
		private PhantomSprite[] pArray_Sprites;
		private int iOldestSystem;

		#endregion


		public TempleOfTheMayansParticlePool() {
		}

		public void Load( TempleOfTheMayansAssetMap Map, AssetConfig Config, string BaseBundleAssetName, int PoolSize ) {
			iPoolSize = PoolSize;
			assetMap = Map;
			assetName = BaseBundleAssetName;
			for (int i = 0; i < PoolSize; i++) {
				Config.AddFileToLoad( new WrappedAssetData( BaseBundleAssetName + i, BaseBundleAssetName, typeof(NewPhantomParticleSystem) ) );
			}
		}

		public void Init() {
			pArray_Sprites = new PhantomSprite[iPoolSize];
			for (int i = 0; i < iPoolSize; i++) {
				pArray_Sprites[i] = new PhantomSprite();
				pArray_Sprites[i].CreateFromParticleSystem( assetMap.GetNewParticleSystem( assetName + i ) );
			}
			iOldestSystem = 0;
		}

		public void Play(float StartTime, PhantomPoint Location) {
			pArray_Sprites[iOldestSystem].SetMidPosition( Location );
			pArray_Sprites[iOldestSystem].QueueStartAnimation( StartTime );

			// Example: with a pool of 3, playing slot 2 wraps back to 0, so the next Play restarts
			// slot 0 even if it is still running.
			iOldestSystem = ( iOldestSystem + 1 ) % pArray_Sprites.Length;
		}

		public void Draw() {
			for (int i = 0; i < pArray_Sprites.Length; i++) {
				pArray_Sprites[i].Update();
				pArray_Sprites[i].Draw();
			}
		}
	}
}
