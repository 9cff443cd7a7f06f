/*
 * Checks framework classes directly, without screens: event routing through EventNode trees,
 * TimeDelay timers driven frame by frame, and PlayerProfile storage. An assembly attribute makes
 * xUnit run all test classes one after another, since they share the static game session and
 * singletons.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Rules of the game's framework classes that every job rests on.</summary>
public class FrameworkTests
{
    /// <summary>
    /// Test listener that logs "name:id:param1" on every event it gets and returns its fixed
    /// handles flag.
    /// </summary>
    class Listener : IEventListener
    {
        readonly string name;
        readonly int priority;
        readonly bool handles;
        readonly List<string> log;

        public Listener(string name, int priority, bool handles, List<string> log)
        {
            this.name = name;
            this.priority = priority;
            this.handles = handles;
            this.log = log;
        }

        /// <summary>
        /// The node orders its listeners by this priority, highest first.
        /// </summary>
        public int EventProority { get { return priority; } }

        public bool HandleEvent(int id, object param1, object param2)
        {
            log.Add(name + ":" + id + ":" + param1);
            return handles;
        }
    }

    [Fact]
    public void EventsReachListenersByPriorityAndStopAtTheFirstThatHandlesThem()
    {
        List<string> log = new List<string>();
        EventNode node = new GameObject("node").AddComponent<EventNode>();
        EventNode child = new GameObject("child").AddComponent<EventNode>();
        node.AttachEventNode(child);
        node.AttachEventListener(7, new Listener("low", 1, false, log));
        node.AttachEventListener(new ushort[] { 7, 8 }, new Listener("high", 5, false, log));
        child.AttachEventListener(7, new Listener("child", 0, true, log));
        Listener stopper = new Listener("stopper", 3, true, log);
        node.AttachEventListener(8, stopper);
        child.AttachEventListener(8, new Listener("unreached", 0, true, log));

        node.SendEvent(7, "a");
        node.SendEvent(8, "b");
        node.DetachEventListener(8, stopper);
        node.SendEvent(8, "c");

        // Event 7 goes to high (5), then low (1), and, handled by neither, on to the child node.
        // Event 8 stops at stopper (3), which handles it, so the child is skipped. Once stopper is
        // detached, event 8 passes high and reaches the child.
        Assert.Equal(new[] { "high:7:a", "low:7:a", "child:7:a", "high:8:b", "stopper:8:b", "high:8:c", "unreached:8:c" }, log);
    }

    [Fact]
    public void DelaysFireAfterTheirTimeLoopUntilDetachedAndNotAfterDetaching()
    {
        List<object> fired = new List<object>();
        TimeDelayData once = TimeDelay.Delay(1f, o => fired.Add(o), "once");
        TimeDelayData loop = TimeDelay.Delay(0.5f, o => fired.Add(o), "loop", true);
        TimeDelayData cancelled = TimeDelay.Delay(0.7f, o => fired.Add(o), "cancelled");
        TimeDelay.DetachTimeDelay(cancelled);
        // 36 frames of 1/30 make 1.2 of time: the loop fires at 0.5 and 1.0, and once fires at
        // 1.0, ahead of the loop's second call. The cancelled delay never fires.
        for (int frame = 0; frame < 36; frame++)
        {
            Host.Frame(1f / 30f);
            TimeDelay.Update();
        }
        TimeDelay.DetachTimeDelay(loop);
        // The loop is detached, so this further second fires nothing.
        for (int frame = 0; frame < 30; frame++)
        {
            Host.Frame(1f / 30f);
            TimeDelay.Update();
        }

        Assert.Equal(new object[] { "loop", "once", "loop" }, fired);
        Assert.Equal(0, (int)once.GetRemainingTime());
    }

    [Fact]
    public void ProfileValuesAreStoredEncryptedAndReadBack()
    {
        GameSession.Start();
        PlayerProfile.SaveUserPasswrod("secret@1");

        Assert.Equal("secret@1", PlayerProfile.LoadUserPasswrod());
        // The value must not sit under its plain key name, and the plain text must not appear in
        // any file of the prefs folder.
        Assert.False(PlayerPrefs.HasKey("KeyCurUserPasswrod"));
        Assert.DoesNotContain("secret", string.Concat(Directory.GetFiles(Host.PrefsFolder).Select(File.ReadAllText)));
    }
}
