// Stand-in for Unity's asset types (Texture, Texture2D, RenderTexture, Sprite, Material, Shader, Font, AudioClip)
// and Graphics: plain data, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
    }

    public sealed class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D() : this(2, 2) { }

        public Texture2D(int width, int height) { Resize(width, height); }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        void Resize(int w, int h)
        {
            base.width = w;
            base.height = h;
            pixels = new Color[w * h];
        }

        public Color GetPixel(int x, int y)
        {
            if (width == 0 || height == 0) return default(Color);
            // Out-of-range coordinates are always clamped here; Unity clamps or repeats them
            // according to the texture's wrapMode.
            x = System.Math.Clamp(x, 0, width - 1);
            y = System.Math.Clamp(y, 0, height - 1);
            return pixels[y * width + x];
        }

        /// <summary>
        /// No filtering: this gives the nearest pixel, where Unity blends the four surrounding
        /// pixels.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * width), (int)(v * height)); }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
        }

        public Color32[] GetPixels32() { return GetPixels32(0); }

        public Color32[] GetPixels32(int miplevel)
        {
            var r = new Color32[pixels.Length];
            for (int i = 0; i < r.Length; i++) r[i] = pixels[i];
            return r;
        }

        public void SetPixels32(Color32[] colors) { SetPixels32(0, 0, width, height, colors); }

        public void SetPixels32(int x, int y, int blockWidth, int blockHeight, Color32[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                {
                    int k = j * blockWidth + i;
                    if (k >= colors.Length) return;
                    var c = colors[k];
                    SetPixel(x + i, y + j, new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f));
                }
        }

        public void Apply() { }

        /// <summary>
        /// Empty: no screen pixels are copied, so the texture keeps its old contents, unlike Unity.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        // Nothing is rendered, so the encoded image is the raw RGBA bytes.
        public byte[] EncodeToJPG()
        {
            var px = GetPixels32();
            var bytes = new byte[px.Length * 4];
            for (int i = 0; i < px.Length; i++) { bytes[i * 4] = px[i].r; bytes[i * 4 + 1] = px[i].g; bytes[i * 4 + 2] = px[i].b; bytes[i * 4 + 3] = px[i].a; }
            return bytes;
        }

        public byte[] EncodeToPNG() { return EncodeToJPG(); }

        // Takes the size from a PNG header; the pixels stay blank.
        public bool LoadImage(byte[] data)
        {
            if (data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
                Resize((data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19], (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]);
            // True is returned even for data that is not a PNG, and the size then stays as it was;
            // Unity returns false for data it cannot decode.
            return true;
        }
    }

    public sealed class RenderTexture : Texture
    {
        internal RenderTexture() { }

        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }

        public int depth { get; set; }

        public static RenderTexture active { get; set; }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }

        public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }

        public static void ReleaseTemporary(RenderTexture temp) { }

        public bool Create() { return true; }

        public void Release() { }
    }

    public static class Graphics
    {
        /// <summary>
        /// Nothing is copied: the destination keeps its contents, where Unity draws the source into
        /// it.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }

        public static void Blit(Texture source, RenderTexture dest, Material mat) { }

        public static void ExecuteCommandBuffer(Rendering.CommandBuffer buffer) { }
    }

    public sealed class Sprite : Object
    {
        Texture2D tex;
        Rect? rectValue;

        public Texture2D texture { get { return tex ?? (tex = new Texture2D(2, 2) { name = name }); } }

        public Rect rect { get { return rectValue ?? new Rect(0f, 0f, texture.width, texture.height); } }

        public Vector2 pivot { get; private set; }

        public float pixelsPerUnit { get; private set; } = 100f;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }

        // pivot is given relative to the rect (0..1), kept in pixels as Unity reports it.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { tex = texture, rectValue = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : string.Empty };
        }

        public Bounds bounds
        {
            get
            {
                var r = rect;
                return new Bounds(new Vector3((r.width * 0.5f - pivot.x) / pixelsPerUnit, (r.height * 0.5f - pivot.y) / pixelsPerUnit, 0f), new Vector3(r.width / pixelsPerUnit, r.height / pixelsPerUnit, 0f));
            }
        }

        public Vector2[] vertices
        {
            get
            {
                var r = rect;
                float x0 = -pivot.x / pixelsPerUnit, y0 = -pivot.y / pixelsPerUnit, x1 = (r.width - pivot.x) / pixelsPerUnit, y1 = (r.height - pivot.y) / pixelsPerUnit;
                return new[] { new Vector2(x0, y1), new Vector2(x1, y1), new Vector2(x0, y0), new Vector2(x1, y0) };
            }
        }

        public Vector2[] uv
        {
            get
            {
                var r = rect;
                float tw = texture.width == 0 ? 1f : texture.width, th = texture.height == 0 ? 1f : texture.height;
                float u0 = r.x / tw, v0 = r.y / th, u1 = (r.x + r.width) / tw, v1 = (r.y + r.height) / th;
                return new[] { new Vector2(u0, v1), new Vector2(u1, v1), new Vector2(u0, v0), new Vector2(u1, v0) };
            }
        }

        public ushort[] triangles { get { return new ushort[] { 0, 1, 3, 3, 2, 0 }; } }
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Unity returns null for a shader name it does not know; this stub always returns a new
        /// Shader with that name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }

        public bool isSupported { get { return true; } }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal Material() { }

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : string.Empty; }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (var kv in source.values) values[kv.Key] = kv.Value;
        }

        public Shader shader { get; set; }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public void SetFloat(string name, float value) { values[name] = value; }

        public float GetFloat(string name) { object v; return values.TryGetValue(name, out v) && v is float f ? f : 0f; }

        public void SetInt(string name, int value) { values[name] = (float)value; }

        public int GetInt(string name) { return (int)GetFloat(name); }

        public void SetVector(string name, Vector4 value) { values[name] = value; }

        public Vector4 GetVector(string name) { object v; return values.TryGetValue(name, out v) && v is Vector4 f ? f : default(Vector4); }

        public void SetColor(string name, Color value) { values[name] = value; }

        public Color GetColor(string name) { object v; return values.TryGetValue(name, out v) && v is Color c ? c : new Color(1f, 1f, 1f, 1f); }

        public void SetTexture(string name, Texture value) { values[name] = value; }

        public Texture GetTexture(string name) { object v; return values.TryGetValue(name, out v) ? v as Texture : null; }

        /// <summary>
        /// True only for names set on this material, whereas Unity asks the shader, so a property
        /// the shader declares but nobody has set gives false here.
        /// </summary>
        public bool HasProperty(string name) { return values.ContainsKey(name); }
    }

    public sealed class Font : Object { }

    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }
}
