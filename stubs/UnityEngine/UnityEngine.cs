// Stands in for the Unity engine, which is not on these machines: only the members that the
// clock's scripts and the example call. It draws nothing; the example prints what would be drawn.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Component {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component {
    }

    public class GameObject {
        public string name;
        public Transform transform { get; } = new Transform();
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            foreach (Component component in components) {
                if (component is T found) {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the method of that name, public or not, on each component that has one, as the
        /// engine calls Start and Update.
        /// </summary>
        public void SendMessage(string methodName) {
            foreach (Component component in components) {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
                method?.Invoke(component, null);
            }
        }
    }

    public class Transform {
        public Vector3 position { get; set; }
    }

    public class SpriteRenderer : Component {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    /// <summary>A blank placeholder for the art: only its name tells which sprite it is.</summary>
    public class Sprite {
        public string name;
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Random {
        private static readonly System.Random source = new System.Random();

        public static float Range(float minInclusive, float maxInclusive) {
            return minInclusive + (float)source.NextDouble() * (maxInclusive - minInclusive);
        }
    }
}
