// Stand-in for the Unity engine (UnityEngine): the built-in components and assets the scripts use.
// Nothing is drawn or played: they keep the values the scripts set and read. The camera projects
// for real, and Physics casts rays against sphere and box colliders.
using System;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width = 64, height = 64;
    }

    public class RenderTexture : Texture
    {
        public bool isPowerOfTwo, isCubemap;
        /// <summary>
        /// The width, height and depth arguments are ignored here, unlike Unity, where they set the
        /// texture's size and depth buffer.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { }
    }

    public class Cubemap : Texture { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        /// <summary>
        /// Only "_Color" has an effect here; Unity's SetColor sets whichever named colour property
        /// the shader has.
        /// </summary>
        public void SetColor(string propertyName, Color value) { if (propertyName == "_Color") color = value; }
    }

    public class Mesh : Object
    {
        Vector3[] points = new Vector3[0];
        public Vector3[] vertices
        {
            get { return (Vector3[])points.Clone(); }
            set { points = (Vector3[])value.Clone(); }
        }
    }

    public class MeshFilter : Component
    {
        internal Mesh sharedMesh;
        [NonSerialized] bool own;
        // As in Unity, reading mesh gives this object its own copy of the shared mesh.
        public Mesh mesh
        {
            get
            {
                if (!own && sharedMesh != null) sharedMesh = new Mesh { name = sharedMesh.name + " Instance", vertices = sharedMesh.vertices };
                own = true;
                return sharedMesh;
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        internal Material sharedMaterial;
        [NonSerialized] bool own;
        // As in Unity, reading material gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (!own && sharedMaterial != null) sharedMaterial = new Material { name = sharedMaterial.name + " (Instance)", color = sharedMaterial.color };
                own = true;
                return sharedMaterial;
            }
            set { sharedMaterial = value; own = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class ParticleRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public float time = 5;
    }

    public class LineRenderer : Renderer
    {
        internal Vector3[] positions = new Vector3[2];
        internal float startWidth = 1, endWidth = 1;
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class ParticleEmitter : Component
    {
        public bool enabled = true, emit = true;
        public float minSize, maxSize, maxEmission, maxEnergy;
    }

    public class EllipsoidParticleEmitter : ParticleEmitter { }

    public class ParticleAnimator : Component
    {
        Color[] colors = new Color[5];
        public Color[] colorAnimation
        {
            get { return (Color[])colors.Clone(); }
            set { colors = (Color[])value.Clone(); }
        }
    }

    public class Light : Behaviour
    {
        public float range = 10, intensity = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        internal int plays;
        /// <summary>
        /// Play only counts the call in this stub; no clip is played, as it would be in Unity.
        /// </summary>
        public void Play() { plays++; }
    }

    public class GUIText : Behaviour { }

    public class Camera : Behaviour
    {
        public float fov = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
        internal int cubemapRenders;

        /// <summary>
        /// Found here by the object name "Main Camera"; Unity returns the first enabled camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                GameObject g = GameObject.Find("Main Camera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }
        public static Camera mainCamera { get { return main; } }

        float HalfHeight { get { return (float)Math.Tan(fov * Mathf.Deg2Rad / 2); } }
        float Aspect { get { return (float)Screen.width / Screen.height; } }

        // Screen pixels from the bottom left; z is the depth along the camera's forward axis.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float sx = v.x / (v.z * HalfHeight * Aspect), sy = v.y / (v.z * HalfHeight);
            return new Vector3((sx + 1) / 2 * Screen.width, (sy + 1) / 2 * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float sx = position.x / Screen.width * 2 - 1, sy = position.y / Screen.height * 2 - 1;
            Vector3 v = new Vector3(sx * HalfHeight * Aspect * position.z, sy * HalfHeight * position.z, position.z);
            return transform.position + transform.rotation * v;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 start = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(start, start - transform.position);
        }

        /// <summary>
        /// Renders nothing and leaves the cubemap unchanged, always reporting success; in Unity
        /// this renders the scene into the cubemap's six faces.
        /// </summary>
        public bool RenderToCubemap(Cubemap cubemap)
        {
            cubemapRenders++;
            return true;
        }
    }

    public struct Ray
    {
        internal Vector3 origin, direction;
        internal Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        internal Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        internal Vector3 center;
        internal virtual float Hit(Ray ray) { return -1; }
    }

    public class SphereCollider : Collider
    {
        internal float radius = 0.5f;
        internal override float Hit(Ray ray)
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            Vector3 m = ray.origin - transform.TransformPoint(center);
            float b = Vector3.Dot(m, ray.direction), c = Vector3.Dot(m, m) - r * r;
            if (c > 0 && b > 0) return -1;
            float disc = b * b - c;
            if (disc < 0) return -1;
            // A ray that starts inside the sphere hits it at distance 0 here, while Unity's
            // raycasts skip a collider that contains the ray's origin.
            return Math.Max(0, -b - (float)Math.Sqrt(disc));
        }
    }

    public class BoxCollider : Collider
    {
        internal Vector3 size = Vector3.one;
        internal override float Hit(Ray ray)
        {
            // Slab test in world axes: the box follows position and scale (the game's boxes are unrotated).
            Vector3 c = transform.TransformPoint(center), half = Vector3.Scale(size, transform.lossyScale) / 2;
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (Math.Abs(o[i]) > h[i]) return -1;
                    continue;
                }
                float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return -1;
            }
            // An origin inside the box leaves near at 0, so it counts as a hit at distance 0,
            // which Unity would not report.
            return near;
        }
    }

    public static class Physics
    {
        // Without a mask every layer but 2 (Ignore Raycast) is hit, as Unity's default.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            return Raycast(ray, out hitInfo, distance, ~(1 << 2));
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = distance;
            foreach (GameObject g in Host.objects)
            {
                if (g.IsGone || g.template || !g.active || (layerMask & (1 << g.layer)) == 0) continue;
                foreach (Component c in g.components)
                {
                    Collider col = c as Collider;
                    if (col == null || !col.enabled) continue;
                    float t = col.Hit(ray);
                    if (t >= 0 && t <= best)
                    {
                        best = t;
                        hitInfo = new RaycastHit { point = ray.GetPoint(t), distance = t, collider = col };
                    }
                }
            }
            return hitInfo.collider != null;
        }
    }
}
