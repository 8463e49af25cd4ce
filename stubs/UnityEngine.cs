// Stand-in for the Unity engine, which can't run here: only the members that this project and its
// start call. The host's loop calls MonoBehaviour.Tick once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static readonly List<Object> s_sceneObjects = new();

        public string name { get; set; }

        public static GameObject Instantiate(GameObject p_original, Vector3 p_position, Quaternion p_rotation)
        {
            var clone = new GameObject { name = p_original.name + "(Clone)", position = p_position };
            // This stub lists only instantiated clones for FindObjectsOfType. In Unity, a
            // GameObject made with new is in the scene too, and inactive objects are left out by
            // default.
            s_sceneObjects.Add(clone);
            return clone;
        }

        /// <summary>
        /// The object is removed at once here, while Unity destroys it only after the current
        /// frame's update.
        /// </summary>
        public static void Destroy(Object p_object) => s_sceneObjects.Remove(p_object);

        public static T[] FindObjectsOfType<T>() => s_sceneObjects.OfType<T>().ToArray();
    }

    public class ScriptableObject : Object
    {
    }

    public class MonoBehaviour : Object
    {
        private static readonly List<(MonoBehaviour Owner, IEnumerator Routine)> s_coroutines = new();

        // As in Unity, a coroutine runs to its first yield at once, then a step each frame.
        public void StartCoroutine(IEnumerator p_routine)
        {
            if (p_routine.MoveNext())
                s_coroutines.Add((this, p_routine));
        }

        public void StopAllCoroutines() => s_coroutines.RemoveAll(p_coroutine => p_coroutine.Owner == this);

        public static void Tick()
        {
            foreach (var coroutine in s_coroutines.ToList())
                if (s_coroutines.Contains(coroutine) && !coroutine.Routine.MoveNext())
                    s_coroutines.Remove(coroutine);
        }
    }

    public class GameObject : Object
    {
        public bool activeSelf { get; private set; } = true;
        public Vector3 position { get; set; }

        public void SetActive(bool p_value) => activeSelf = p_value;
    }

    public class Sprite : Object
    {
    }

    public record struct Vector3(float x, float y, float z)
    {
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    /// <summary>No rotation is kept here.</summary>
    public struct Quaternion
    {
        public static readonly Quaternion identity;
    }

    public static class Debug
    {
        public static void LogWarning(object p_message) => Console.WriteLine(p_message);
    }

    public static class Random
    {
        private static readonly System.Random s_random = new();

        public static float Range(float p_min, float p_max) => p_min + (float)s_random.NextDouble() * (p_max - p_min);

        public static int Range(int p_min, int p_max) => s_random.Next(p_min, p_max);
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public class SerializeField : Attribute
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
        public string fileName { get; set; }
    }

    /// <summary>Unity's serializer: sets the [SerializeField] fields of an asset or prefab, as the Inspector does.</summary>
    public static class Serializer
    {
        public static T Fill<T>(T p_target, params (string Field, object Value)[] p_values)
        {
            foreach (var (field, value) in p_values)
                for (var type = p_target.GetType(); ; type = type.BaseType)
                    if (type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic) is { } info
                        && info.IsDefined(typeof(SerializeField)))
                    {
                        info.SetValue(p_target, value);
                        break;
                    }
            return p_target;
        }
    }
}
