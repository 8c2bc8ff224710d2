/*
 * Plays a touch particle effect at each primary mouse press, placed in this rect's local space,
 * while special effects are on. StartParticles and StopParticles also start and stop the effect on
 * demand.
 */
using UnityEngine;
using UnityEngine.UI;
namespace RENNOTIA.Client.HS
{
	public class HSTouchParticleController : HSMonoBehaviour

	{

        public HSParticleSystemController OnTouchParticles; //Serialized in the prefab
        public Camera renderCamera; //Serialized in the slot prefabs
        private bool particlesStarted = false;

        void Update()
        {
            // Does nothing until Client, the particles and the render camera are all set.
            if (Client == null || OnTouchParticles == null || renderCamera == null)
            {
                return;
            }

            if (Input.GetMouseButtonDown(0) && Client.SettingsModel.SpecialFX)
            {             
                Vector2 pos;
                // Converts the screen press into this RectTransform's local space; z -1 then
                // places the effect at that point.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, Input.mousePosition, renderCamera, out pos);
                OnTouchParticles.transform.localPosition = new Vector3(pos.x, pos.y, -1);
                // Stopping before playing restarts the effect on each press.
                OnTouchParticles.Stop();
                OnTouchParticles.Play();
            }
        }

        public void StartParticles()
        {
            // Starts only once until StopParticles clears the flag, and only with special effects
            // on.
            if(Client.SettingsModel.SpecialFX && !particlesStarted)
            {
                OnTouchParticles.Stop();
                OnTouchParticles.Play();
                particlesStarted = true;
            }
        }

        public void StopParticles()
        {
            OnTouchParticles.Stop();
            particlesStarted = false;
        }
	}
}
