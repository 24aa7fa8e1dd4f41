// Stand-in for UnityEngine.Object (Unity 4 API): name, identity, "destroyed equals null", Destroy/Instantiate/Find statics.
using System;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return objectName;
        }

        internal virtual void SetName(string value)
        {
            objectName = value;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        // A copy of a plain asset (material, clip...) for Instantiate; scene objects are copied by the Engine.
        internal virtual Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.destroyed = false;
            return copy;
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        /// <summary>
        /// Only these operators and the bool conversion treat a destroyed object as null here.
        /// Equals is not overridden, so it stays plain reference equality, unlike Unity, whose
        /// Equals also counts a destroyed object as equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
            {
                Engine.ScheduleDestroy(obj, t);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go != null)
            {
                go.dontDestroyOnLoad = true;
            }
        }

        public static Object Instantiate(Object original)
        {
            return Engine.Instantiate(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Instantiate(original, position, rotation);
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.FindObject(type);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }
    }
}
