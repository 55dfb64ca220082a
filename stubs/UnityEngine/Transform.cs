// Stand-in for UnityEngine.Transform: position in a parent tree (rotation and scale are kept but
// do not move children).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;
        internal List<Transform> Children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Setting the parent keeps the world position, as Unity does.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                SetParentLocal(value);
                position = world;
            }
        }

        internal void SetParentLocal(Transform value)
        {
            if (parentTransform != null)
            {
                parentTransform.Children.Remove(this);
            }
            parentTransform = value;
            if (value != null)
            {
                value.Children.Add(this);
            }
        }
    }
}
