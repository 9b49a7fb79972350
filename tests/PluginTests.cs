/*
 * Drives the plugin through the stub frame clock and checks the console log and the shared slot
 * permission array. The static constructor redirects console output into Log and loads the plugin
 * once, so all tests read one growing log and one set of slots. Tests that lock a slot step on
 * until it reads Open again, because later tests see the same array.
 */
using System;
using System.IO;
using FasterBotCheese;
using GTFO.API;
using SNetwork;
using UnityEngine;
using Xunit;
using static SNetwork.SNet_PlayerSlotManager.SlotPermission;

public class PluginTests
{
    static readonly StringWriter Log = new StringWriter();
    /// <summary>
    /// Refers to the same array object as SNet.Slots, so it shows the plugin's changes without
    /// being read again.
    /// </summary>
    static readonly SNet_PlayerSlotManager.SlotPermission[] Slots = SNet.Slots.m_playerSlotPermissions;

    static PluginTests()
    {
        Console.SetOut(Log);
        new Plugin().Load();
    }

    [Fact]
    public void ExpeditionStartLogsLoaded()
    {
        EventAPI.StartExpedition();
        Assert.Contains("Plugin is loaded", Log.ToString());
    }

    [Theory]
    [InlineData(KeyCode.F1, 0)]
    [InlineData(KeyCode.F2, 1)]
    [InlineData(KeyCode.F3, 2)]
    [InlineData(KeyCode.F5, 3)]
    public void KeyLocksItsSlotForOneSecond(KeyCode key, int slot)
    {
        SNet.IsMaster = true;
        Frame.Step(0.25f, key);
        Assert.Equal(AlienLocked, Slots[slot]);
        // The slot is still locked 0.75 s after the press step.
        Frame.Step(0.75f);
        Assert.Equal(AlienLocked, Slots[slot]);
        // At 1 s after the press step the lock has ended.
        Frame.Step(0.25f);
        Assert.Equal(Open, Slots[slot]);
    }

    [Fact]
    public void SecondPressWhileRunningStartsNoSecondLock()
    {
        SNet.IsMaster = true;
        Frame.Step(0.25f, KeyCode.F2);
        // The second press comes 0.5 s after the first, while the first lock is still running.
        Frame.Step(0.5f, KeyCode.F2);
        Assert.Contains("slot 2 request already running!", Log.ToString());
        Frame.Step(0.5f);
        Assert.Equal(Open, Slots[1]);
        // Still Open 1 s later, so the second press started no lock of its own.
        Frame.Step(1f);
        Assert.Equal(Open, Slots[1]);
    }

    [Fact]
    public void NotHostKeysChangeNothing()
    {
        // As non-host, pressing every key leaves all four slots Open.
        SNet.IsMaster = false;
        Frame.Step(0.25f, KeyCode.F1, KeyCode.F2, KeyCode.F3, KeyCode.F5);
        Assert.All(Slots, s => Assert.Equal(Open, s));
    }
}
