/*
 * Adds a host-only hotkey component. When this machine is the session master, pressing F1, F2, F3
 * or F5 starts a coroutine for slot index 0, 1, 2 or 3. The coroutine sets that slot's permission
 * to AlienLocked for one second and then writes the previous permission back. Per-slot running
 * flags drop a repeat request for a slot whose lock is still held. Load creates the component,
 * gives it the plugin logger and hooks expedition start to a method that only logs.
 */
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Unity.IL2CPP;
using BepInEx.Unity.IL2CPP.Utils.Collections;
using GTFO.API;
using HarmonyLib;
using SNetwork;
using UnityEngine;

namespace FasterBotCheese
{
    /// <summary>
    /// EventAPI, used in Load to subscribe to expedition start, comes from this required
    /// dependency.
    /// </summary>
    [BepInDependency("dev.gtfomodding.gtfo-api", BepInDependency.DependencyFlags.HardDependency)]
    [BepInPlugin("miritro-FasterBotCheese", "miritro-FasterBotCheese", "0.0.1")]
    public class Plugin : BasePlugin
    {
        private class FasterBotCheese : MonoBehaviour
        {
            /// <summary>
            /// Scratch flag shared by every KickBot call; each call sets and reads it before its
            /// first yield, so calls never see each other's value.
            /// </summary>
            public bool lupa;
            /// <summary>
            /// One flag per slot index 0 to 3, true while that slot's temporary lock is in place.
            /// </summary>
            public bool running1 = false;
            public bool running2 = false;
            public bool running3 = false;
            public bool running4 = false;

            /// <summary>
            /// Assigned by Load right after the component is created; Update and KickBot both log
            /// through it.
            /// </summary>
            public BepInEx.Logging.ManualLogSource Log;

            public void Initialize()
            {
                Log.LogInfo("Plugin is loaded");
            }

            public void Update()
            {
                // GetKeyDown is true only on the frame the key goes down, so one press starts one
                // coroutine.
                if (Input.GetKeyDown(KeyCode.F1) && SNet.IsMaster)
                {
                    Log.LogInfo("Slot 1 lock requested");
                    CoroutineManager.StartCoroutine(KickBot(0).WrapToIl2Cpp(), null);
                }
                if (Input.GetKeyDown(KeyCode.F2) && SNet.IsMaster)
                {
                    Log.LogInfo("Slot 2 lock requested");
                    CoroutineManager.StartCoroutine(KickBot(1).WrapToIl2Cpp(), null);
                }
                if (Input.GetKeyDown(KeyCode.F3) && SNet.IsMaster)
                {
                    Log.LogInfo("Slot 3 lock requested");
                    CoroutineManager.StartCoroutine(KickBot(2).WrapToIl2Cpp(), null);
                }
                if (Input.GetKeyDown(KeyCode.F5) && SNet.IsMaster)
                {
                    Log.LogInfo("Slot 4 lock requested");
                    CoroutineManager.StartCoroutine(KickBot(3).WrapToIl2Cpp(), null);
                }
            }

            private System.Collections.IEnumerator KickBot(int slot)
            {
                lupa = true;
                if (slot == 0)
                {
                    if (running1)
                    {
                        Log.LogInfo("slot 1 request already running!");
                        lupa = false;
                    }
                }
                if (slot == 1)
                {
                    if (running2)
                    {
                        Log.LogInfo("slot 2 request already running!");
                        lupa = false;
                    }
                }
                if (slot == 2)
                {
                    if (running3)
                    {
                        Log.LogInfo("slot 3 request already running!");
                        lupa = false;
                    }
                }
                if (slot == 3)
                {
                    if (running4)
                    {
                        Log.LogInfo("slot 4 request already running!");
                        lupa = false;
                    }
                }

                // For example, pressing F2 twice within a second makes the second call find
                // running2 true, log, and end without touching the permissions.
                if (lupa == true)
                {
                    if (slot == 0)
                    {
                        running1 = true;
                    }
                    if (slot == 1)
                    {
                        running2 = true;
                    }
                    if (slot == 2)
                    {
                        running3 = true;
                    }
                    if (slot == 3)
                    {
                        running4 = true;
                    }
                    Log.LogInfo("i will kick slot " + slot);
                    // The prior value is kept so the slot returns to whatever permission it had,
                    // not to a fixed one.
                    var orig = SNet.Slots.m_playerSlotPermissions[slot];
                    SNet.Slots.m_playerSlotPermissions[slot] = SNet_PlayerSlotManager.SlotPermission.AlienLocked;
                    // Unity's WaitForSeconds counts scaled game time, so the lock lasts one second
                    // of game time.
                    yield return new WaitForSeconds(1f);
                    SNet.Slots.m_playerSlotPermissions[slot] = orig;
                    // Clearing the flag only after the restore lets the next press for this slot
                    // start a new lock.
                    if (slot == 0)
                    {
                        running1 = false;
                    }
                    if (slot == 1)
                    {
                        running2 = false;
                    }
                    if (slot == 2)
                    {
                        running3 = false;
                    }
                    if (slot == 3)
                    {
                        running4 = false;
                    }
                }
                yield return null;
            }
        }

        public override void Load()
        {

            var f = AddComponent<FasterBotCheese>();
            f.Log = Log;
            // Initialize only writes a log line, and it does so on every expedition start.
            EventAPI.OnExpeditionStarted += f.Initialize;
        }
    }
}
