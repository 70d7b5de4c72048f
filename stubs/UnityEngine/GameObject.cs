// Stand-in for UnityEngine's GameObject and PrimitiveType (plain .NET, no engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum PrimitiveType
    {
        Sphere = 0,
        Capsule = 1,
        Cylinder = 2,
        Cube = 3,
        Plane = 4,
        Quad = 5
    }

    public sealed partial class GameObject : Object
    {
        internal static readonly List<GameObject> rootObjects = new List<GameObject>();

        private static readonly HashSet<Type> coreTypes = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour)
        };

        internal readonly List<Component> components = new List<Component>();
        private readonly Transform tr;
        private bool activeSelfFlag = true;
        private bool destroying;
        internal bool dontDestroyOnLoad;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        internal GameObject(string name, bool registerAsRoot)
        {
            this.name = name;
            tag = "Untagged";
            tr = new Transform();
            tr.go = this;
            components.Add(tr);
            if (registerAsRoot)
            {
                rootObjects.Add(this);
            }
        }

        public Transform transform
        {
            get { return tr; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any int is kept as the layer here, unlike Unity, which accepts only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is stored as the tag in this stub, unlike Unity, which rejects a tag that is
        /// not defined in the project.
        /// </summary>
        public string tag { get; set; }

        public bool activeSelf
        {
            get { return activeSelfFlag; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || destroying || !activeSelfFlag)
                {
                    return false;
                }
                Transform parent = tr.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        [Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        /// <summary>
        /// Compares the strings only, unlike Unity, which also reports an error when the tag is not
        /// defined in the project.
        /// </summary>
        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value || destroyed)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            bool now = activeInHierarchy;
            if (was != now)
            {
                PropagateActive(this, now);
            }
        }

        internal static void PropagateActive(GameObject go, bool active)
        {
            if (go.activeInHierarchy != active)
            {
                return;
            }
            foreach (Component component in go.components.ToArray())
            {
                if (component.destroyed || component.go != go)
                {
                    continue;
                }
                if (active)
                {
                    component.OnHierarchyActivated();
                }
                else
                {
                    component.OnHierarchyDeactivated();
                }
                if (go.activeInHierarchy != active)
                {
                    return;
                }
            }
            foreach (Transform child in go.tr.children.ToArray())
            {
                if (child.go.activeSelfFlag && child.parent == go.tr)
                {
                    PropagateActive(child.go, active);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return tr;
            }
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.go = this;
            components.Add(component);
            component.OnAttached();
            if (activeInHierarchy)
            {
                component.OnHierarchyActivated();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component component in components)
            {
                Type t = component.GetType();
                if (t.Name == type || t.FullName == type)
                {
                    return component;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component component in components)
            {
                if (component is T)
                {
                    result.Add((T)(object)component);
                }
            }
            return result.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            CollectInChildren(this, includeInactive, true, result);
            return result.Count > 0 ? result[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            CollectInChildren(this, includeInactive, false, result);
            return result.ToArray();
        }

        private static bool CollectInChildren<T>(GameObject go, bool includeInactive, bool firstOnly, List<T> result)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return false;
            }
            foreach (Component component in go.components)
            {
                if (component is T)
                {
                    result.Add((T)(object)component);
                    if (firstOnly)
                    {
                        return true;
                    }
                }
            }
            foreach (Transform child in go.tr.children)
            {
                if (CollectInChildren(child.go, includeInactive, firstOnly, result))
                {
                    return true;
                }
            }
            return false;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = tr; t != null; t = t.parent)
            {
                T found = t.go.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Builds an empty object named after the type and holding only its Transform, unlike
        /// Unity, which also adds a mesh filter, a renderer and a collider for the shape.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            return new GameObject(type.ToString());
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            bool absolute = name.StartsWith("/", StringComparison.Ordinal);
            string[] parts = (absolute ? name.Substring(1) : name).Split('/');
            foreach (GameObject root in rootObjects.ToArray())
            {
                GameObject found = FindIn(root, parts, absolute);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static GameObject FindIn(GameObject go, string[] parts, bool absolute)
        {
            if (!go.activeInHierarchy)
            {
                return null;
            }
            if (go.name == parts[parts.Length - 1] && MatchesPath(go, parts, absolute))
            {
                return go;
            }
            foreach (Transform child in go.tr.children)
            {
                GameObject found = FindIn(child.go, parts, absolute);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static bool MatchesPath(GameObject go, string[] parts, bool absolute)
        {
            Transform t = go.tr;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.name != parts[i])
                {
                    return false;
                }
                t = t.parent;
            }
            return !absolute || t == null;
        }

        internal override void DestroyNow()
        {
            if (destroyed || destroying)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            destroying = true;
            if (wasActive)
            {
                PropagateActive(this, false);
            }
            CallDestroyCallbacks(this);
            tr.Detach();
            MarkDestroyed(this);
        }

        private static void CallDestroyCallbacks(GameObject go)
        {
            foreach (Component component in go.components.ToArray())
            {
                if (!component.destroyed)
                {
                    component.OnDestroying();
                }
            }
            foreach (Transform child in go.tr.children.ToArray())
            {
                CallDestroyCallbacks(child.go);
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component component in go.components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in go.tr.children)
            {
                MarkDestroyed(child.go);
            }
        }

        internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.activeSelfFlag = source.activeSelfFlag;
            copy.layer = source.layer;
            copy.tag = source.tag;
            map[source] = copy;
            map[source.tr] = copy.tr;
            copy.tr.CopyLocalFrom(source.tr);
            foreach (Component component in source.components)
            {
                if (component is Transform || component.destroyed)
                {
                    continue;
                }
                Component clone = (Component)component.CloneObject();
                clone.ResetForClone(copy);
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.tr.children)
            {
                if (child.go.destroyed)
                {
                    continue;
                }
                CloneTree(child.go, map).tr.AttachCloneChild(copy.tr);
            }
            return copy;
        }

        internal static void FinishClone(GameObject root, Dictionary<Object, Object> map)
        {
            foreach (Object value in map.Values)
            {
                Component component = value as Component;
                if (component != null && !(component is Transform))
                {
                    RemapFields(component, map);
                    component.OnAttached();
                }
            }
            if (root.activeInHierarchy)
            {
                PropagateActive(root, true);
            }
        }

        private static void RemapFields(Component target, Dictionary<Object, Object> map)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = target.GetType(); type != null && !coreTypes.Contains(type); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(flags))
                {
                    if (field.FieldType.IsValueType)
                    {
                        continue;
                    }
                    object value = field.GetValue(target);
                    object remapped = RemapValue(value, map);
                    if (!ReferenceEquals(value, remapped))
                    {
                        field.SetValue(target, remapped);
                    }
                }
            }
        }

        private static object RemapValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null)
            {
                return null;
            }
            if (value is Object)
            {
                Object mapped;
                return map.TryGetValue((Object)value, out mapped) ? mapped : value;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                if (!array.GetType().GetElementType().IsValueType && copy.Rank == 1)
                {
                    for (int i = 0; i < copy.Length; i++)
                    {
                        Object element = copy.GetValue(i) as Object;
                        Object mapped;
                        if (!ReferenceEquals(element, null) && map.TryGetValue(element, out mapped))
                        {
                            copy.SetValue(mapped, i);
                        }
                    }
                }
                return copy;
            }
            Type valueType = value.GetType();
            if (valueType.IsGenericType && valueType.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(valueType, value);
                for (int i = 0; i < copy.Count; i++)
                {
                    Object element = copy[i] as Object;
                    Object mapped;
                    if (!ReferenceEquals(element, null) && map.TryGetValue(element, out mapped))
                    {
                        copy[i] = mapped;
                    }
                }
                return copy;
            }
            return value;
        }
    }
}
