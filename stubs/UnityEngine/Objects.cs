// Unity engine stand-in (not the engine, which is not rebuilt here): objects, components and the
// plain values that src/Menu.cs and src/Player.cs use. Nothing is rendered; sounds and the share
// flow print a line instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Clones the object with its components and their field values; for a component,
        /// returns the clone's one.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.SetActive(source.activeSelf);
            clone.components.Clear();
            foreach (var part in source.components)
            {
                // Fields are copied shallowly, and references to the source object or its
                // components still point at the source; Unity points such references at the clone.
                var copy = (Component)part.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour script) script.started = false;
                clone.components.Add(copy);
            }
            clone.transform = (Transform)clone.components[0];
            return (T)(original == source ? clone : (Object)clone.components[source.components.IndexOf(original as Component)]);
        }

        /// <summary>
        /// Only a GameObject is handled, and it is removed at once; Unity destroys at the end of
        /// the frame, and a component passed in is ignored here, where Unity removes it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.destroyed = true;
                Engine.objects.Remove(gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        /// <summary>
        /// Only the flag changes; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

        public void StartCoroutine(string methodName, object value) =>
            Engine.Run(this, (IEnumerator)Engine.Call(this, methodName, value));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// The height is always sizeDelta.y; in Unity that holds only when the vertical anchors
        /// coincide.
        /// </summary>
        public Rect rect => new Rect { height = sizeDelta.y };
    }

    /// <summary>Mass 1 and no gravity; the frame moves it by its velocity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;

        // A force works for one physics step of 0.02 s.
        public void AddForce(float x, float y, float z) => velocity += new Vector3(x, y, z) * 0.02f;

        public void AddRelativeForce(float x, float y, float z)
        {
            var turn = transform.eulerAngles;
            velocity += Quaternion.Euler(turn.x, turn.y, turn.z) * new Vector3(x, y, z) * 0.02f;
        }
    }

    public class Collider : Component { }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class ParticleSystem : Component
    {
        // Particles are the renderer's work, and there is no renderer here.
        public void Play() { }
    }

    public class AudioSource : Component
    {
        public void Play() => Console.WriteLine(gameObject.name + " plays");
        public void Stop() => Console.WriteLine(gameObject.name + " stops");
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Canvas : Behaviour { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        /// <summary>
        /// Prints "x x y", where Unity's Vector2 prints "(x, y)".
        /// </summary>
        public override string ToString() => FormattableString.Invariant($"{x:0.###} x {y:0.###}");
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})");
    }

    public struct Quaternion
    {
        System.Numerics.Quaternion value;

        /// <summary>Turns by z, then x, then y degrees, as the engine does.</summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion
        {
            value = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180)
        };

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var turned = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x, point.y, point.z), rotation.value);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    public struct Rect
    {
        public float height;
    }

    /// <summary>No Java VM here: each object records what is done with it, and a call that returns
    /// nothing prints the whole record, so the share flow ends in one line.</summary>
    public class AndroidJavaObject
    {
        string record;

        public AndroidJavaObject(string className) { record = className; }

        public void Call(string methodName, params object[] args) => Console.WriteLine(Record(methodName, args));

        public T Call<T>(string methodName, params object[] args)
        {
            record = Record(methodName, args);
            return (T)(object)this;
        }

        public T CallStatic<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject(Record(methodName, args));

        public T GetStatic<T>(string fieldName) =>
            (T)(typeof(T) == typeof(string) ? record + "." + fieldName : (object)new AndroidJavaObject(record + "." + fieldName));

        string Record(string methodName, object[] args) => $"{record}.{methodName}({string.Join(", ", args)})";

        public override string ToString() => record;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
