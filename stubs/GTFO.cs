// Stand-in for the game GTFO (SNetwork, CoroutineManager) and GTFO-API, which can't be had here.
using System;
using System.Collections;
using UnityEngine;

namespace GTFO.API
{
    public static class EventAPI
    {
        public static event Action OnExpeditionStarted;

        /// <summary>
        /// Raises the event on demand, whereas GTFO-API raises it when the game starts an
        /// expedition.
        /// </summary>
        public static void StartExpedition()
        {
            OnExpeditionStarted?.Invoke();
        }
    }
}

namespace SNetwork
{
    public static class SNet
    {
        public static bool IsMaster;
        public static SNet_PlayerSlotManager Slots = new SNet_PlayerSlotManager();
    }

    public class SNet_PlayerSlotManager
    {
        public enum SlotPermission
        {
            Open,
            AlienLocked
        }

        public SlotPermission[] m_playerSlotPermissions = new SlotPermission[4];
    }
}

public static class CoroutineManager
{
    public static void StartCoroutine(IEnumerator routine, object owner)
    {
        Frame.Start(routine);
    }
}
