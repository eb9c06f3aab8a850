/*
 * Gathers the particle systems under this object at start. On Extinguish it turns off their
 * emission, so no new particles spawn while the existing ones finish.
 */
using UnityEngine;

namespace UnityStandardAssets.Effects
{
    public class ExtinguishableParticleSystem : MonoBehaviour
    {
        public float multiplier = 1;

        private ParticleSystem[] m_Systems;


        private void Start()
        {
            m_Systems = GetComponentsInChildren<ParticleSystem>();
        }


        /// <summary>
        /// Relies on Start having filled m_Systems first.
        /// </summary>
        public void Extinguish()
        {
            foreach (var system in m_Systems) {
                var emission = system.emission;
                emission.enabled = false;
            }
        }
    }
}
