using System;
using UnityEngine;

namespace RENNOTIA.Client
{
	/// <summary>
	/// A trigger parameter of an Animator, set from the inspector. HSAnimatorIntParameter is the
	/// int counterpart.
	/// </summary>
	[Serializable]
	public class SGAnimatorParameter
	{
		[SerializeField]
		private Animator m_Animator;

		[SerializeField]
		private string m_ParameterName;

		/// <summary>
		/// True sets the trigger, false resets it; nothing happens without an Animator.
		/// </summary>
		public bool Trigger
		{
			set
			{
				if (m_Animator == null)
				{
					return;
				}
				if (value)
				{
					m_Animator.SetTrigger(m_ParameterName);
				}
				else
				{
					m_Animator.ResetTrigger(m_ParameterName);
				}
			}
		}
	}
}
