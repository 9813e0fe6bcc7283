// A plain stand-in for the Unity engine, which is not rebuilt: only what the game's scripts call,
// with no rendering. The host (the example's scene, a test) plays the engine's part through Engine.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        // Ends a GameObject at once.
        public static void Destroy(Object obj)
        {
            // The cast makes any Object but a GameObject throw, where Unity's Destroy also takes
            // components and assets. Children are not destroyed here either, and Unity would wait
            // until the end of the frame.
            var gameObject = (GameObject)obj;
            gameObject.destroyed = true;

            foreach (var component in gameObject.components)
            {
                component.destroyed = true;

                var behaviour = component as MonoBehaviour;
                if (behaviour != null)
                {
                    Engine.behaviours.Remove(behaviour);
                    behaviour.Call("OnDestroy");
                }
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        // Every transform here is a RectTransform, as a UI object's is.
        public GameObject()
        {
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
        }

        public Transform transform { get; private set; }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds what the type's RequireComponent names first; a behaviour is woken at once.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.type) == null)
                {
                    AddComponent(required.type);
                }
            }

            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);

            var behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Engine.behaviours.Add(behaviour);
                behaviour.Call("Awake");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get
            {
                return gameObject.transform;
            }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string message)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, null);
            }
        }
    }

    // No rotation or scale math.
    public class Transform : Component
    {
        /// <summary>
        /// A plain field, so setting it keeps localPosition and moves the world position, where
        /// Unity's parent setter keeps the world position and changes localPosition.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Vector3 position
        {
            get
            {
                return parent == null ? localPosition : parent.position + localPosition;
            }
            set
            {
                localPosition = parent == null ? value : value - parent.position;
            }
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Camera : Component
    {
        public Color backgroundColor;
        public float orthographicSize = 5;

        public Camera()
        {
            // The last camera made becomes main, where Unity's Camera.main finds an enabled camera
            // tagged MainCamera.
            main = this;
        }

        public static Camera main { get; private set; }

        /// <summary>
        /// Orthographic: the screen's height spans 2 × orthographicSize, centred on the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var unitsPerPixel = 2 * orthographicSize / Screen.height;
            var offset = new Vector3((position.x - Screen.width / 2f) * unitsPerPixel, (position.y - Screen.height / 2f) * unitsPerPixel, position.z);
            return transform.position + offset;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable fields that the host fills; Unity's are read-only properties giving the actual
        /// screen or window size.
        /// </summary>
        public static int width;
        public static int height;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
    }

    public class ScriptableObject : Object
    {
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static readonly Color white = new Color(1, 1, 1);
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static readonly Vector3 zero = new Vector3(0, 0);
        public static readonly Vector3 one = new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    /// <summary>
    /// The host's side: frames, presses and serialized fields. Its state is engine-wide.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        /// <summary>
        /// Each behaviour's Start runs once before its first frame, then the tweens advance.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            foreach (var behaviour in behaviours.ToArray())
            {
                if (!behaviour.started && behaviour)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }

            DG.Tweening.Tween.Update(seconds);
        }

        /// <summary>
        /// Reaches each pointer-down handler whose GameObject holds an Image that is a raycast target.
        /// </summary>
        public static void Press(Vector2 screenPosition)
        {
            // There is no raycast or position check: every handler on an object with a raycastable
            // Image gets the press, where Unity's event system sends it only to the object hit at
            // that point.
            foreach (var behaviour in behaviours.ToArray())
            {
                var handler = behaviour as IPointerDownHandler;
                var image = behaviour.GetComponent<Image>();
                if (handler != null && image != null && image.raycastTarget)
                {
                    handler.OnPointerDown(new PointerEventData { pressPosition = screenPosition });
                }
            }
        }

        public static void SetField(Object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
        public float fillAmount = 1;
        public bool raycastTarget = true;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public Vector2 pressPosition;
    }
}
