// Stand-in for Unity's built-in components (Camera, Canvas, CanvasGroup, renderers, Animator, AudioSource,
// ParticleSystem, 2D colliders and Physics2D): state kept as plain values, nothing drawn or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        static readonly List<Camera> all = new List<Camera>();

        public Camera() { all.Add(this); }

        // The enabled camera of a live object tagged "MainCamera" or named "Main Camera".
        public static Camera main
        {
            // Unity's Camera.main matches only the MainCamera tag; the name check exists only in
            // this stub.
            get
            {
                all.RemoveAll(c => c.destroyed);
                foreach (var c in all)
                    if (c.enabledValue && c.gameObject.IsLive && (c.gameObject.tag == "MainCamera" || c.gameObject.name == "Main Camera")) return c;
                return null;
            }
        }

        /// <summary>
        /// A Camera starts orthographic here; a Camera added in Unity starts in perspective.
        /// </summary>
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }

        /// <summary>
        /// Draws nothing; Unity's Render renders the camera's view.
        /// </summary>
        public void Render() { }

        // Orthographic mapping: the screen's height spans 2 * orthographicSize world units around the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // This always maps orthographically and ignores the camera's rotation, even when
            // orthographic is false; Unity projects through the camera's full transform and
            // projection.
            var p = transform.position;
            float h = orthographicSize, w = orthographicSize * aspect;
            return new Vector3(p.x + (position.x / pixelWidth * 2f - 1f) * w, p.y + (position.y / pixelHeight * 2f - 1f) * h, p.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = transform.position;
            float h = orthographicSize, w = orthographicSize * aspect;
            return new Vector3(((position.x - p.x) / w + 1f) * 0.5f * pixelWidth, ((position.y - p.y) / h + 1f) * 0.5f * pixelHeight, position.z - p.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z); }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var s = WorldToScreenPoint(position);
            return new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position) { return ScreenToWorldPoint(new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z)); }
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool overrideSorting { get; set; }
        public float planeDistance { get; set; } = 100f;
        public float scaleFactor { get; set; } = 1f;
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public class Renderer : Component
    {
        Material shared;
        bool instanced;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        /// <summary>
        /// Unity's isVisible is true only while some camera sees the renderer; here it checks only
        /// enabled and active.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }

        public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }

        // As in Unity, reading material gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (!instanced) { shared = shared != null ? new Material(shared) : new Material((Shader)null); instanced = true; }
                return shared;
            }
            set { shared = value; instanced = true; }
        }

        /// <summary>
        /// Gives a zero-size box at the position; Unity gives the mesh's world bounds.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public sealed class MeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        // As in Unity, a sprite renderer starts with the default sprite material.
        public SpriteRenderer() { sharedMaterial = new Material { name = "Sprites-Default" }; }

        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public bool flipX { get; set; }
        public bool flipY { get; set; }

        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return new Bounds(transform.position, Vector3.zero);
                // Ignores the object's rotation; Unity's bounds enclose the rotated sprite.
                var s = transform.lossyScale;
                var r = sprite.rect;
                float ppu = sprite.pixelsPerUnit;
                var size = new Vector3(r.width / ppu * s.x, r.height / ppu * s.y, 0f);
                var pv = sprite.pivot;
                var center = transform.position + new Vector3((r.width * 0.5f - pv.x) / ppu * s.x, (r.height * 0.5f - pv.y) / ppu * s.y, 0f);
                return new Bounds(center, new Vector3(System.Math.Abs(size.x), System.Math.Abs(size.y), 0f));
            }
        }
    }

    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        internal float time;

        public bool IsName(string name) { return stateName == name; }
        public float normalizedTime { get { return time; } }
        /// <summary>
        /// Always one second; Unity gives the current clip's length.
        /// </summary>
        public float length { get { return 1f; } }
    }

    // Keeps the parameters and the current state; states last one second of animator time.
    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        readonly HashSet<string> triggers = new HashSet<string>();
        string state = string.Empty;
        float playedAt;

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void Play(string stateName) { Play(stateName, -1, 0f); }

        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }

        /// <summary>
        /// The layer argument is ignored.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; playedAt = Time.time - normalizedTime; }

        // A clip's end events as a prefab description gives them ("values": {"events": ["Trigger:method"]}, "Entry"
        // for the state the object starts in when it becomes active): the state calls the method on the object's
        // scripts when its second of animator time is over.
        [SerializeField] string[] events;

        public void SetTrigger(string name) { triggers.Add(name); Fire(name); }

        internal void Fire(string state)
        {
            foreach (var e in events ?? new string[0])
                if (e.StartsWith(state + ":"))
                    foreach (var owner in GetComponents<MonoBehaviour>())
                        if (Messages.FindByName(owner.GetType(), e.Substring(state.Length + 1)) != null) owner.Invoke(e.Substring(state.Length + 1), 1f / speed);
        }

        public void ResetTrigger(string name) { triggers.Remove(name); }

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }

        public void SetFloat(string name, float value) { floats[name] = value; }

        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }

        public void SetInteger(string name, int value) { ints[name] = value; }

        public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { stateName = state, time = (Time.time - playedAt) * speed };
        }
    }

    public sealed class AudioSource : Behaviour
    {
        float startedAt = float.NegativeInfinity;
        bool playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;

        // Playing lasts the clip's length (or forever when looping).
        public bool isPlaying { get { return playing && clip != null && (loop || Time.time < startedAt + clip.length); } }

        /// <summary>
        /// The play time ignores pitch; in Unity a higher pitch ends the clip sooner.
        /// </summary>
        public void Play() { playing = true; startedAt = Time.time; }

        public void PlayDelayed(float delay) { playing = true; startedAt = Time.time + delay; }

        public void Stop() { playing = false; }

        public void Pause() { playing = false; }

        /// <summary>
        /// Plays nothing; Unity plays the clip over the source without changing clip or isPlaying.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }

        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }

    public sealed class ParticleSystem : Component
    {
        bool playing;

        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }

        public void Play() { playing = true; }

        public void Play(bool withChildren) { playing = true; }

        public void Stop() { playing = false; }

        public void Stop(bool withChildren) { playing = false; }

        /// <summary>
        /// Pause makes isStopped true here; a paused Unity system reports isStopped false.
        /// </summary>
        public void Pause() { playing = false; }

        public void Clear() { }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        public bool isTrigger { get; set; }

        internal virtual bool OverlapPoint(Vector2 p) { return false; }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal override bool OverlapPoint(Vector2 p)
        {
            var s = transform.lossyScale;
            var c = transform.TransformPoint(new Vector3(offset.x, offset.y, 0f));
            float hw = System.Math.Abs(size.x * s.x) * 0.5f, hh = System.Math.Abs(size.y * s.y) * 0.5f;
            return p.x >= c.x - hw && p.x <= c.x + hw && p.y >= c.y - hh && p.y <= c.y + hh;
        }
    }

    public sealed class PolygonCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = new Vector2[0];

        // Without points (the unwritten prefab's outline of its sprite), a 2-unit square on the object, so a tap on it hits.
        static readonly Vector2[] blankShape = { new Vector2(-1f, -1f), new Vector2(1f, -1f), new Vector2(1f, 1f), new Vector2(-1f, 1f) };

        internal override bool OverlapPoint(Vector2 p)
        {
            bool inside = false;
            var pts = points.Length > 0 ? points : blankShape;
            for (int i = 0, j = pts.Length - 1; i < pts.Length; j = i++)
            {
                var a = transform.TransformPoint(new Vector3(pts[i].x + offset.x, pts[i].y + offset.y, 0f));
                var b = transform.TransformPoint(new Vector3(pts[j].x + offset.x, pts[j].y + offset.y, 0f));
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x) inside = !inside;
            }
            return inside;
        }
    }

    public struct RaycastHit2D
    {
        internal Collider2D hitCollider;
        internal Vector2 hitPoint;

        public Collider2D collider { get { return hitCollider; } }
        public Transform transform { get { return hitCollider != null ? hitCollider.transform : null; } }
        public Vector2 point { get { return hitPoint; } }
        /// <summary>
        /// Always 0; Unity gives the distance from the origin to the hit.
        /// </summary>
        public float distance { get { return 0f; } }

        public static implicit operator bool(RaycastHit2D hit) { return hit.hitCollider != null; }
    }

    // Rays cast along the view axis (the only kind the game casts) hit the enabled colliders, on live objects
    // in the mask's layers, that contain the origin point; the topmost (last in the scene) first.
    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var all = RaycastAll(origin, direction, distance, layerMask);
            return all.Length > 0 ? all[0] : default(RaycastHit2D);
        }

        /// <summary>
        /// Uses every layer; Unity's default mask, Physics2D.DefaultRaycastLayers, leaves out the
        /// Ignore Raycast layer.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, float.PositiveInfinity, -1); }

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hits = new List<RaycastHit2D>();
            foreach (var c in Host.LiveComponents())
                if (c is Collider2D col && col.enabledValue && (layerMask & (1 << col.gameObject.layer)) != 0 && col.OverlapPoint(origin))
                    hits.Add(new RaycastHit2D { hitCollider = col, hitPoint = origin });
            hits.Reverse();
            return hits.ToArray();
        }
    }
}
