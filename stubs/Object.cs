// Stand-in for the engine: objects, components, transforms and behaviours, living in Engine's one scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Deferred to the end of the frame; a GameObject takes its children with it.</summary>
        public static void Destroy(Object o)
        {
            if (!IsNull(o))
            {
                Engine.destroyQueue.Add(o);
            }
        }

        /// <summary>There is only one scene, so every object already stays.</summary>
        public static void DontDestroyOnLoad(Object o)
        {
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.activeInHierarchy && go.GetComponent<T>() is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Copies a prefab with its children and field values, places it active under parent, then wakes it.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, parent, copies);
            // The clone is always made active here, whereas Unity's Instantiate keeps the
            // original's activeSelf, so an inactive prefab gives an inactive clone there.
            copy.SetActive(true);
            foreach (Object o in copies.Values)
            {
                if (o is Component c && !(c is Transform))
                {
                    for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    {
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            if (f.GetValue(c) is Object target && copies.TryGetValue(target, out Object mapped))
                            {
                                f.SetValue(c, mapped);
                            }
                        }
                    }
                }
            }
            Engine.Awake(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    // Every field is copied shallowly, private unserialized ones included, and
                    // arrays and lists stay shared with the original. Unity copies serialized data
                    // instead, so a clone gets its own collections and default values in
                    // unserialized fields.
                    Component clone = (Component)c.MemberwiseClone();
                    clone.gameObject = copy;
                    if (clone is MonoBehaviour b)
                    {
                        b.awoken = b.started = false;
                    }
                    copy.components.Add(clone);
                    copies[c] = clone;
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public List<T> GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            return found;
        }

        /// <summary>This object first, then its active children, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            // This object's own component is taken even when the object is inactive, whereas Unity
            // returns components only from active objects.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null)
                {
                    break;
                }
                if (child.gameObject.activeSelf)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        /// <summary>
        /// Only a plain name is matched: a path such as "a/b", which Unity's Find resolves through
        /// the hierarchy, finds nothing here.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(go => go.activeInHierarchy && go.name == name);
        /// <summary>
        /// An undefined tag simply finds nothing here, whereas Unity throws for it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(go => go.activeInHierarchy && go.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    /// <summary>A child's world position is its parent's plus its own local position.</summary>
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + localPosition;
            set => localPosition = parent is null ? value : value - parent.position;
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Euler(value.eulerAngles - parent.rotation.eulerAngles);
        }

        /// <summary>Keeps the local position.</summary>
        public void SetParent(Transform newParent)
        {
            // Unity's one-argument SetParent keeps the world position instead and adjusts the
            // local one.
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke() => Engine.invokes.ForEach(c => c.done |= c.owner == this);

        /// <summary>Runs to the first yield now; the rest in later frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Call call = new Engine.Call { owner = this, routine = routine };
            Engine.Resume(call);
            Engine.routines.Add(call);
        }

        public void StopAllCoroutines() => Engine.routines.ForEach(c => c.done |= c.owner == this);
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class TextAreaAttribute : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }
}
