// Stand-in for Unity's built-in components (UnityEngine): renderers, sound, particles, lights, the camera,
// colliders, rigidbodies and meshes. They hold state and do the plain physics the scripts rely on; nothing
// is drawn or played. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A blank placeholder image with a name.</summary>
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public int sortingOrder { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        bool emitting = true;

        public bool isPlaying { get; private set; }
        public EmissionModule emission => new EmissionModule(this);

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        /// <summary>A handle on the system: setting enabled on a copy changes the system.</summary>
        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }
    }

    public class Animator : Behaviour
    {
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
    }

    public class Camera : Behaviour
    {
        public float aspect { get; set; } = 16f / 9;

        /// <summary>The first active object tagged "MainCamera" that has a Camera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>A screen unit is a world unit.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Collider : Behaviour
    {
        /// <summary>The Rigidbody on this object or the nearest one above it.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                Rigidbody body = null;
                for (Transform t = transform; t != null && body == null; t = t.parent)
                {
                    body = t.GetComponent<Rigidbody>();
                }
                return body;
            }
        }

        /// <summary>The world box, for colliders that have one.</summary>
        internal virtual bool Bounds(out Vector3 min, out Vector3 max)
        {
            min = max = Vector3.zero;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override bool Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
            Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
            min = c - half;
            max = c + half;
            return true;
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
    }

    public enum ForceMode
    {
        Impulse
    }

    public class Rigidbody : Component
    {
        public float mass { get; set; } = 1;
        public Vector3 velocity { get; set; }

        /// <summary>
        /// An impulse away from the point moved down by upwardsModifier, falling off from explosionForce at the
        /// point to 0 at the radius.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
            float distance = Vector3.Distance(transform.position, explosionPosition);
            if (distance <= explosionRadius)
            {
                velocity = velocity + away.normalized * (explosionForce * (1 - distance / explosionRadius) / mass);
            }
        }
    }

    public static class Physics
    {
        /// <summary>The enabled colliders on active objects whose boxes reach into the sphere.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var found = new List<Collider>();
            foreach (var (c, min, max) in Host.Boxes())
            {
                var nearest = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
                if (Vector3.Distance(nearest, position) <= radius)
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }
    }

    public class Mesh : Object
    {
        Vector3[] normalList = new Vector3[0];
        List<int[]> subMeshes = new List<int[]> { new int[0] };

        /// <summary>A copy, as in Unity: change it and assign it back.</summary>
        public Vector3[] normals { get => (Vector3[])normalList.Clone(); set => normalList = (Vector3[])value.Clone(); }

        public int subMeshCount
        {
            get => subMeshes.Count;
            set
            {
                while (subMeshes.Count < value) subMeshes.Add(new int[0]);
                subMeshes.RemoveRange(value, subMeshes.Count - value);
            }
        }

        public int[] GetTriangles(int submesh) => (int[])subMeshes[submesh].Clone();
        public void SetTriangles(int[] triangles, int submesh) => subMeshes[submesh] = (int[])triangles.Clone();

        internal Mesh Copy() => new Mesh { name = name + " Instance", normalList = normalList, subMeshes = new List<int[]>(subMeshes) };
    }

    public class MeshFilter : Component
    {
        Mesh own;

        public Mesh sharedMesh { get; set; }

        /// <summary>The object's own copy of sharedMesh, made on first use; sharedMesh stays as it was.</summary>
        public Mesh mesh => own ?? (own = sharedMesh.Copy());
    }
}
