// Stand-in for the Unity engine, not the engine itself: its player loop, stepped a frame at a time
// by the example and the tests, with coroutines, Time and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<Coroutine> coroutines = new List<Coroutine>();

        public static void Frame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            foreach (var b in objects.ToList().SelectMany(o => o.components).OfType<MonoBehaviour>())
            {
                bool on = b.isActiveAndEnabled;
                // OnEnable comes at the next Frame rather than when the script is added or
                // enabled, and this stub sends no Awake or OnDisable, unlike Unity.
                if (on && !b.wasEnabled) Send(b, "OnEnable");
                b.wasEnabled = on;
            }
            foreach (var b in Active<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            // FixedUpdate runs once per frame on deltaTime, whereas Unity runs it zero or more
            // times on fixedDeltaTime.
            Each("FixedUpdate");
            Rigidbody2D.Step();
            Resume(true);
            Each("Update");
            Resume(false);
            Each("LateUpdate");
            Input.EndFrame();
            SceneManagement.SceneManager.EndFrame();
        }

        internal static void Clear()
        {
            objects.Clear();
            coroutines.Clear();
        }

        internal static List<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
            .OfType<T>().Where(c => !(c is Behaviour b) || b.enabled).ToList();

        static void Each(string message)
        {
            foreach (var b in Active<MonoBehaviour>()) Send(b, message);
        }

        // Reaches a script's own method by name, public or not, as the engine's messages do.
        internal static void Send(MonoBehaviour b, string message, object value = null)
        {
            var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            if (c.done || !c.routine.MoveNext())
            {
                c.done = true;
                return;
            }
            c.wait = c.routine.Current;
            c.frame = Time.frameCount;
            if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
        }

        static void Resume(bool fixedStep)
        {
            foreach (var c in coroutines.ToList())
            {
                // Coroutines of a disabled script or an inactive object wait here; Unity keeps the
                // first kind running and stops the second.
                if (c.done || !c.owner.isActiveAndEnabled) continue;
                bool ready = fixedStep ? c.wait is WaitForFixedUpdate
                    : c.wait is WaitForSeconds ? Time.time >= c.until
                    : c.wait is Coroutine other ? other.done
                    : c.wait == null && Time.frameCount > c.frame;
                if (ready) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float until;
        internal int frame;
        internal bool done;
    }

    public class WaitForFixedUpdate { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
        public static float time;
        public static int frameCount;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
