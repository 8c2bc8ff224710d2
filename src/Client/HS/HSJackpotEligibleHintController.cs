using System.Collections;					// IEnumerator
using UnityEngine;

// --------------------------------------------------------------------------
// - HSJackpotEligibleHintController : HSMonoBehaviour 
// --------------------------------------------------------------------------
namespace RENNOTIA.Client.HS
{
	// hint if it's single/triple jackpot eligible
	public class HSJackpotEligibleHintController : HSMonoBehaviour
	{
		/// <summary>
		/// Index 0 anchors the normal jackpot hint and index 1 the triple jackpot hint.
		/// </summary>
		public Transform[]						m_EligibleHintAnchor;
		public HSJackpotEligibleHint[]			m_EligibleHint;

		/// <summary>
		/// Starts at the enum's default value until the first hint is shown.
		/// </summary>
		private EHSJackpotEligibleState			m_EligibleState;


		// --------------------------
		/// <summary>
		/// Shows the eligible hint.
		/// </summary>
		/// <param name="a_EligibleState">Eligible state.</param>
		/// <param name="a_MinimumBet">Minimum bet.</param>
		/// <param name="a_IsTripleJackpot">If set to <c>true</c> a_ is triple jackpot.</param>
		// --------------------------
		public void ShowEligibleHint(EHSJackpotEligibleState a_EligibleState, long a_MinimumBet, bool a_IsTripleJackpot)
		{
			// same state
			if(m_EligibleHint[(int)a_EligibleState].gameObject.activeInHierarchy)
			{
				// The same hint is already showing, so its animation is not restarted.
				return;
			}

			// not same state and the current state is running, stop the previous animation
			if(m_EligibleState != a_EligibleState)
			{
				// Stops the watcher coroutine, so it cannot later hide the hint that replaces this
				// one.
				StopAllCoroutines();
				m_EligibleHint[(int)m_EligibleState].HintAnimator.Play("IdleOut");
				m_EligibleHint[(int)m_EligibleState].gameObject.SetActive(false);
			}

			m_EligibleState = a_EligibleState;

			// set the minimum bet
			if(m_EligibleState	== EHSJackpotEligibleState.Eligible)
			{
				// Only the Eligible state shows the minimum bet.
				m_EligibleHint[(int)m_EligibleState].MinimumBet.text = string.Format("{0:#,###0}", a_MinimumBet);
			}

			// Passing false keeps the local layout when the hint moves between anchors.
			m_EligibleHint[(int)m_EligibleState].transform.SetParent(m_EligibleHintAnchor[a_IsTripleJackpot ? 1 : 0], false);

			StartCoroutine(PlayHintAnimation());
		}

		// --------------------------
		/// <summary>
		/// Plays the hint animation.
		/// </summary>
		/// <returns>The hint animation.</returns>
		// --------------------------
		IEnumerator PlayHintAnimation()
		{
			m_EligibleHint[(int)m_EligibleState].gameObject.SetActive(true);

			m_EligibleHint[(int)m_EligibleState].HintAnimator.Play("In");

			// Waits out the frame so the animator has entered "In" before its state is polled.
			yield return new WaitForEndOfFrame();

			AnimatorStateInfo asi;
			do
			{
				yield return null;
				asi = m_EligibleHint[(int)m_EligibleState].HintAnimator.GetCurrentAnimatorStateInfo(0);
			} while(!asi.IsName("IdleOut"));

			// The hint hides itself once the animator reaches "IdleOut".
			m_EligibleHint[(int)m_EligibleState].gameObject.SetActive(false);
		}
	}
}
