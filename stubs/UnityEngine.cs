// A plain stand-in for the Unity engine: only the members that src/, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static T FindObjectOfType<T>() where T : Component
        {
            return GameObject.all.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public static GameObject Find(string name) => all.Find(g => g.activeSelf && g.name == name);

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>
        /// Only stores the value; unlike Unity, nothing animates.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Input
    {
        internal static bool leftDown;

        /// <summary>
        /// Only button 0 can read as pressed here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && leftDown;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>The engine's frame loop, played by the example.</summary>
    public static class Engine
    {
        private static float time;
        private static readonly List<(IEnumerator routine, float at)> waiting = new List<(IEnumerator, float)>();

        /// <summary>Moves game time on by seconds, runs Start once and then Update of each behaviour
        /// on an active object, then goes on with each coroutine whose wait is over.</summary>
        public static void Frame(float seconds, bool leftClick)
        {
            time += seconds;
            Input.leftDown = leftClick;
            foreach (GameObject g in GameObject.all.ToArray())
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (c is MonoBehaviour b && g.activeSelf)
                    {
                        if (!b.started)
                        {
                            b.started = true;
                            Call(b, "Start");
                        }
                        Call(b, "Update");
                    }
                }
            }
            List<(IEnumerator routine, float at)> due = waiting.FindAll(w => w.at <= time);
            waiting.RemoveAll(w => w.at <= time);
            due.ForEach(w => Run(w.routine));
        }

        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // A yield of null or any object but WaitForSeconds sets no wait, so a coroutine
                // started in Start or Update resumes later in the same Frame, whereas Unity
                // resumes after null on the next frame.
                waiting.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        private static void Call(MonoBehaviour b, string method) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
    }
}
