// A plain stand-in for the Unity engine, not the engine: the scene, the frame loop, scene loading,
// time and the log, doing for the game's scripts what the engine's player does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> destroying = new List<GameObject>();

        public static readonly List<GameObject> scene = new List<GameObject>();

        internal static bool inFrame;

        internal static List<T> All<T>() => scene.SelectMany(o => o.components).OfType<T>().ToList();

        /// <summary>
        /// One frame: Start on each new behaviour, FixedUpdate, the physics step, Update, then the
        /// destroys and a pending scene load.
        /// </summary>
        public static void Step()
        {
            inFrame = true;
            Input.BeginFrame();
            List<MonoBehaviour> fresh;
            while ((fresh = All<MonoBehaviour>().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour behaviour in fresh)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            List<MonoBehaviour> running = All<MonoBehaviour>();
            running.ForEach(b => Send(b, "FixedUpdate"));
            Physics2D.Step();
            running.ForEach(b => Send(b, "Update"));
            Input.EndFrame();
            foreach (GameObject gameObject in destroying)
            {
                gameObject.destroyed = true;
                gameObject.transform.parent = null;
                scene.Remove(gameObject);
            }
            destroying.Clear();
            inFrame = false;
            SceneManagement.SceneManager.LoadPending();
        }

        internal static void SendMessage(GameObject gameObject, string method, object argument)
        {
            foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
            {
                Send(behaviour, method, argument);
            }
        }

        static void Send(MonoBehaviour behaviour, string method, params object[] arguments)
        {
            try
            {
                behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogException(Exception exception) => Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
    }

    /// <summary>
    /// Editor drawing, which a running game never shows.
    /// </summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static int active = -1, pending = -1;

        /// <summary>
        /// The scenes in the build settings, each as the code that builds it.
        /// </summary>
        public static readonly List<Action> buildSettings = new List<Action>();

        public static int sceneCountInBuildSettings => buildSettings.Count;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>
        /// Takes effect at the end of the frame, or at once when asked between frames.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
            if (!Engine.inFrame)
            {
                LoadPending();
            }
        }

        internal static void LoadPending()
        {
            if (pending < 0)
            {
                return;
            }
            Engine.scene.ForEach(o => o.destroyed = true);
            Engine.scene.Clear();
            active = pending;
            pending = -1;
            buildSettings[active]();
        }
    }
}
