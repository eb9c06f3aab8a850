/*
 * Makes a light flicker and drift like a flame each frame, until Extinguish turns it off for good.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.Effects
{
    [RequireComponent(typeof(Light))]
    public class FireLight : MonoBehaviour
    {
        float m_Rnd;

        Light m_Light;

        bool m_Burning = true;

        private void Start()
        {
            // A random offset of 0 to 100 into the noise keeps several fire lights from flickering
            // in step.
            m_Rnd = UnityEngine.Random.value*100;
            m_Light = GetComponent<Light>();
        }

        void Update () {
            if (m_Burning)
            { 
                // Perlin noise is roughly 0 to 1, so intensity ranges about 0 to 2. The r, g and b
                // offsets each span about -0.5 to 0.5, which moves the light up to half a unit
                // each way around a point one unit above its parent.
                m_Light.intensity = 2 * Mathf.PerlinNoise(m_Rnd + Time.time, m_Rnd + 1.0f + Time.time*1);
                float r = Mathf.PerlinNoise(m_Rnd + 0 + Time.time*2, m_Rnd + 1 + Time.time*2) - 0.5f;
                float g = Mathf.PerlinNoise(m_Rnd + 2 + Time.time * 2, m_Rnd + 3 + Time.time * 2) - 0.5f;
                float b = Mathf.PerlinNoise(m_Rnd + 4 + Time.time * 2, m_Rnd + 5 + Time.time * 2) - 0.5f;
                transform.localPosition = Vector3.up + new Vector3(r, g, b)*1;
            }
        }

        public void Extinguish()
        {
            m_Burning = false;
            m_Light.enabled = false;
        }
    }
}
