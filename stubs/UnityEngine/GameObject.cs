// Stands in for the engine (UnityEngine): objects, components and the hierarchy, nothing drawn.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// This stub acts at once and only on GameObjects, unparenting one and dropping it from the
        /// scene list while its components stay; Unity destroys at the end of the frame and also
        /// removes components.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.transform.SetParent(null);
                GameObject.scene.Remove(go);
            }
        }
    }

    public class GameObject : Object
    {
        /// <summary>The root objects of the scene; the host builds and clears it.</summary>
        public static List<GameObject> scene = new List<GameObject>();

        List<Component> components = new List<Component>();
        bool active = true;

        public Transform transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.attach(this);
            scene.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : class
        {
            if (typeof(T) == typeof(Transform)) return transform as T;
            foreach (Component c in components)
            {
                if (c is T) return c as T;
            }
            return null;
        }

        List<Component> GetComponents() { return new List<Component>(components); }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.attach(this);
            components.Add(c);
            return c;
        }

        /// <summary>The active object of that name (or "a/b" path) anywhere in the scene.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject root in scene)
            {
                Transform t = root.name == name ? root.transform : find_deep(root.transform, name);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        static Transform find_deep(Transform t, string name)
        {
            Transform found = t.Find(name);
            if (found != null) return found;
            for (int i = 0; i < t.childCount; i++)
            {
                found = find_deep(t.GetChild(i), name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Calls the named method, public or not, on each component that has it.</summary>
        public void SendMessage(string method)
        {
            foreach (Component c in GetComponents())
            {
                MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                // A component without the method is passed over silently here, while Unity by
                // default logs an error when nothing receives the message.
                if (m != null) m.Invoke(c, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        internal virtual void attach(GameObject go)
        {
            gameObject = go;
            name = go.name;
        }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        List<Transform> children = new List<Transform>();
        Transform par;

        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get { return par; } set { SetParent(value); } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p)
        {
            if (par != null) par.children.Remove(this);
            else GameObject.scene.Remove(gameObject);
            par = p;
            if (par != null) par.children.Add(this);
            else GameObject.scene.Add(gameObject);
        }

        /// <summary>A child of that name, or a "a/b" path of children, active or not.</summary>
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored and AddComponent adds nothing for it, unlike Unity, which adds the
        /// required component.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}
