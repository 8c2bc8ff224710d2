/*
 * Forwards bool and trigger changes to the Animator set in m_Animator; the int overload takes a
 * parameter hash id rather than a name.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSAnimatorPropertie : MonoBehaviour
	{
		public Animator m_Animator;

		public void SetBoolTrue(string aName){
			m_Animator.SetBool(aName, true);
		}

		public void SetBoolFalse(string aName){
			m_Animator.SetBool(aName, false);
		}

		public void SetTriggerByName(string aName){
			m_Animator.SetTrigger(aName);
		}

		public void SetTriggerById(int aId){
			m_Animator.SetTrigger(aId);
		}
	}
}
