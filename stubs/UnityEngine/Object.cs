// Stand-in for UnityEngine.Object (Unity itself is not rebuilt): a named engine object that can be
// cloned with Instantiate and removed with Destroy.
namespace UnityEngine
{
    public class Object
    {
        private static int lastId;

        private string objectName;
        internal int id = ++lastId;

        /// <summary>
        /// A component's name is its object's, as in Unity.
        /// </summary>
        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Clones a GameObject tree (a component's whole object) or a Material, as Unity does.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Material material = original as Material;
            if (material != null)
            {
                return new Material(material) as T;
            }
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            System.Collections.Generic.Dictionary<object, object> map = GameObject.CloneTree(source);
            return (T)map[original];
        }

        /// <summary>
        /// Removes the object at once; the delay is not waited for.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.transform.parent = null;
                go.Remove();
            }
            else if (obj is Component)
            {
                ((Component)obj).gameObject.Components.Remove((Component)obj);
            }
        }
    }
}
