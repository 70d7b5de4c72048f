/*
 * Tracks server time from one sync. SetServerTime stores the server timestamp, its zone and the
 * device uptime in seconds. GetCurrentServerTime adds the uptime elapsed since that sync. The date
 * helpers shift that value by a fixed constant and a zone-based offset, turn it into a DateTime
 * counted from 1970-01-01, and read the weekday, month or seconds left in the day from it. All of
 * them expect SetServerTime to have run first.
 */
using UnityEngine;

// time = 时间戳
// second 指的是时间戳中秒数的部分
public class ServerTimeManager : Singleton<ServerTimeManager> {
    private int ServerTime;
    private int ServerZone;
    private int localTime;

    public ServerTimeManager() { }
    public void SetServerTime(int servertime, int timezone)
    {
        ServerTime = servertime;
        ServerZone = timezone;
        // TickCount is milliseconds since system start. Integer division keeps whole seconds, so
        // elapsed time moves in one-second steps.
        localTime = System.Environment.TickCount / 1000;
    }

    public int GetServerZone()
    {
        return ServerZone;
    }

    public int GetCurrentServerTime()
    {
        // Example: a sync at ServerTime 5000 with uptime 120 s, read at uptime 150 s, returns
        // 5030.
        return ServerTime + (System.Environment.TickCount / 1000 - localTime);
    }

    public int GetWeekDay()
    {
        

        int nowSeconds = System.Environment.TickCount / 1000;
        long localTimeStamp = (nowSeconds - localTime) + 946598400 + ServerTime + 3600*(ServerZone - 5);    //Unix时间戳
        System.DateTime timeStamp = GetDateTimeBySeconds(localTimeStamp);    //转换后的时间格式
        return CaculateWeekDay(timeStamp.Year, timeStamp.Month, timeStamp.Day);
    }

    //获取当天剩余的时间
    public string GetTodayLastTime()
    {
        int nowSeconds = System.Environment.TickCount / 1000;
        long localTimeStamp = (nowSeconds - localTime) + 946598400 + ServerTime + 3600 * (ServerZone - 5);    //Unix时间戳
        System.DateTime timeStamp = GetDateTimeBySeconds(localTimeStamp);    //转换后的时间格式
        int currentTime = timeStamp.Hour * 60 * 60 + timeStamp.Minute * 60 + timeStamp.Second;
        // Example: at 22:58:55 on the shifted clock, currentTime is 82735 and lastSec = 86400 -
        // 82735 = 3665, which is formatted below as 01:01:05.
        int lastSec = 24 * 60 * 60 - currentTime;
        string lastTimeAspect = string.Empty;
        // 小时
        int hour = lastSec / 3600;
        if (hour < 10)
            lastTimeAspect += "0" + hour + ":";
        else
            lastTimeAspect += hour + ":";
        // 分钟
        int minute = (lastSec % 3600) / 60;
        if (minute < 10)
            lastTimeAspect += "0" + minute + ":";
        else
            lastTimeAspect += minute + ":";

        int second = lastSec % 60;
        if (second < 10)
            lastTimeAspect += "0" + second;
        else
            lastTimeAspect += second;
        
        return lastTimeAspect;
    }

    //获取当天剩余的时间秒数
    public int GetTodayLastSecond()
    {
        int nowSeconds = System.Environment.TickCount / 1000;
        long localTimeStamp = (nowSeconds - localTime) + 946598400 + ServerTime + 3600 * (ServerZone - 5);    //Unix时间戳
        System.DateTime timeStamp = GetDateTimeBySeconds(localTimeStamp);    //转换后的时间格式
        int currentTime = timeStamp.Hour * 60 * 60 + timeStamp.Minute * 60 + timeStamp.Second;
        return 24 * 60 * 60 - currentTime;
    }

    //获取当天刷新的时间戳
    public int GetTodayTimeStamp()
    {

        // Adds the seconds left in the shifted day to the current server time, giving the server
        // timestamp at which that day ends.
        return GetCurrentServerTime() + GetTodayLastSecond();
    }

    /// <summary>
    /// 计算星期几
    /// </summary>
    /// <param name="y"></param>
    /// <param name="m"></param>
    /// <param name="d"></param>
    /// <returns></returns>
    private int CaculateWeekDay(int y, int m, int d)
    {
        // January and February are counted as months 13 and 14 of the previous year.
        if (m == 1) { m = 13; y--; }
        if (m == 2) { m = 14; y--; }
        // Returns 1 for Monday through 7 for Sunday. For 2024-01-01, m = 13 and y = 2023 give a
        // sum of 2548; 2548 % 7 = 0, so the result is 1, a Monday.
        return (d + 2 * m + 3 * (m + 1) / 5 + y + y / 4 - y / 100 + y / 400) % 7 + 1;
    }

    //UTC秒数 ->年月
    private System.DateTime GetDateTimeBySeconds( double seconds)
    {
        // The parsed start carries no time zone, so adding the seconds gives the shifted clock
        // directly, with no local conversion.
        System.DateTime startTime = System.DateTime.Parse(System.DateTime.Now.ToString("1970-01-01 00:00:00"));
        //在时间戳上加上秒数，就得到了时间
        return startTime.AddSeconds(seconds);
    }

    //获取当前是几月
    public int GetCurrentMonth()
    {
        int nowSeconds = System.Environment.TickCount / 1000;
        long localTimeStamp = (nowSeconds - localTime) + 946598400 + ServerTime + 3600 * (ServerZone - 5);    //Unix时间戳
        System.DateTime timeStamp = GetDateTimeBySeconds(localTimeStamp);    //转换后的时间格式
        return timeStamp.Month; 
    }
    //获取客户端日期
    public int GetClientDay()
    {
        // Reads the device's local clock, not the server clock.
        return System.DateTime.Now.Day;
    }
    //获取年月日
    public int[] GetDataTimeInfo(int second)
    {
        // Converts the given seconds with the full ServerZone in hours and no elapsed uptime. The
        // result holds year, month, day, hour and minute in that order.
        long localTimeStamp = second + 946598400 + 3600 * ServerZone;    //Unix时间戳
        System.DateTime timeStamp = GetDateTimeBySeconds(localTimeStamp);    //转换后的时间格式
        int[] dateParts = new int[5];
        dateParts[0] = timeStamp.Year;
        dateParts[1] = timeStamp.Month;
        dateParts[2] = timeStamp.Day;
        dateParts[3] = timeStamp.Hour;
        dateParts[4] = timeStamp.Minute;
        return dateParts;
    }
}
