using UnityEngine;

namespace UnityStandardAssets.Effects
{
    /// <summary>
    /// Scales an effect: ExplosionPhysicsForce multiplies its radius, force and upward lift by it.
    /// </summary>
    public class ParticleSystemMultiplier : MonoBehaviour
    {
        public float multiplier = 1;
    }
}
