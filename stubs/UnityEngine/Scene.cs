// Stand-in for the game engine's scene (UnityEngine): objects, components, transforms, messages,
// scene loads and the log. There is no lifecycle of its own: the host calls Awake, Start, Update
// and the rest, as the engine would.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal bool destroyed;

        internal virtual bool alive
        {
            get { return !destroyed; }
        }

        public static implicit operator bool(Object o)
        {
            return o != null && o.alive;
        }

        /// <summary>
        /// A GameObject leaves the scene at once.
        /// </summary>
        public static void Destroy(Object o)
        {
            // Destroying a component only sets its flag here. It stays in its object's list and
            // still converts to true while its object lives, unlike the engine, which removes it.
            o.destroyed = true;
            GameObject.scene.Remove(o as GameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        /// <summary>
        /// A copy of a GameObject with the same tag, placed in the scene.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only the name, tag, position and rotation are copied here, so the clone has none of
            // the original's components, unlike the engine, which copies them.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = ((GameObject)original).tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach(GameObject gameObject in GameObject.scene)
            {
                foreach(Component component in gameObject.components)
                {
                    if(type.IsInstanceOfType(component))
                        return component;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();

        internal List<Component> components = new List<Component>();

        internal bool kept;

        public string tag = "Untagged";

        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(component => component is T);
        }

        /// <summary>
        /// Calls the method of that name on each MonoBehaviour, as a GUI button or the engine does.
        /// </summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach(Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if(component is MonoBehaviour && method != null)
                {
                    method.Invoke(component, null);
                    received = true;
                }
            }
            if(!received)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike the engine, which throws.
            return scene.Find(gameObject => gameObject.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        internal override bool alive
        {
            get { return gameObject.alive; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Rigidbody rigidbody
        {
            get { return gameObject.GetComponent<Rigidbody>(); }
        }

        public Camera camera
        {
            get { return gameObject.GetComponent<Camera>(); }
        }
    }

    public class MonoBehaviour : Component
    {
    }

    /// <summary>
    /// Position and rotation in the world; there are no parents.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;

        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public void Translate(float x, float y, float z)
        {
            position = TransformPoint(new Vector3(x, y, z));
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * point;
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }
    }

    public static class Application
    {
        public static string loadedLevelName = "";

        /// <summary>
        /// Drops every GameObject that DontDestroyOnLoad did not keep.
        /// </summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            foreach(GameObject gameObject in GameObject.scene.FindAll(gameObject => !gameObject.kept))
                Object.Destroy(gameObject);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
