/*
 * Cycles an animator's integer "state" parameter through the configured transition states on a
 * timer. This happens only while the client offers a positive Facebook incentive award, which is
 * also written to the award label; otherwise the animator stays at state 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

namespace RENNOTIA.Client.HS
{
	public class HSLobbyFacebookButtonController : HSMonoBehaviour
	{
		[SerializeField]
		private Animator m_animationController;
		[SerializeField]
		private float m_transitionTime;
		[SerializeField]
		private string[] m_transitionStates;
		[SerializeField]
		private Text m_awardText;
		
		protected int StateIndex;
		protected float StateTimerComplete;
		protected bool HasBeenAwarded;


		public Animator AnimationController { get { return m_animationController; } }

		public float TransitionTime { get { return m_transitionTime; } }

		public string[] TransitionStates { get { return m_transitionStates; } }

		public Text AwardText { get { return m_awardText; } }

		protected void Start()
		{
			StateIndex = 0;
			StateTimerComplete = Time.time + TransitionTime;
			AnimationController.SetInteger("state", StateIndex);

			int awardValue = Client.FBIncentive != null ? Client.FBIncentive.Award : 0;

			if (awardValue > 0)
			{
				// The "0,0" format groups thousands, so 1500 shows as 1,500 with the current
				// culture's separator.
				AwardText.text = string.Format("{0:0,0}", awardValue);
				HasBeenAwarded = false;
			}
			else
			{
				HasBeenAwarded = true;
			}
		}
		
		protected void Update()
		{
			if (HasBeenAwarded)
			{
				return;
			}

			if (Time.time >= StateTimerComplete)
			{
				// Advances one state per TransitionTime seconds and wraps to 0 after the last;
				// with three states the sequence is 0, 1, 2, 0.
				StateIndex = StateIndex < TransitionStates.Length - 1 ? ++StateIndex : 0;
				StateTimerComplete = Time.time + TransitionTime;
				AnimationController.SetInteger("state", StateIndex);
			}
		}
	}
}
