// Stand-in for Unity's built-in components: physics (spheres only, no gravity), animation (which
// clip plays, no skinning), audio and cameras (state only: nothing is heard or drawn), particles,
// text meshes and GUI textures.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public float mass = 1;

        public Vector3 position { get { return transform.position; } }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic) velocity += force / mass * (mode == ForceMode.Force ? Host.FixedStep : 1);
        }

        /// <summary>A force away from the explosion that falls off to nothing at its radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = position - explosionPosition;
            if (away.magnitude <= explosionRadius)
                AddForce(away.normalized * explosionForce * (1 - away.magnitude / explosionRadius));
        }
    }

    /// <summary>Every collider is a sphere of this radius around its object's position.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class BoxCollider : Collider { }

    public class CharacterController : Collider
    {
        public Vector3 center = new Vector3(0, 1, 0);
        /// <summary>
        /// Moves by the full motion and stops at nothing in the way, unlike Unity, where the
        /// controller is blocked by colliders.
        /// </summary>
        public void Move(Vector3 motion) { transform.position += motion; }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Host.Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0
                && Vector3.Distance(position, c.transform.position) <= radius + c.radius).ToArray();
        }
    }

    public class AnimationState
    {
        public float length;
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name]
        {
            // An unknown name gets a new blank state in this stub, unlike Unity, which gives null
            // for a clip the component does not have.
            get { return states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState(); }
        }
        public void Play(string animation) { playing = animation; }
        public void Stop() { playing = null; }
        public void Stop(string name) { if (playing == name) playing = null; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out var b) && b; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Stays true once played, unlike Unity, where it goes back to false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
    }

    public class Camera : Behaviour { }

    public class TextMesh : Component
    {
        public string text;
    }

    public class ParticleSystem : Component
    {
        public int maxParticles = 1000;
        public float duration = 1;
    }

    /// <summary>Its screen rectangle is its position in viewport units plus pixelInset, as in Unity.</summary>
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 p = transform.position;
            var rect = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            return rect.Contains(screenPosition);
        }
    }
}
