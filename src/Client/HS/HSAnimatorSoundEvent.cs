/*
 * Plays and stops sounds by name: Awake indexes m_SoundList by GameObject name, and lookups ignore
 * unknown names or calls made before Awake.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSAnimatorSoundEvent : MonoBehaviour
	{
		public List<HSSoundInstanceController> m_SoundList;
		Dictionary<string,HSSoundInstanceController> mSoundDict;
		public void Awake(){
			mSoundDict = new Dictionary<string, HSSoundInstanceController> ();
			foreach (HSSoundInstanceController item in m_SoundList) {
				// Indexer assignment lets a later entry with a duplicate name replace the earlier
				// one instead of throwing.
				mSoundDict[item.name]=item;
			}
		}

		public void PlaySound(string aSoundId){
			if (mSoundDict != null && mSoundDict.ContainsKey (aSoundId)) {
				mSoundDict [aSoundId].Play ();
			}
		}

		public void StopSound(string aSoundId){
			if (mSoundDict != null && mSoundDict.ContainsKey (aSoundId) && (mSoundDict[aSoundId].IsPlaying())) {
				mSoundDict [aSoundId].Stop ();
			}

		}

	}
}
