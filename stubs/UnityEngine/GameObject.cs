// Stand-in for UnityEngine.GameObject: components, a transform tree, active flags, tag and layer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        /// <summary>
        /// Every live object of the scene, children included, in creation order.
        /// </summary>
        public static List<GameObject> All = new List<GameObject>();

        public string tag = "Untagged";
        public int layer;
        internal List<Component> Components = new List<Component>();
        internal bool Removed;
        private bool active = true;

        /// <summary>
        /// Every object carries a RectTransform, so world and UI objects share one path.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            Transform t = new RectTransform();
            t.gameObject = this;
            Components.Add(t);
            All.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)Components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Sets the flag only; Unity also runs OnEnable and OnDisable on the object's scripts.
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// As in Unity, a ParticleSystem brings its ParticleSystemRenderer along.
        /// </summary>
        public Component AddComponent(Type type)
        {
            // Unlike Unity, which runs Awake inside AddComponent on an active object, no script
            // callback runs here.
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            Components.Add(c);
            if (type == typeof(ParticleSystem))
            {
                AddComponent<ParticleSystemRenderer>();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in Components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return Components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
        }

        internal void Remove()
        {
            All.Remove(this);
            Removed = true;
            foreach (Transform child in transform.Children)
            {
                child.gameObject.Remove();
            }
        }

        /// <summary>
        /// Clones the tree under source and re-points references inside it at the clone's own
        /// objects, copying the fields Unity serializes. Returns the map from originals to clones.
        /// </summary>
        internal static Dictionary<object, object> CloneTree(GameObject source)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject root = cloneObject(source, map);
            root.name = source.name + "(Clone)";
            root.transform.localPosition = source.transform.position;
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    copyFields(pair.Key, pair.Value, map);
                }
            }
            return map;
        }

        private static GameObject cloneObject(GameObject source, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            go.active = source.active;
            map[source] = go;
            RectTransform from = (RectTransform)source.transform;
            RectTransform to = (RectTransform)go.transform;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.localEulerAngles = from.localEulerAngles;
            to.anchoredPosition = from.anchoredPosition;
            to.sizeDelta = from.sizeDelta;
            map[from] = to;
            for (int i = 1; i < source.Components.Count; i++)
            {
                Component c = (Component)Activator.CreateInstance(source.Components[i].GetType(), true);
                c.gameObject = go;
                go.Components.Add(c);
                map[source.Components[i]] = c;
            }
            foreach (Transform child in source.transform.Children)
            {
                GameObject copy = cloneObject(child.gameObject, map);
                copy.transform.SetParentLocal(to);
            }
            return go;
        }

        private static void copyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized)
                    {
                        f.SetValue(to, copyValue(f.GetValue(from), map));
                    }
                }
            }
        }

        private static object copyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (value is Object)
            {
                object mapped;
                return map.TryGetValue(value, out mapped) ? mapped : value;
            }
            IList list = value as IList;
            if (list == null)
            {
                // Unity copies fields of [Serializable] classes by value; here those and any other
                // non-list objects become null.
                return null;
            }
            IList copy = value is Array
                ? Array.CreateInstance(value.GetType().GetElementType(), list.Count)
                : (IList)Activator.CreateInstance(value.GetType());
            for (int i = 0; i < list.Count; i++)
            {
                if (copy is Array) { copy[i] = copyValue(list[i], map); }
                else { copy.Add(copyValue(list[i], map)); }
            }
            return copy;
        }
    }
}
