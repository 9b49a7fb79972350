/*
 * Runs the plugin as host, stepping the clock 0.25 s per argument (a key name, or - for no key)
 * and printing the slot permissions after each step.
 */
using System;
using FasterBotCheese;
using GTFO.API;
using SNetwork;
using UnityEngine;

new Plugin().Load();
SNet.IsMaster = true;
EventAPI.StartExpedition();
foreach (var arg in args)
{
    Frame.Step(0.25f, arg == "-" ? new KeyCode[0] : new[] { Enum.Parse<KeyCode>(arg) });
    Console.WriteLine(Frame.Clock + "s: " + string.Join(" ", SNet.Slots.m_playerSlotPermissions));
}
