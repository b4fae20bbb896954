// Stand-in for the Unity engine (not Unity's code): the built-in components the game's scripts
// use. Physics queries work over the colliders' axis-aligned boxes; bodies only change velocity
// under forces (no simulation); the Animator keeps parameters and a state's normalizedTime.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Collider : Behaviour
    {
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        /// <summary>World-space axis-aligned box: min and max corners.</summary>
        internal virtual void Bounds(out Vector3 min, out Vector3 max)
        {
            // Any collider other than BoxCollider counts here as a single point at the object's
            // position for casts and overlaps, whereas Unity tests the collider's real shape.
            Vector3 c = transform.position;
            min = c;
            max = c;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.TransformPoint(center);
            Vector3 s = transform.lossyScale;
            Vector3 e = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
            min = c - e;
            max = c + e;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    /// <summary>What the host hands to OnCollisionEnter: the other object and where they touched.</summary>
    public class Collision
    {
        public Collision(GameObject other, Vector3 point, Vector3 normal)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint { point = point, normal = normal } };
        }

        public GameObject gameObject { get; }
        public Transform transform { get { return gameObject.transform; } }
        /// <summary>
        /// Gives the first collider on the other object, which need not be the one that touched,
        /// unlike Unity, where this is the collider that was hit.
        /// </summary>
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public ContactPoint[] contacts { get; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public bool useGravity = true;
        public bool isKinematic;
        public float maxAngularVelocity = 7f;

        /// <summary>
        /// The result is added to velocity at once and the kinematic flag is not checked, whereas
        /// Unity queues forces for the next physics step and ignores them on a kinematic body.
        /// Torque is divided by mass here instead of by the body's inertia tensor.
        /// </summary>
        Vector3 Change(Vector3 v, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Impulse: return v / mass;
                case ForceMode.VelocityChange: return v;
                case ForceMode.Acceleration: return v * Time.fixedDeltaTime;
                default: return v * Time.fixedDeltaTime / mass;
            }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += Change(force, mode); }
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.TransformDirection(force), mode); }
        public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddRelativeForce(new Vector3(x, y, z), mode); }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            angularVelocity += Change(torque, mode);
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - transform.position, force), mode);
        }

        /// <summary>Pushes away from the blast, fading to nothing at radius; upwards lowers the blast's centre.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 dir = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
            float dist = dir.magnitude;
            float reach = Vector3.Distance(transform.position, explosionPosition);
            if (explosionRadius > 0 && reach > explosionRadius) return;
            float falloff = explosionRadius > 0 ? 1f - Mathf.Clamp01(reach / explosionRadius) : 1f;
            AddForce((dist > 1e-5f ? dir / dist : Vector3.up) * explosionForce * falloff, mode);
        }
    }

    public class Rigidbody2D : Component
    {
        public float angularVelocity;
        public float inertia = 1f;
        public void AddTorque(float torque) { angularVelocity += torque * Time.fixedDeltaTime / inertia; }
    }

    public class SliderJoint2D : Behaviour
    {
        public Vector2 connectedAnchor;
        public bool enableCollision;
        public float angle;
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 origin;
        public Vector3 direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        static IEnumerable<Collider> Colliders(int layerMask)
        {
            return Host.objects.ToArray()
                .Where(go => !go.destroyed && go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
                .SelectMany(go => go.GetComponents<Collider>())
                .Where(c => c.enabled);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        /// <summary>Nearest box the ray enters; a box the ray starts inside is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(origin, direction, 0f, out hitInfo, maxDistance, layerMask);
        }

        /// <summary>Sweeps a sphere of the radius from point1 along direction; point2 only sets where the capsule starts.</summary>
        public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(point1, direction, radius, out hitInfo, maxDistance, layerMask);
        }

        static bool Cast(Vector3 origin, Vector3 direction, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            Vector3 d = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (var c in Colliders(layerMask))
            {
                c.Bounds(out Vector3 min, out Vector3 max);
                Vector3 pad = Vector3.one * radius;
                min -= pad;
                max += pad;
                if (Inside(origin, min, max)) continue;
                if (Enter(origin, d, min, max, out float dist, out Vector3 normal) && dist <= best)
                {
                    best = dist;
                    found = true;
                    hitInfo = new RaycastHit { collider = c, distance = dist, point = origin + d * dist, normal = normal };
                }
            }
            return found;
        }

        static bool Inside(Vector3 p, Vector3 min, Vector3 max)
        {
            return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
        }

        static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float dist, out Vector3 normal)
        {
            float tmin = 0f, tmax = float.PositiveInfinity;
            normal = Vector3.zero;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            dist = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return false;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                float sign = -1f;
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; sign = 1f; }
                if (t1 > tmin)
                {
                    tmin = t1;
                    normal = new Vector3(i == 0 ? sign : 0, i == 1 ? sign : 0, i == 2 ? sign : 0);
                }
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            dist = tmin;
            return true;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders(~0).Where(c =>
            {
                c.Bounds(out Vector3 min, out Vector3 max);
                Vector3 p = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
                return (p - position).sqrMagnitude <= radius * radius;
            }).ToArray();
        }
    }

    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
        public int shortNameHash;
    }

    public class RuntimeAnimatorController : Object
    {
    }

    /// <summary>Keeps parameters; the current state's normalizedTime runs one unit a second times speed while enabled.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public AnimatorUpdateMode updateMode;
        public RuntimeAnimatorController runtimeAnimatorController;
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        string state = string.Empty;
        float normalizedTime;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        /// <summary>
        /// A trigger stays true here until ResetTrigger, whereas Unity clears it as soon as a
        /// transition uses it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters[name] = false; }

        /// <summary>
        /// The layer argument is ignored, so every layer shares one state.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            this.normalizedTime = normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // The hash comes from string.GetHashCode, so it will not match Animator.StringToHash
            // values as it would in Unity.
            return new AnimatorStateInfo { normalizedTime = normalizedTime, shortNameHash = state.GetHashCode() };
        }

        internal void Advance()
        {
            if (!isActiveAndEnabled) return;
            // AnimatePhysics advances by deltaTime just like Normal here, whereas Unity steps it
            // with the physics update.
            normalizedTime += (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime) * speed;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;

        /// <summary>A source on an inactive object or disabled plays nothing, as in the engine.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null && isActiveAndEnabled) Host.clipsPlayed.Add(clip);
        }

        /// <summary>
        /// Only records the clip, like a one-shot, whereas Unity stops the source and restarts its
        /// own clip.
        /// </summary>
        public void Play() { PlayOneShot(clip); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (clip != null) Host.clipsPlayed.Add(clip);
        }
    }

    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        [NonSerialized] Material own;
        /// <summary>
        /// The first read gives a new white material with no texture, rather than a copy of a
        /// shared material as in Unity.
        /// </summary>
        public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        Dictionary<int, float> weights = new Dictionary<int, float>();
        public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }
        public float GetBlendShapeWeight(int index) { return weights.TryGetValue(index, out float w) ? w : 0f; }
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1f;
        public void SetAlpha(float alpha) { this.alpha = alpha; }
        public float GetAlpha() { return alpha; }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        float fixedAspect;

        public float aspect
        {
            get { return fixedAspect > 0 ? fixedAspect : (float)Screen.width / Screen.height; }
            set { fixedAspect = value; }
        }

        /// <summary>The first active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            float x = (pos.x / Screen.width * 2f - 1f) * h * aspect;
            float y = (pos.y / Screen.height * 2f - 1f) * h;
            // The ray starts at the camera's position and pos.z is ignored, whereas Unity starts
            // the ray on the near clip plane.
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }
    }
}
