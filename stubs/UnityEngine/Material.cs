// Stand-in for UnityEngine's Shader and Material (plain .NET, properties kept in dictionaries, nothing drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class Shader : Object
    {
        private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        private Shader(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Any non-null name gives a shader here, created on first request and reused after, unlike
        /// Unity, which returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            Shader shader;
            if (!shaders.TryGetValue(name, out shader))
            {
                shader = new Shader(name);
                shaders[name] = shader;
            }
            return shader;
        }
    }

    public partial class Material : Object
    {
        private Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = string.Empty;
        }

        public Shader shader { get; set; }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        /// <summary>
        /// Reports _Color and _MainTex as present whatever the shader, along with any name ever
        /// set, unlike Unity, which answers from the shader's own properties.
        /// </summary>
        public bool HasProperty(string propertyName)
        {
            return propertyName == "_Color" || propertyName == "_MainTex" || properties.ContainsKey(propertyName);
        }

        public Color GetColor(string propertyName)
        {
            object value;
            return properties.TryGetValue(propertyName, out value) && value is Color ? (Color)value : Color.white;
        }

        public void SetColor(string propertyName, Color value)
        {
            properties[propertyName] = value;
        }

        public void SetFloat(string propertyName, float value)
        {
            properties[propertyName] = value;
        }

        public Texture GetTexture(string propertyName)
        {
            object value;
            return properties.TryGetValue(propertyName, out value) ? value as Texture : null;
        }

        public void SetTexture(string propertyName, Texture value)
        {
            properties[propertyName] = value;
        }

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            properties[propertyName + "_ST.offset"] = offset;
        }

        public void SetTextureScale(string propertyName, Vector2 scale)
        {
            properties[propertyName + "_ST.scale"] = scale;
        }

        internal Material Copy(string copyName)
        {
            Material copy = (Material)CloneObject();
            copy.AssignNewInstanceId();
            copy.name = copyName;
            copy.properties = new Dictionary<string, object>(properties);
            return copy;
        }
    }
}
