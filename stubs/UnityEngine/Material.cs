// Stand-in for UnityEngine.Material: keeps its texture and named shader values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        /// <summary>
        /// Kept apart from SetTexture("_MainTex"), unlike Unity, where mainTexture is that property
        /// by default.
        /// </summary>
        public Texture mainTexture;
        private Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// Unity has no parameterless constructor; a material there needs a shader or source
        /// material.
        /// </summary>
        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            values = new Dictionary<string, object>(source.values);
        }

        public Color GetColor(string propertyName)
        {
            object value;
            return values.TryGetValue(propertyName, out value) ? (Color)value : new Color();
        }

        public void SetColor(string propertyName, Color value) { values[propertyName] = value; }
        public void SetTexture(string propertyName, Texture value) { values[propertyName] = value; }
        public void SetFloat(string propertyName, float value) { values[propertyName] = value; }
    }
}
