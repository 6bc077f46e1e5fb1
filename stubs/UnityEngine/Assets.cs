// Stand-in for Unity's assets, physics/camera components, attributes and WWW (UnityEngine): plain data holders; WWW reads file:// and 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        internal byte[] data;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>Reads the size from a PNG header (other data leaves the size as it is).</summary>
        public bool LoadImage(byte[] bytes)
        {
            data = bytes;
            // JPG data, which Unity's LoadImage decodes, gives false here and leaves the size
            // unchanged, though data is still replaced by the given bytes.
            if (bytes == null || bytes.Length < 24 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G') return false;
            width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
            height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
            return true;
        }
        /// <summary>
        /// Unity encodes the pixels as PNG; this returns the bytes last given to LoadImage as they
        /// are, whatever their format, or null if LoadImage was never called.
        /// </summary>
        public byte[] EncodeToPNG() { return data; }
        public void Apply() { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Material() { }
        public Material(Material source) { m_Name = source.m_Name; textures = new Dictionary<string, Texture>(source.textures); color = source.color; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public Texture GetTexture(string name) { Texture t; return textures.TryGetValue(name, out t) ? t : null; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get { return texture == null ? new Rect() : new Rect(0, 0, texture.width, texture.height); } }
        /// <summary>
        /// rect and pivot are ignored, so rect always answers the whole texture, unlike Unity,
        /// where a sprite keeps the rectangle it was created with.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, m_Name = texture?.name ?? "" }; }
    }

    public sealed class AudioClip : Object
    {
        /// <summary>
        /// Always 0 in this stub, unlike Unity, which gives the clip's length in seconds.
        /// </summary>
        public float length { get { return 0; } }
    }

    public class TextAsset : Object
    {
        internal byte[] data = new byte[0];
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public byte[] bytes { get { return data; } }
        public override string ToString() { return text; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
    }

    public class Collision
    {
        public GameObject gameObject { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return gameObject != null ? gameObject.transform : null; } }
    }

    public sealed class Camera : Behaviour
    {
        public Color backgroundColor { get; set; }
        public float orthographicSize { get; set; } = 1;
        public bool orthographic { get; set; } = true;
        public int cullingMask { get; set; } = -1;
        public float depth { get; set; }

        /// <summary>The first enabled camera of the scene tagged MainCamera.</summary>
        public static Camera main { get { return Find(true); } }
        /// <summary>Unity answers the camera rendering now; here: the first enabled camera of the scene.</summary>
        public static Camera current { get { return Find(false); } }
        static Camera Find(bool mainOnly)
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                Camera c = go.GetComponent<Camera>();
                if (c != null && c.enabled && go.activeInHierarchy && (!mainOnly || go.CompareTag("MainCamera"))) return c;
            }
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
    }

    public sealed class SerializeField : Attribute { }

    public sealed class HideInInspector : Attribute { }

    public sealed class ExecuteInEditMode : Attribute { }

    public sealed class DisallowMultipleComponent : Attribute { }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
        public AddComponentMenu(string menuName, int order) { }
    }

        public sealed class ContextMenu : Attribute
    {
        public readonly string menuItem;
        public ContextMenu(string itemName) { menuItem = itemName; }
    }

    public sealed class TooltipAttribute : Attribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
    }

    public sealed class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    /// <summary>Downloads a URL in the background: file:// paths and http(s) on this machine. Only this machine is reachable
    /// here, so a request to any other host goes to Engine.WebHost (like a hosts-file entry).</summary>
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        volatile bool doneField;
        byte[] data = new byte[0];
        Texture2D textureField;

        public string url { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return doneField; } }
        /// <summary>
        /// Jumps from 0 straight to 1 when the download ends, while Unity's progress passes through
        /// the values in between.
        /// </summary>
        public float progress { get { return doneField ? 1 : 0; } }
        public byte[] bytes { get { return data; } }
        public int size { get { return data.Length; } }
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();

        public Texture2D texture
        {
            get
            {
                if (textureField == null)
                {
                    textureField = new Texture2D(8, 8) { m_Name = url };
                    textureField.LoadImage(data);
                }
                return textureField;
            }
        }

        public WWW(string url)
        {
            this.url = url;
            Task.Run(() => Fetch(url));
        }

        async Task Fetch(string address)
        {
            try
            {
                Uri uri = new Uri(address);
                if (uri.IsFile)
                {
                    data = File.ReadAllBytes(uri.LocalPath);
                }
                else
                {
                    if (uri.Host != "127.0.0.1" && uri.Host != "localhost") uri = new Uri("http://" + Engine.WebHost + uri.PathAndQuery);
                    using (HttpResponseMessage r = await http.GetAsync(uri))
                    {
                        data = await r.Content.ReadAsByteArrayAsync();
                        // Only r.Headers is copied, so content headers such as Content-Type and
                        // Content-Length, which HttpClient keeps on r.Content.Headers, are missing
                        // here, though Unity's responseHeaders lists them.
                        foreach (KeyValuePair<string, IEnumerable<string>> h in r.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                        if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            doneField = true;
        }

        public static string EscapeURL(string s) { return s == null ? null : Uri.EscapeDataString(s).Replace("%20", "+"); }
        public static string UnEscapeURL(string s) { return s == null ? null : Uri.UnescapeDataString(s.Replace("+", " ")); }
        public void Dispose() { }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public enum UserState { Online, OnlineAndAway, OnlineAndBusy, Offline, Playing }

    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
        bool isFriend { get; }
        UserState state { get; }
        Texture2D image { get; }
    }
}
