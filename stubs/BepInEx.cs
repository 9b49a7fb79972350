// Stand-in for BepInEx 6 (BepInEx.Core, BepInEx.Unity.IL2CPP), which can't be had here.
using System;
using System.Collections;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }

    public class BepInDependency : Attribute
    {
        public enum DependencyFlags
        {
            HardDependency
        }

        public BepInDependency(string guid, DependencyFlags flags)
        {
        }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public void LogInfo(object data)
        {
            // Prints straight to the console, whereas BepInEx routes the entry to its log
            // listeners.
            Console.WriteLine(data);
        }
    }
}

namespace BepInEx.Unity.IL2CPP
{
    public abstract class BasePlugin
    {
        public ManualLogSource Log = new ManualLogSource();

        public abstract void Load();

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T();
            Frame.Components.Add(component);
            return component;
        }
    }
}

namespace BepInEx.Unity.IL2CPP.Utils.Collections
{
    public static class CollectionExtensions
    {
        public static IEnumerator WrapToIl2Cpp(this IEnumerator routine)
        {
            // Returns the routine itself, whereas BepInEx wraps it in an IL2CPP enumerator.
            return routine;
        }
    }
}
