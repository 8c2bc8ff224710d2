/*
 * Drives a set of ParticleSystems from the SpecialFX setting and the Ambient flag. Ambient effects
 * play whenever the object is enabled with SpecialFX on. Non-ambient effects play when Play is
 * called and stop once Update has counted EmitTime down. Play and Stop work through coroutines
 * that honour StartEmitDelay and EndEmitDelay. StopImmediate cancels those coroutines and clears
 * the particles, and isPlaying keeps Play from restarting effects already running.
 */
namespace RENNOTIA.Client.HS
{
    using UnityEngine;
    using System.Collections;

    public class HSParticleSystemController : HSMonoBehaviour {
        public ParticleSystem[] Particles;
        public float EmitTime;
        /// <summary>
        /// Countdown used only for non-ambient effects. It is loaded in Play and decremented in
        /// Update.
        /// </summary>
        private float currentEmitTime;
        public float StartEmitDelay;
        public float EndEmitDelay;
        public bool Ambient = true;
        /// <summary>
        /// DoPlay sets this only after StartEmitDelay has passed, so it stays false during the
        /// delay.
        /// </summary>
        private bool isPlaying;

        protected override void Awake() {
            base.Awake();
            // With SpecialFX on and Ambient set, this marks isPlaying without starting anything,
            // so the Play call from OnEnable returns early. All non-null systems are cleared
            // either way.
            for(int particleLength = Particles.Length, i = 0; i < particleLength; ++i){
                if(Particles[i] != null){
                    if(!Client.SettingsModel.SpecialFX || !Ambient){
                        Particles[i].Stop();
                    }
                    else{
                        isPlaying = true;
                    }
                    Particles[i].Clear();
                }
            }
        }

        protected virtual void Start() {
            Add<HSSettingsUpdatedEvent>(HandleSettingsUpdated, uint.MaxValue);
        }

        protected void OnEnable() {
            if(Client.SettingsModel.SpecialFX && Ambient){
                Play();
            }
            else{
                Stop();
            }
        }

        protected void OnDisable() {
            // Coroutines cannot run on a disabled object, so this stops synchronously.
            StopImmediate();            
        }

        protected virtual void OnDestroy() {
            StopImmediate();
            Remove<HSSettingsUpdatedEvent>(HandleSettingsUpdated);
        }

        protected virtual void Update() {
            // With EmitTime 2 and 0.5 s frames, the fourth frame brings the countdown to 0 and
            // calls Stop. Ambient effects never count down.
            if(!Ambient && currentEmitTime > 0){
                currentEmitTime -= Time.deltaTime;
                if(currentEmitTime <= 0){
                    Stop();
                }
            }
        }

        /// <summary>
        /// Non-ambient systems are not restarted here, and isPlaying is not changed.
        /// </summary>
        protected virtual void HandleSettingsUpdated(HSSettingsUpdatedEvent request) {
            for(int particleLength = Particles.Length, i = 0; i < particleLength; ++i){
                if(Particles[i] == null){
                    continue;
                }
                
                // No special FX then stop the particles
                if(!Client.SettingsModel.SpecialFX){
                    Particles[i].Stop();
                }
                // With SpecialFx, only ambient particles are played again
                else{
                    if(Ambient){
                        Particles[i].Play();
                    }
                }
            }
        }

        [ContextMenu("Play")]
        public void Play() {
            if(isPlaying){
                return;
            }
            
            if(Client == null){
                Stop();
                return;
            }

            if(!Client.SettingsModel.SpecialFX){
                return;
            }

            // The countdown starts when Play is called, not after the delay. With EmitTime 2 and
            // StartEmitDelay 0.5, emission lasts about 1.5 s.
            if(!Ambient){
                currentEmitTime = EmitTime;
            }
            // StartCoroutine needs an active object, so Play has no visible effect while the
            // object is inactive.
            if(gameObject != null && gameObject.activeInHierarchy) {
                StartCoroutine(DoPlay());
            }
        }

        protected IEnumerator DoPlay() {
            if(StartEmitDelay > 0f) {
                yield return new WaitForSeconds(StartEmitDelay);
            }

            for(int particleLength = Particles.Length, i = 0; i < particleLength; ++i) {
                // SpecialFX is checked again because the setting may change during the start
                // delay.
                if(Particles[i] != null && Client.SettingsModel.SpecialFX) {
                    Particles[i].Clear();
                    Particles[i].Play();
                }
            }
            isPlaying = true;
        }

        //Used to stop the particles through a safe coroutine
        public void Stop() {
            // Does nothing while the object is inactive, and isPlaying is left unchanged in that
            // case.
            if(gameObject.activeInHierarchy) {
                StartCoroutine(DoStop());
            }
        }
        //*********IMPORTANT: DO NOT CALL THIS FROM ANYTHING EXCEPT OnDisable or OnDestroy***********
        public void StopImmediate() {
            // Cancels any pending DoPlay or DoStop before stopping and clearing the systems.
            StopAllCoroutines();
            foreach(ParticleSystem particle in Particles) {
                if(particle != null) {
                    particle.Stop();
                    particle.Clear();
                }
            }
            isPlaying = false;
        }

        protected IEnumerator DoStop(){
            if(EndEmitDelay > 0f) {
                yield return new WaitForSeconds(EndEmitDelay);                
            }           
            
            foreach(ParticleSystem particle in Particles) {
                if(particle != null) {
                    // Stops emission without Clear, so particles already emitted can finish.
                    // StopImmediate clears them instead.
                    particle.Stop();
                }
            } 
            isPlaying = false;
        }
    }
}
