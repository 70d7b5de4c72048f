/*
 * Local push notifications are scheduled through the Lua-facing LuaToGameInterface and through
 * LocalPushManager, then checked by reading the entries in NotificationManager.Scheduled. Each
 * test first makes sure the game widget is up and clears the schedule, because the list is shared.
 * Delays are measured from DateTime.Now, so their checks allow a couple of seconds either way.
 */
using System;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class PushTests
{
    /// <summary>
    /// Returns null when no entry has the id, which the cancel checks rely on.
    /// </summary>
    private static ScheduledNotification Find(int id)
    {
        return NotificationManager.Scheduled.Find(entry => entry.Id == id);
    }

    [Fact]
    public void LuaCallsScheduleRepeatAndCancelPushesFromTheClock()
    {
        WidgetGameStart.Ensure();
        LuaToGameInterface game = Singleton<LuaToGameInterface>.Instance;
        NotificationManager.CancelAll();

        game.SetLocalPush(100, true);
        Assert.Equal(9, NotificationManager.Scheduled.Count);
        Assert.Equal(24L * 3600 * 1000, Find(1).IntervalMs);
        Assert.Equal(7L * 24 * 3600 * 1000, Find(4).IntervalMs);
        Assert.Equal("9時の体力よ", Find(1).Notification.Title);
        Assert.NotNull(GameObject.Find("AppMain").GetComponent<LocalPushManager>());

        DateTime now = DateTime.Now;
        game.RegisterRepeatLocalPush(30, "t", "c", (now.Hour + 2) % 24, now.Minute, 0, 60000);
        // The push is due two hours from now at second 0. At 10:15:20 that is 7,180 s, checked
        // with a margin of 2 s before and 1 s after. Hour 23 wraps to 1, which is still two hours
        // ahead.
        Assert.InRange(Find(30).DelayMs, (7200 - now.Second - 2) * 1000L, (7200 - now.Second + 1) * 1000L);
        Assert.Equal(60000L, Find(30).IntervalMs);

        game.RegisterOnceLocalPush(31, "", "offline", 1800);
        Assert.Equal(1800000L, Find(31).DelayMs);
        // An interval of -1 marks a push that fires only once.
        Assert.Equal(-1L, Find(31).IntervalMs);

        game.CancelLocalPushById(31);
        Assert.Null(Find(31));
        game.SetLocalPush(100, false);
        Assert.Empty(NotificationManager.Scheduled);
    }

    [Fact]
    public void SwitchesTakeEffectOnTheNextRegistration()
    {
        WidgetGameStart.Ensure();
        LocalPushManager push = LocalPushManager.GetInstance();
        NotificationManager.CancelAll();

        push.SetLocalPush(1, false);
        Assert.Empty(NotificationManager.Scheduled);
        push.SetLocalPush(100, true);
        // With switch 1 off, 6 of the 9 entries remain and none has id 1; each switch is stored
        // and only shapes the next full registration.
        Assert.Equal(6, NotificationManager.Scheduled.Count);
        Assert.Null(Find(1));
        push.SetLocalPush(3, false);
        push.SetLocalPush(1, true);
        NotificationManager.CancelAll();
        push.SetLocalPush(100, true);
        Assert.Equal(3, NotificationManager.Scheduled.Count);
        push.SetLocalPush(3, true);
        NotificationManager.CancelAll();
    }

    [Fact]
    public void WeeklyPushWaitsForItsWeekday()
    {
        WidgetGameStart.Ensure();
        LocalPushManager push = LocalPushManager.GetInstance();
        DateTime now = DateTime.Now;
        DateTime target = now.AddHours(2);
        // Sunday is skipped because its number, 0, is the week value the daily registrations here
        // pass.
        int days = target.AddDays(1).DayOfWeek == DayOfWeek.Sunday ? 2 : 1;
        int week = (int)target.AddDays(days).DayOfWeek;

        push.RegisterRepeatLocalPush(40, "t", "c", target.Hour, target.Minute, week, 1000);
        // With days = 1 at second 30: (7200 - 30 + 86400) * 1000 = 93,570,000 ms.
        long expected = (7200 - now.Second + days * 86400L) * 1000L;
        Assert.InRange(Find(40).DelayMs, expected - 2000, expected + 1000);
        // An hour already past today goes to tomorrow.
        push.RegisterRepeatLocalPush(41, "t", "c", now.AddHours(-2).Hour, now.Minute, 0, 1000);
        // At second 0 this is 79,200,000 ms, or twenty-two hours.
        long back = (86400 - 7200 - now.Second) * 1000L;
        Assert.InRange(Find(41).DelayMs, back - 2000, back + 1000);
        push.CancelLocalPushById(40);
        push.CancelLocalPushById(41);
    }
}

[Collection("engine")]
public class PushLuaTests
{
    [Fact]
    public void LuaSetsServerTimeAndRegistersPushesThroughTheWrap()
    {
        WidgetGameStart.Ensure();
        LuaFramework.LuaManager lua = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr");
        NotificationManager.CancelAll();

        string script = System.IO.File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "Lua", "widget_servertime.lua"));
        string answer = (string)lua.DoString(script)[0];

        // The script's answer is separated by pipes; the seconds in its clock field are left free.
        Assert.Matches(@"^8\|5\|3\|14:59:\d\d\|2024-3-1 14:0$", answer);
        ScheduledNotification weekly = NotificationManager.Scheduled.Find(entry => entry.Id == 50);
        Assert.Equal(604800000L, weekly.IntervalMs);
        Assert.InRange(weekly.DelayMs, 1000L, 86400000L);
        Assert.Single(NotificationManager.Scheduled);
        NotificationManager.CancelAll();
    }
}
