// Stand-in for the Unity engine (UnityEngine.dll): built-in components and assets as plain state, no rendering.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // An orthographic camera: screen pixels map onto a box of orthographicSize half-height around it.
    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; } = true;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        /// <summary>
        /// This is computed from Screen and gives 1 when the height is 0, whereas Unity's
        /// Camera.aspect is settable and follows the camera's own viewport.
        /// </summary>
        public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }

        // The first enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                return EngineLoop.Objects.Where(go => go.activeInHierarchy && go.tag == "MainCamera")
                    .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        private float UnitsPerPixel
        {
            get { return Screen.height == 0 ? 0 : orthographicSize * 2 / Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var local = new Vector3((position.x - Screen.width / 2f) * UnitsPerPixel,
                (position.y - Screen.height / 2f) * UnitsPerPixel, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            var upp = UnitsPerPixel;
            return upp == 0 ? Vector3.zero
                : new Vector3(local.x / upp + Screen.width / 2f, local.y / upp + Screen.height / 2f, local.z);
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public struct AnimatorStateInfo
    {
        internal string Name;
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
        /// <summary>
        /// These values are fixed here, whereas Unity reports the state's own playback speed and
        /// looping setting.
        /// </summary>
        public float speed { get { return 1f; } }
        public bool loop { get { return false; } }

        public bool IsName(string name)
        {
            return Name != null && (Name == name || name.EndsWith("." + Name));
        }
    }

    // Stores parameters; nothing animates. The current state is the last one Play or SetTrigger named, and it
    // has always finished (normalizedTime 1). The first state Play names stands for the controller's default
    // state, which Rebind returns to.
    public class Animator : Behaviour
    {
        [NonSerialized] private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        [NonSerialized] private readonly HashSet<string> triggers = new HashSet<string>();
        [NonSerialized] private string state;
        [NonSerialized] private string defaultState;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool isInitialized { get { return gameObject.activeInHierarchy && runtimeAnimatorController != null; } }

        // The triggers set and not yet reset, for a test to read.
        public IEnumerable<string> ActiveTriggers { get { return triggers; } }

        private T Get<T>(string name)
        {
            object v;
            return parameters.TryGetValue(name, out v) && v is T ? (T)v : default(T);
        }

        public bool GetBool(string name) { return Get<bool>(name); }
        /// <summary>
        /// Any parameter name is stored and read back here, whereas Unity warns about a name the
        /// controller does not define and sets nothing.
        /// </summary>
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public int GetInteger(string name) { return Get<int>(name); }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetFloat(string name, float value) { parameters[name] = value; }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            state = name;
        }

        public void ResetTrigger(string name)
        {
            // A trigger stays set until ResetTrigger or Rebind clears it, whereas Unity consumes
            // it when a transition uses it.
            triggers.Remove(name);
        }

        public bool IsTriggerSet(string name)
        {
            return triggers.Contains(name);
        }

        /// <summary>
        /// The layer and normalizedTime arguments are ignored here, whereas Unity starts the state
        /// on that layer at that point in its timeline.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            defaultState = defaultState ?? stateName;
            state = stateName;
        }

        public void Rebind()
        {
            parameters.Clear();
            triggers.Clear();
            state = defaultState;
        }

        /// <summary>
        /// This does nothing here, whereas Unity advances the animator by deltaTime.
        /// </summary>
        public void Update(float deltaTime)
        {
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // The length is always 0 here, whereas Unity reports the length of the state's clip.
            return new AnimatorStateInfo { Name = state, normalizedTime = 1f };
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        private Texture2D()
        {
        }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            // The depth argument is dropped here, whereas Unity keeps it as the texture's
            // depth-buffer bits.
            this.width = width;
            this.height = height;
        }

        private RenderTexture()
        {
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }

        public Bounds bounds
        {
            // The box is centred on the origin whatever the pivot, whereas Unity's sprite bounds
            // shift with the pivot.
            get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit)); }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
        }
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Material material { get; set; }

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }

        public override Bounds bounds
        {
            get
            {
                if (sprite == null)
                    return base.bounds;
                var b = sprite.bounds;
                return new Bounds(transform.position, Vector3.Scale(b.size, transform.lossyScale));
            }
        }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; }
        public Color color { get; set; } = Color.white;
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        /// <summary>
        /// This does nothing here, whereas Unity rebuilds the layout and geometry of every canvas.
        /// </summary>
        public static void ForceUpdateCanvases()
        {
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, float length)
        {
            return new AudioClip { name = name, length = length };
        }
    }

    // Plays nothing.
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }

        public void Play() { }
        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f) { }
        public void Stop() { }
        public void Pause() { }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position + (Vector3)offset, Vector3.zero); }
        }

        public bool OverlapPoint(Vector2 point)
        {
            var b = bounds;
            return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        public override Bounds bounds
        {
            // The box stays axis-aligned and ignores the transform's rotation, whereas Unity's box
            // collider turns with the object.
            get { return new Bounds(transform.position + (Vector3)offset, Vector3.Scale(size, transform.lossyScale)); }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    // Hit tests against the bounds of enabled 2D colliders on active objects; no physics runs.
    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            return OverlapPointAll(point).FirstOrDefault();
        }

        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && c.OverlapPoint(point))
                .OrderBy(c => c.transform.position.z).ToArray();
        }

        // Only the point test (direction zero, Unity's usual way to pick at a point) is modelled.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            var c = OverlapPoint(origin);
            return c == null ? new RaycastHit2D() : new RaycastHit2D { collider = c, point = origin };
        }
    }

    // Immediate-mode GUI draws nothing here: boxes are ignored and buttons are never pressed.
    public static class GUI
    {
        public static void Box(Rect position, string text) { }
        public static bool Button(Rect position, string text) { return false; }
    }

    public static class Graphics
    {
        /// <summary>
        /// This copies nothing here, whereas Unity renders the source into dest through the
        /// material.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
    }
}
