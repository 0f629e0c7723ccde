// Stand-in for Unity's Transform and RectTransform: positions add up along the parents, rotations
// are plain Euler angles with no quaternion maths.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            // Only parent positions add up; Unity also applies parent rotation and scale.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }
        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }
        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 world = position;
            if (_parent != null)
            {
                _parent.children.Remove(this);
            }
            _parent = p;
            if (p != null)
            {
                p.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = world;
            }
        }

        public void Rotate(Vector3 eulers) { rotation = Quaternion.Euler(rotation.eulerAngles + eulers); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        /// <summary>
        /// Matches direct children by exact name; Unity's equivalent also accepts a slash-separated
        /// path.
        /// </summary>
        public Transform FindChild(string name) { return children.Find(c => c.name == name); }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
