/*
 * Checks ServerTimeManager's calendar getters after SetServerTime. ServerSeconds turns a UTC wall
 * clock into the manager's second count, and each getter works in the zone passed with it.
 */
using System;
using Xunit;

public class ServerTimeManagerTests
{
    /// <summary>
    /// Subtracted from Unix seconds, because the manager counts from this offset rather than from
    /// the Unix epoch.
    /// </summary>
    private const long Shift = 946598400;

    private static int ServerSeconds(DateTime wallClock)
    {
        return (int)(new DateTimeOffset(wallClock, TimeSpan.Zero).ToUnixTimeSeconds() - Shift);
    }

    [Fact]
    public void GettersFollowTheServerTimeAndZone()
    {
        ServerTimeManager time = ServerTimeManager.Instance;
        // At zone 8, 06:00:30 UTC is 14:00:30 on Friday, 1 March. That gives weekday 5, month 3,
        // and hour 14 in GetDataTimeInfo.
        time.SetServerTime(ServerSeconds(new DateTime(2024, 3, 1, 6, 0, 30)), 8);

        Assert.Equal(8, time.GetServerZone());
        Assert.Equal(5, time.GetWeekDay());
        Assert.Equal(3, time.GetCurrentMonth());
        // A two-second range is accepted here rather than one exact value.
        Assert.InRange(time.GetTodayLastSecond(), 15 * 3600 - 32, 15 * 3600 - 30);
        Assert.StartsWith("14:59:", time.GetTodayLastTime());
        Assert.Equal(new[] { 2024, 3, 1, 14, 0 }, time.GetDataTimeInfo(ServerSeconds(new DateTime(2024, 3, 1, 6, 0, 30))));
    }

    [Fact]
    public void WeekDayInJanuaryAndFebruary()
    {
        ServerTimeManager time = ServerTimeManager.Instance;
        time.SetServerTime(ServerSeconds(new DateTime(2024, 1, 1, 12, 0, 0)), 5);
        // 17:00 in zone 5 on 1 January 2024 is a Monday, reported as 1.
        Assert.Equal(1, time.GetWeekDay());
        time.SetServerTime(ServerSeconds(new DateTime(2023, 2, 26, 12, 0, 0)), 5);
        // 26 February 2023 is a Sunday, which the getter numbers 7 rather than 0.
        Assert.Equal(7, time.GetWeekDay());
    }
}
