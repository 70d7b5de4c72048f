// Stand-in for the Android local-notification plug-in's NotificationManager (records schedules, no device).
using System;
using System.Collections.Generic;

public class ScheduledNotification
{
    public int Id;
    public Notification Notification;
    public long DelayMs;
    public long IntervalMs;
}

public static class NotificationManager
{
    public static readonly List<ScheduledNotification> Scheduled = new List<ScheduledNotification>();

    public static void ShowNotification(int id, Notification notification, long delayMs, long intervalMs)
    {
        Cancel(id);
        ScheduledNotification entry = new ScheduledNotification();
        entry.Id = id;
        entry.Notification = notification;
        entry.DelayMs = delayMs;
        entry.IntervalMs = intervalMs;
        Scheduled.Add(entry);
    }

    public static void Cancel(int id)
    {
        Scheduled.RemoveAll(entry => entry.Id == id);
    }

    public static void CancelAll()
    {
        Scheduled.Clear();
    }
}
