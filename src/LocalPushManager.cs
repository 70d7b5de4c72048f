/*
 * Schedules the game's local notifications through NotificationManager. These are three daily
 * reminders at fixed clock times, weekly reminders on set weekdays, and a chain of one-shot
 * messages at growing delays from now. GetInstance finds or adds a single component on the AppMain
 * object and caches it. SetLocalPush sets the flags that RegisterPush reads, or uses codes 100 and
 * 200 to register, cancel or test. Every registration ends in NotificationManager.ShowNotification
 * with an id, a Notification from CreateNotification, a first delay in milliseconds and a repeat
 * interval. DelayTime turns a clock time and an optional weekday into that delay.
 */
using System;
using UnityEngine;


public class LocalPushManager : MonoBehaviour
{
    private static LocalPushManager _instance = null;
    /// <summary>
    /// Searches for AppMain by name only on the first call, or after the cached component has been
    /// destroyed. It reuses a LocalPushManager already on that object or adds one, so later calls
    /// return the same component.
    /// </summary>
    public static LocalPushManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = GameObject.Find("AppMain").GetComponent<LocalPushManager>();
            if (_instance == null)
            {
                _instance = GameObject.Find("AppMain").AddComponent<LocalPushManager>();
            }
        }
        return _instance;
    }

    /// <summary>
    /// These are the ids handed to NotificationManager.ShowNotification and Cancel. 1 to 9 are the
    /// repeating pushes and 10 to 26 the one-shot offline chain. SetLocalPush also reuses the
    /// values 1 to 3 as switch codes.
    /// </summary>
    private const int PHYSICAL_EVERY_DAY_9 = 1;         //9点体力
    private const int PHYSICAL_EVERY_DAY_12 = 2;        //14点体力
    private const int PHYSICAL_EVERY_DAY_21 = 3;        //21点体力
    private const int GUILD_TUES_1 = 4;         // 周二工會戰
    private const int GUILD_TUES_2 = 5;         // 周二工會戰
    private const int GUILD_THUR_1 = 6;         // 周四工會戰
    private const int GUILD_THUR_2 = 7;         // 周四工會戰
    private const int GUILD_STAU_1 = 8;         // 周六工會戰
    private const int GUILD_STAU_2 = 9;         // 周六工會戰

    private const int OffLineId_30m = 10;       //OFFLINE本地推送  30分钟
    private const int OffLineId_1h = 11;        //OFFLINE本地推送  1小时
    private const int OffLineId_3h = 12;        //OFFLINE本地推送  3小时
    private const int OffLineId_6h = 13;        //OFFLINE本地推送  6小时
    private const int OffLineId_12h = 14;       //OFFLINE本地推送  12小时
    private const int OffLineId_1d = 15;        //OFFLINE本地推送  1天
    private const int OffLineId_2d = 16;        //OFFLINE本地推送  2天
    private const int OffLineId_3d = 17;        //OFFLINE本地推送  3天
    private const int OffLineId_4d = 18;        //OFFLINE本地推送  4天
    private const int OffLineId_5d = 19;        //OFFLINE本地推送  5天
    private const int OffLineId_6d = 20;        //OFFLINE本地推送  6天
    private const int OffLineId_7d = 21;        //OFFLINE本地推送  7天
    private const int OffLineId_16d = 22;        //OFFLINE本地推送  16天
    private const int OffLineId_30d = 23;            //OFFLINE本地推送  30天
    private const int OffLineId_45d = 24;         //OFFLINE本地推送  45天
    private const int OffLineId_60d = 25;         //OFFLINE本地推送  60天
    private const int OffLineId_90d = 26;          //OFFLINE本地推送  90天


    /// <summary>
    /// Durations are in seconds. NotificationManager is always given milliseconds, so every caller
    /// or RegisterOnceLocalPush multiplies by 1000.
    /// </summary>
    private const long HOUR_S = 3600;   // 一小时算几秒
    private const long DAY_S = 3600 * 24;
    private const long WEEK_S = DAY_S * 7;

    /// <summary>
    /// These switches are read only when RegisterPush runs. Changing one affects the next
    /// registration and does not remove pushes that are already scheduled.
    /// </summary>
    private bool physical_get = true;   //获得体力提示开关
    private bool physical_full = true;  //体力满提示开关
    private bool guild = true;          //工會戰提示开关

    /// <summary>
    /// 设置本地提务开关
    /// 由Romote调用
    /// </summary>
    /// <param name="type">本地推送类型， 根据type进行增删改查提示信息，type精确到分钟， 每天的该开关统一由此管理</param>
    /// <param name="state"> 本地推送开关状态。true 发送  false删除该本地推送</param>
    public void SetLocalPush(int type, bool state)
    {
        // Codes 1 to 3 only store a flag. 100 with true schedules the daily and weekly set, 100
        // with false cancels every local notification, and 200 starts the test push. Any other
        // code does nothing.
        if (type == PHYSICAL_EVERY_DAY_9) // 只有特定的选项是带开关的推送
            physical_get = state;
        else if(type == PHYSICAL_EVERY_DAY_12)
            physical_full = state;
        else if(type == PHYSICAL_EVERY_DAY_21)
            guild = state;
        else if(type == 100)    // 关闭所有本地推送通知
        {
            if (state)
            {
                RegisterPush();
            }
            else
            {
                CancelAllLocalPush();
            }
        }else if(type == 200)
        {
            RetisterTestPush();
        }
    }

    //手机重新回到前台
    void OnApplicationFocus(bool hasFocus)
    {
    }

    /// <summary>
    /// 关闭所有本地推送通知
    /// </summary>
    private void CancelAllLocalPush()
    {
        NotificationManager.CancelAll(); 
    }

    /// <summary>
    /// 以每隔十秒钟推送一次的形式进行测试
    /// </summary>
    private void RetisterTestPush()
    {
        // Uses id 100, outside the 1 to 26 range, and repeats every 10 * 1000 ms. Because the
        // minute is shifted by 60 within the current hour, the first fire comes about an hour
        // later: at 10:15:20 the delay is (75 - 15) * 60 - 20 = 3580 s.
        RegisterRepeatLocalPush(100, "local 测试", "每隔十秒发一次", DateTime.Now.Hour, DateTime.Now.Minute + 60, 0, 10 * 1000);
    }


    /// <summary>
    /// 游戏开启后 进行推送的注册
    /// </summary>
     public void RegisterPush()
     {
         // The daily pushes repeat every DAY_S * 1000 = 86,400,000 ms. Each first fire is the next
         // 9:00, 14:00 or 21:00, today if that time is still ahead.
         if (physical_get)
         {
             RegisterRepeatLocalPush(PHYSICAL_EVERY_DAY_9, "9時の体力よ", "受取は12時まで。忘れないでね", 9, 0, 0, DAY_S * 1000L);
             RegisterRepeatLocalPush(PHYSICAL_EVERY_DAY_12, "14時の体力よ", "受取は18時まで。早く来てね", 14, 0, 0, DAY_S * 1000L);
             RegisterRepeatLocalPush(PHYSICAL_EVERY_DAY_21, "21時の体力よ", "受取は24時まで。夜はまだまだこれからよ", 21, 0, 0, DAY_S * 1000L);
         }

        // Weekdays 2, 4 and 6 use System.DayOfWeek numbering: Tuesday, Thursday and Saturday. Each
        // first fire is 19:30 or 20:10 on the next such day, today included if the time is ahead,
        // and repeats every WEEK_S * 1000 = 604,800,000 ms.
        if (guild)
        {
            RegisterRepeatLocalPush(GUILD_TUES_1, "※ラグナロク第一戦※", "火曜日の第一戦！19:40からです！", 19, 30, 2, WEEK_S * 1000L);    
            RegisterRepeatLocalPush(GUILD_TUES_2, "※ラグナロク第二戦※", "火曜日の第二戦！20:20からです！", 20, 10, 2, WEEK_S * 1000L);

            RegisterRepeatLocalPush(GUILD_THUR_1, "※ラグナロク第一戦※", "木曜日の第一戦！19:40からです！", 19, 30, 4, WEEK_S * 1000L);
            RegisterRepeatLocalPush(GUILD_THUR_2, "※ラグナロク第二戦※", "木曜日の第二戦！20:20からです！", 20, 10, 4, WEEK_S * 1000L);

            RegisterRepeatLocalPush(GUILD_STAU_1, "※ラグナロク第一戦※", "土曜日の第一戦！19:40からです！", 19, 30, 6, WEEK_S * 1000L);
            RegisterRepeatLocalPush(GUILD_STAU_2, "※ラグナロク第二戦※", "土曜日の第二戦！20:20からです！", 20, 10, 6, WEEK_S * 1000L);
        }
     }

     /// <summary>
     /// 游戏未开启（offline）进行推送的注册
     /// </summary>
     public void RegisterOffLinePush()
     {
         // Each entry fires once, its delay in seconds counted from this call, and
         // RegisterOnceLocalPush converts it to milliseconds. The titles are empty strings and
         // only the content differs.
         RegisterOnceLocalPush(OffLineId_30m, string.Empty, "ボスを討伐してアイテムをゲットしよう！", 30 * 60, -1);
         RegisterOnceLocalPush(OffLineId_1h, string.Empty, "体力が回復しています！世界の危機を救おう！", HOUR_S, -1);
         RegisterOnceLocalPush(OffLineId_3h, string.Empty, "コロッセオでライバルが待っている！ナンバー１は君だ！", 3*HOUR_S, -1);      // 下一个是6小时
         RegisterOnceLocalPush(OffLineId_6h, string.Empty, "体力が満タンになっています！さぁバトルをしよう！", 6*HOUR_S, -1);
         RegisterOnceLocalPush(OffLineId_12h, string.Empty, "緊急指令！ドリフターズが出現中！", 12*HOUR_S, -1);
         RegisterOnceLocalPush(OffLineId_1d, string.Empty, "ミッションをクリアして仲間を強化しよう", DAY_S, -1);
         RegisterOnceLocalPush(OffLineId_2d, string.Empty, "イベントページは確認しているかな？", 2*DAY_S, -1);
         RegisterOnceLocalPush(OffLineId_3d, string.Empty, "アスガルドでは毎日ボスが出没中！", 3*DAY_S, -1);
         RegisterOnceLocalPush(OffLineId_4d, string.Empty, "アリス。どうしたの？私でよかったら話を聞くわよ。", 4*DAY_S, -1);
         RegisterOnceLocalPush(OffLineId_5d, string.Empty, "俺だ。ラースだ。どうしたんだ？とりあえず待ってるぞ。", 5*DAY_S, -1);
         RegisterOnceLocalPush(OffLineId_6d, string.Empty, "ククク…やはり人間ではこの俺様の様にはなれないのだな。", 6*DAY_S, -1);
         RegisterOnceLocalPush(OffLineId_7d, string.Empty,"あ…兄貴！まずいっす！やつらがうちらのシマに攻めてきました！", WEEK_S, -1);
         RegisterOnceLocalPush(OffLineId_16d, string.Empty, "同期中・・・データ転送開始・・・アプリ内でメールを確認せよ", 16*DAY_S, -1);
         RegisterOnceLocalPush(OffLineId_30d, string.Empty, "おめでとうございます！すぐにメールボックスを確認してください！", 30*DAY_S, -1);
         RegisterOnceLocalPush(OffLineId_45d, string.Empty, "世界政府より伝令。", 45*DAY_S, -1);
         RegisterOnceLocalPush(OffLineId_60d, string.Empty, "新キャラ登場！図鑑でチェックしよう！", 60*DAY_S, -1);
         RegisterOnceLocalPush(OffLineId_90d, string.Empty, "お兄ちゃん…お姉ちゃん…アリーチェは待っているからね。", 90*DAY_S, -1);
     }

   /// <summary>
   /// 在游戏开启后 取消骗人的提示函数
   /// </summary>
     public void CancelLocalPush()
     {
     }

     void Start() 
     {
     }

     /// <summary>
     /// 注册每天定时的通知推送
     /// </summary>
     /// <param name="id">本地id</param>
     /// <param name="title">标题</param>
     /// <param name="content">内容</param>
     /// <param name="hour">整点</param>
     /// <param name="minute">分钟</param>
     /// <param name="week">星期几</param>
     /// <param name="interval">间隔多少时间</param>
     public void RegisterRepeatLocalPush(int id, string title, string content, int hour, int minute, int week, long interval)
     {
         // hour, minute and week feed DelayTime for the first fire only. interval is passed
         // through unchanged, so callers supply milliseconds.
         Notification notification = CreateNotification(title, content, hour, minute);
         NotificationManager.ShowNotification(id, notification, DelayTime(hour, minute, week), interval);
     }

     /// <summary>
     /// 注册单次瞬时推送
     /// </summary>
     /// <param name="id">本地id</param>
     /// <param name="title">标题</param>
     /// <param name="content">内容</param>
     /// <param name="OfflineTime">最终推送时间</param>
     /// <param name="interval">间隔多少时间-1为单次推送</param>
     public void RegisterOnceLocalPush(int id, string title, string content, long OfflineTime, long interval)
     {
         // OfflineTime is seconds from now and is converted here, for example 30 * 60 = 1800 s
         // becomes 1,800,000 ms. No clock time is involved, so hour and minute are given as 0.
         Notification notification = CreateNotification(title, content, 0, 0);
         NotificationManager.ShowNotification(id, notification, OfflineTime * 1000L, interval);
     }


     /// <summary>
     /// 删除指定id的推送
     /// </summary>
     /// <param name="id">指定的推送id</param>
     public void CancelLocalPushById(int id)
     {
         NotificationManager.Cancel(id);
     }

     /// <summary>
     /// Schedules a single notification at the next hour:minute: today if still ahead, otherwise
     /// tomorrow. No weekday is applied and the interval is -1.
     /// </summary>
     public void RegisterLocalPush(int id, string title, string content, int hour, int minute)
     {
         Notification notification = CreateNotification(title, content, hour, minute);
         NotificationManager.ShowNotification(id, notification, DelayTime(hour, minute), -1);
     }

     /// <summary>
     /// 创建本地推送参数
     /// </summary>
     /// <param name="title">推送信息主题</param>
     /// <param name="content">推送信息内容</param>
     /// <param name="hour">指定小时推送</param>
     /// <param name="minute">执行分钟推送</param>
     /// <returns></returns>
     private Notification CreateNotification(string title, string content, int hour, int minute)
     {
         // Every notification gets the same sound, vibration pattern, red light, non-sticky
         // setting and SetWhen(0). Only the title and content vary between callers.
         Notification notification = new Notification(title, content);
         notification.EnableSound(true);
         notification.SetVibrate(new long[] { 200, 100, 100, 200, 200, 100 });
         notification.SetLights(new UnityEngine.Color32(255, 0, 0, 255), 500, 500);
         notification.SetSticky(false);
         notification.SetWhen(0);
         return notification;
     }

     /// <summary>
     /// 根据当前的时间显示推送时间
     /// </summary>
     /// <param name="hour">当前的小时</param>
     /// <param name="minute">起止的分钟池</param>
     /// <returns>延迟时间</returns>
     private long DelayTime(int hour, int minute ,int week = 0 )
     {
         // Computes seconds until the next hour:minute on the device's local clock, then adds
         // whole days to reach the requested weekday, and returns milliseconds. isToday records
         // whether the target time is still ahead today, which changes how many days the weekday
         // step adds.
         long delayTime = 0;
         int currentHour = DateTime.Now.Hour;//当前的小时啊
         int currentMinute = DateTime.Now.Minute;//当前分钟
         int currentSecond = DateTime.Now.Second;//当前秒

         int currentDayOfWeek = (int)DateTime.Now.DayOfWeek;
         bool isToday = false;

         // Example of a later hour today: at 10:15:20 for 14:30 the delay is (14 - 10) * 3600 - 15
         // * 60 - 20 + 30 * 60 = 15280 s, which is 4 h 14 min 40 s.
         if (currentHour < hour)
         {
             //如果小于一点，1： 30 ：30 = 0：30：30 + （1 - 0）*3600 - 30*60 + 0*60 *1000 ms
             delayTime = (hour - currentHour) * HOUR_S - currentMinute * 60 - currentSecond + minute * 60;
             isToday = true;
         } else if(currentHour == hour)
         {
             // When hour and minute both equal the current time, control goes to the else branch
             // and the push moves to tomorrow. At 14:30:05 for 14:30 the delay is 86400 - 0 - 5 =
             // 86395 s.
             if(currentMinute < minute)
             {
                 delayTime = (minute - currentMinute) * 60 - currentSecond;    // 秒延迟
                 isToday = true;
             }else
             {
                 delayTime = DAY_S - (currentMinute - minute) * 60 -  currentSecond;       // 秒延迟 即推送时间为第二天的这个时候了
                 isToday = false;
             }
         }else
         {
             //如果大于一点， : 15:10 , 配置为14:30:22 = 18000 - (15 - 14)*3600 + 10*60 + + 22 +minute*60
             delayTime = DAY_S - (currentHour - hour) * HOUR_S - currentMinute * 60 - currentSecond + minute * 60;
             // Reached when the target hour has already passed today. At 15:10:22 for 14:30 the
             // delay is 86400 - 3600 - 600 - 22 + 1800 = 83978 s, which lands at 14:30 tomorrow.
             isToday = false;
         }

         // 如果有星期天数的配置
         if (week != 0)
         {
             // week uses System.DayOfWeek numbers, but 0 means no weekday, so this step never
             // targets Sunday. When isToday is true the base delay ends today, so the full day
             // distance is added. Otherwise the base already ends tomorrow and one day fewer is
             // added.
             int delayDay = 0;
             if (isToday)       // 如果今天是推送日
             {
                // Example: Monday (1) at 10:00:00 for Tuesday (2) at 19:30 gives 34200 s plus 1 *
                // 86400, which is 120600 s.
                if (week >= currentDayOfWeek)   // 后面几周
                {
                    delayDay = week - currentDayOfWeek;
                }else       // 前面几周
                {
                    // Example: Saturday (6) at 10:00 for Tuesday (2) at 19:30 adds 7 - 6 + 2 = 3
                    // days, landing on Tuesday.
                    delayDay = 7 - currentDayOfWeek + week;
                }
             }else      // 今天不是推送日
             {
                if (week == currentDayOfWeek)
                {
                    // Same weekday with the time already passed: the base reaches tomorrow, and 6
                    // more days make exactly one week.
                    delayDay = 6;
                }else if (week >= currentDayOfWeek)
                {
                    // Example: Monday 21:00:00 for Tuesday 19:30 gives a base of 81000 s and
                    // delayDay 2 - 1 - 1 = 0, which lands on Tuesday.
                    delayDay = week - currentDayOfWeek - 1;
                }else
                {
                    // Example: Saturday (6) after the time for Tuesday (2) adds 7 - 6 - 1 + 2 = 2
                    // days on top of tomorrow, which is Tuesday.
                    delayDay = 7 - currentDayOfWeek - 1 + week;
                }
             }
             delayTime += delayDay * DAY_S;     // 加上延迟的天数
         }

         // Every branch above works in seconds; the conversion to milliseconds happens only here.
         delayTime *= 1000;

         return delayTime;
     }
}
