// Stand-in for Unity's rendering types (Renderer, Material, Shader, Sprite, RenderSettings, Light ...): keep values, draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public class Texture : Object
    {
        public Texture() { }
    }

    public class Sprite : Object
    {
        public Sprite() { }
    }

    public class Font : Object
    {
        public Font() { }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();

        Shader() { }

        /// <summary>Every name is found: the same Shader for the same name.</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            // Unity's Shader.Find returns null for a shader it cannot find, so code that checks
            // for null never sees that case here.
            if (!s_Shaders.TryGetValue(name, out Shader shader) || shader == null)
                s_Shaders[name] = shader = new Shader { name = name };
            return shader;
        }

        /// <summary>A stable id per property name.</summary>
        public static int PropertyToID(string name)
        {
            if (!s_Ids.TryGetValue(name ?? "", out int id)) s_Ids[name ?? ""] = id = s_Ids.Count + 1;
            return id;
        }
    }

    public class Material : Object
    {
        static readonly int s_Color = Shader.PropertyToID("_Color");
        Dictionary<int, float> m_Floats = new Dictionary<int, float>();
        Dictionary<int, Color> m_Colors = new Dictionary<int, Color>();

        Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            mainTexture = source.mainTexture;
            m_Floats = new Dictionary<int, float>(source.m_Floats);
            m_Colors = new Dictionary<int, Color>(source.m_Colors);
            name = source.name;
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get { return m_Colors.TryGetValue(s_Color, out Color c) ? c : Color.white; } set { m_Colors[s_Color] = value; } }

        public void SetFloat(string name, float value) { SetFloat(Shader.PropertyToID(name), value); }
        public void SetFloat(int nameID, float value) { m_Floats[nameID] = value; }
        public float GetFloat(string name) { return GetFloat(Shader.PropertyToID(name)); }
        public float GetFloat(int nameID) { return m_Floats.TryGetValue(nameID, out float f) ? f : 0f; }
    }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        Material[] m_Instances = new Material[0];

        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }
        /// <summary>Reading gives this renderer its own copy of the material (made once), as in Unity.</summary>
        public Material material
        {
            get { return m_Materials.Length > 0 ? Instance(0) : null; }
            set { sharedMaterial = value; }
        }
        public Material[] materials
        {
            get { for (int i = 0; i < m_Materials.Length; i++) Instance(i); return (Material[])m_Materials.Clone(); }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

        Material Instance(int i)
        {
            Material m = m_Materials[i];
            if (m == null || Array.IndexOf(m_Instances, m) >= 0) return m;
            var copy = new Material(m) { name = m.name + " (Instance)" };
            m_Materials[i] = copy;
            Array.Resize(ref m_Instances, m_Instances.Length + 1);
            m_Instances[m_Instances.Length - 1] = copy;
            return copy;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
    }

    public sealed class RenderSettings : Object
    {
        RenderSettings() { }

        public static float fogDensity { get; set; } = 0.01f;
    }

    public class Terrain : Behaviour
    {
        public float heightmapPixelError { get; set; } = 5f;
    }

    public class TextMesh : Component
    {
        string m_Text = "";

        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
    }
}
