/*
 * After Start, waits a random delay between MinRandomTime and MaxRandomTime seconds, then enables
 * every listed animator. Each instance draws its own delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.HS {
	public class HSLobbyBackgroundAnimatorController : HSMonoBehaviour {

		public List<Animator> animators;
		public float MinRandomTime;
		public float MaxRandomTime = 3f;

		// Use this for initialization
		void Start () {
			float randTime = Random.Range (MinRandomTime, MaxRandomTime);
			StartCoroutine (WaitToActivate (randTime));
		}

		protected IEnumerator WaitToActivate(float waitTime){
			yield return new WaitForSeconds (waitTime);
			foreach (Animator anim in animators) {
				anim.enabled = true;
			}
		}
	}
}
