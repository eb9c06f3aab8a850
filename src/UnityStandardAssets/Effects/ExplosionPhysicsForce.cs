/*
 * Pushes nearby rigidbodies away once, one frame after the object appears. The radius and strength
 * are scaled by a ParticleSystemMultiplier on the same object. Each rigidbody is pushed only once,
 * even if several of its colliders are in range.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.Effects
{
    public class ExplosionPhysicsForce : MonoBehaviour
    {
        public float explosionForce = 4f;
        private IEnumerator Start()
        {
            // Resumes on the next frame, after the Start methods on this object have run.
            yield return null;
            var multiplier = GetComponent<ParticleSystemMultiplier>().multiplier;
            var r = 10 * multiplier;
            var cols = Physics.OverlapSphere(transform.position, r);
            var rigidbodies = new List<Rigidbody>();
            foreach (var col in cols)
            {
                if (col.attachedRigidbody != null && !rigidbodies.Contains(col.attachedRigidbody))
                {
                    rigidbodies.Add(col.attachedRigidbody);
                }
            }
            foreach (var rb in rigidbodies)
            {
                // With a multiplier of 2, the radius is 20, the impulse is 8 and the upward
                // modifier is 2.
                rb.AddExplosionForce(explosionForce*multiplier, transform.position, r, 1*multiplier, ForceMode.Impulse);
            }
        }
    }
}
