// Stand-in for Unity's UnityEngine, which can't be had here; Frame steps a frame for the host's part.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public enum KeyCode
    {
        F1,
        F2,
        F3,
        F5
    }

    public static class Input
    {
        internal static KeyCode[] Down = new KeyCode[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return Array.IndexOf(Down, key) >= 0;
        }
    }

    public class WaitForSeconds
    {
        public float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public static class Frame
    {
        public static float Clock;
        internal static List<MonoBehaviour> Components = new List<MonoBehaviour>();
        static List<(IEnumerator Routine, float Due)> routines = new List<(IEnumerator, float)>();

        public static void Step(float seconds, params KeyCode[] keys)
        {
            Clock += seconds;
            Input.Down = keys;
            var due = routines.FindAll(r => r.Due <= Clock);
            routines.RemoveAll(r => r.Due <= Clock);
            foreach (var component in Components)
            {
                // Only a public Update is found, whereas Unity also calls private ones.
                component.GetType().GetMethod("Update")?.Invoke(component, null);
            }
            foreach (var r in due)
            {
                Start(r.Routine);
            }
        }

        internal static void Start(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Any other yielded value resumes on the next step, whereas Unity waits on nested
                // routines and other instructions.
                var wait = routine.Current as WaitForSeconds;
                routines.Add((routine, Clock + (wait == null ? 0 : wait.Seconds)));
            }
        }
    }
}
