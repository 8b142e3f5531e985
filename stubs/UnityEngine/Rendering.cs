// Stand-in for the Unity engine (UnityEngine textures, materials, shaders, renderers, sprites, Graphics, SystemInfo).
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    // Pixels are kept as RGBA bytes, rows from the bottom up as in Unity.
    public class Texture : Object
    {
        internal byte[] data = new byte[0];
        int w, h;

        public int width { get { return w; } }
        public int height { get { return h; } }

        internal void Resize(int width, int height) { w = width; h = height; data = new byte[width * height * 4]; }

        internal void Fill(Color c)
        {
            byte[] p = { B(c.r), B(c.g), B(c.b), B(c.a) };
            for (int i = 0; i < data.Length; i += 4) Buffer.BlockCopy(p, 0, data, i, 4);
        }
        static byte B(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255f); }

        // Copies a w x h block from (sx, sy) in src to (dx, dy) here, clipped to both.
        internal void CopyFrom(Texture src, int sx, int sy, int cw, int ch, int dx, int dy)
        {
            for (int y = 0; y < ch; y++)
                for (int x = 0; x < cw; x++)
                {
                    int ax = sx + x, ay = sy + y, bx = dx + x, by = dy + y;
                    if (ax < 0 || ay < 0 || ax >= src.w || ay >= src.h || bx < 0 || by < 0 || bx >= w || by >= h) continue;
                    Buffer.BlockCopy(src.data, (ay * src.w + ax) * 4, data, (by * w + bx) * 4, 4);
                }
        }
    }

    public class Texture2D : Texture
    {
        // An RGB24 texture has no alpha: its pixels read as opaque.
        readonly bool opaque;

        public Texture2D(int width, int height) { Resize(width, height); }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { Resize(width, height); opaque = format == TextureFormat.RGB24; }

        // Reads a block of RenderTexture.active into this texture at (destX, destY).
        public void ReadPixels(Rect source, int destX, int destY)
        {
            if (RenderTexture.active != null)
                CopyFrom(RenderTexture.active, (int)source.x, (int)source.y, (int)source.width, (int)source.height, destX, destY);
            if (opaque)
                for (int i = 3; i < data.Length; i += 4) data[i] = 255;
        }

        public byte[] EncodeToPNG()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new ImageWriter().WritePng(Flip(data, width, height), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
                return ms.ToArray();
            }
        }

        // Decodes PNG/JPG bytes; the texture takes the image's size.
        public bool LoadImage(byte[] data)
        {
            ImageResult img;
            try { img = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            Resize(img.Width, img.Height);
            this.data = Flip(img.Data, img.Width, img.Height);
            return true;
        }

        static byte[] Flip(byte[] src, int w, int h)
        {
            byte[] dst = new byte[src.Length];
            for (int y = 0; y < h; y++) Buffer.BlockCopy(src, y * w * 4, dst, (h - 1 - y) * w * 4, w * 4);
            return dst;
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth) { Resize(width, height); }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always true here; Unity reports whether the shader can run on the current hardware.
        /// </summary>
        public bool isSupported { get { return true; } }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Color color = Color.white;

        /// <summary>
        /// The shader argument is ignored here; Unity builds the material from it.
        /// </summary>
        public Material(Shader shader) { }
        public void SetTexture(string name, Texture value) { props[name] = value; }
        public void SetFloat(string name, float value) { props[name] = value; }
    }

    public static class Graphics
    {
        // Copies the source pixels into dest (nearest pixel when sizes differ); no dest means the screen.
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            if (source == null || dest == null || source.width == 0 || source.height == 0) return;
            // mat is ignored here; Unity draws the source through the material's shader.
            for (int y = 0; y < dest.height; y++)
                for (int x = 0; x < dest.width; x++)
                    dest.CopyFrom(source, x * source.width / dest.width, y * source.height / dest.height, 1, 1, x, y);
        }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects { get { return true; } }
    }

    public class Renderer : Component
    {
        Material mat;
        public Material material { get { if (mat == null) mat = new Material(null); return mat; } set { mat = value; } }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();
        public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }
    }

    public class SpriteRenderer : Renderer { }

    public class Sprite : Object { }
}
