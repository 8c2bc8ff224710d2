/*
 * Scene controller whose Awake keeps it alive across scene loads, plus a component whose
 * DestroySelf removes its own game object.
 */
using UnityEngine;
using RENNOTIA;
using RENNOTIA.Events;
namespace RENNOTIA.Client.HS
{
	public class HSSceneController : HSMonoBehaviour
	{
        protected override void Awake()
        {
            DontDestroyOnLoad(this);
        }

        protected void Start()
        {
        }
    }
    public class HSDestroyObject : HSMonoBehaviour
    {
        public void DestroySelf()
        {
            if (gameObject != null)
                Destroy(gameObject);
        }
    }
}
