/*
 * Tallies per-hero win statistics across repeated simulated battles and writes them to text
 * reports. After each battle, UpdateData walks the BattleLogic unit list and credits every hero
 * unit through refreshData, which finds or creates that hero's BattleTestData row by ResID. Heroes
 * on the player's faction get the passed result and the other side gets its opposite. Every 50
 * battles the cumulative rows are saved under a name built from the first battle's timestamp,
 * while EndsInADraw writes a separate snapshot of both lineups and their survivors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleTestFightDataManager : Singleton<BattleTestFightDataManager>
{
    /// <summary>
    /// Counts UpdateData calls since the last ReInit. It triggers the first-run timestamp, a log
    /// line every 10 battles and a report every 50.
    /// </summary>
    public int totleTimes = 0;

    /// <summary>
    /// Holds one row per distinct hero ResID, because refreshData searches for an existing row
    /// before adding one.
    /// </summary>
    public List<BattleTestData> dataList = new List<BattleTestData>();

    /// <summary>
    /// Timestamp of the run's first battle, shared by every periodic report file so that they sort
    /// together.
    /// </summary>
    private string firstTime = string.Empty;

    /// <summary>
    /// Folder prefix that file names are appended to directly, so it must end with a slash.
    /// </summary>
    public string resDataFileName = Application.dataPath + "/Documents/";

    public void ReInit()
    {
        totleTimes = 0;
        dataList.Clear();
    }
    public void UpdateData(bool bsuccess)
    {
        // Incremented before the checks below, so the first call sees 1 and sets firstTime.
        totleTimes++;
        for (int i = 0; i < Singleton<BattleLogic>.Instance.battleUnitList.Count; i++)
        {
            Unit unit = Singleton<BattleLogic>.Instance.battleUnitList[i];
            if (unit.UnitType != EUnitType.Hero)
                continue;
            if (unit.GetFactionType() == EFactionType.Faction_hero)
            {
                refreshData(unit, bsuccess);
            }
            else
            {
                // Enemy-side heroes record the inverted outcome, so a player win counts as a loss
                // for each of them.
                refreshData(unit,!bsuccess);
            }
        }

        if (totleTimes == 1)
        {
            firstTime = System.DateTime.Now.ToString();
            // Replacing slashes, spaces and colons makes the date text usable in a file name; the
            // exact shape depends on the culture's date format.
            firstTime = firstTime.Replace("/", "_");
            firstTime = firstTime.Replace(" ", "_");
            firstTime = firstTime.Replace(":", "_");
            
        }

        if (totleTimes % 10 == 0)
        {
            Debug.LogError("次数=" + totleTimes);
        }
        if (totleTimes % 50 == 0)
        {
            // For example, the 100th battle writes prefix + firstTime + "_100.txt". Each report is
            // a new file holding totals for the whole run.
            string resDataName = resDataFileName + firstTime + "_" + totleTimes + ".txt";

            string ret ="总模拟次数：" + totleTimes + "\r\n";


            ret += "测试英雄数量：" + dataList.Count+"\r\n";

            for (int i = 0; i < dataList.Count; i++)
            {
                BattleTestData Data = dataList[i];
                
                // Gives a percentage with one truncated decimal: 7 wins in 9 games gives 7000/9 =
                // 777.7, then 777, then 77.7. Times is never 0 here because rows are created with
                // Times = 1.
                float winRate = (int)(Data.SuccessTimes * 1000f / Data.Times)/10.0f;

                int LeaderPlayTimes = Data.LeaderSuccessTimes + Data.LeaderFailTimes;
                // When a hero never led, this divides 0 by 0, and the check below discards that
                // value by forcing the rate to 0.
                float leaderWinRate = (int)(Data.LeaderSuccessTimes * 1000f / LeaderPlayTimes)/10.0f;
                if (LeaderPlayTimes == 0)
                    leaderWinRate = 0;

                ret += "ID:" + Data.id + " " + Data.name + " 比赛次数：" + Data.Times + "  胜率：" + winRate + "  队长次数:" + LeaderPlayTimes + "  队长胜率：" + leaderWinRate + "\r\n"; 
            }

            FileUtils.SaveStringFile(resDataName, ret);
        }
    }

    /// <summary>
    /// Records one battle for a hero. Losses are only implied as Times minus SuccessTimes, but
    /// leader games track wins and fails separately because they are a subset of all games.
    /// </summary>
    void refreshData(Unit unit,bool bSuccess)
    {
        int index = 0;
        for (index = 0; index < dataList.Count; index++)
        {
            if (dataList[index].id == unit.ResID)
            {
                dataList[index].Times++;
                
                if (bSuccess)
                {
                    dataList[index].SuccessTimes++;
                    if (unit.BTeamLader)
                    {
                        dataList[index].LeaderSuccessTimes ++ ;
                    }
                }
                else
                {
                    if (unit.BTeamLader)
                    {
                        dataList[index].LeaderFailTimes++;
                    }
                }

                // Returning here skips the creation path, so the index check below holds whenever
                // it is reached.
                return;
            }
        }

        if (index >= dataList.Count)
        {
            BattleTestData BTD = new BattleTestData();
            BTD.id = unit.ResID;
            // The display name is captured only when the row is created.
            BTD.name = unit.m_HeroConfig.Name;
            BTD.Times = 1;

            if (bSuccess)
            {
                BTD.SuccessTimes = 1;
                if (unit.BTeamLader)
                {
                    BTD.LeaderSuccessTimes = 1;
                }
            }
            else
            {
                if (unit.BTeamLader)
                {
                    BTD.LeaderFailTimes = 1;
                }
            }
            dataList.Add(BTD);
        }
    }

    /// <summary>
    /// Writes a one-off report for a drawn battle without touching the statistics. The file name
    /// combines the current time, the battle count and a draw tag.
    /// </summary>
    public void EndsInADraw()
    {
        string hero = string.Empty;
        string enemy = string.Empty;   
        string heroAlive = string.Empty;
        string enemyAlive = string.Empty;
        for (int i = 0; i < Singleton<BattleLogic>.Instance.battleUnitList.Count; i++)
        {
            Unit unit = Singleton<BattleLogic>.Instance.battleUnitList[i];
            if (unit.UnitType != EUnitType.Hero)
                continue;

            if (unit.GetFactionType() == EFactionType.Faction_hero)
            {
                hero += "ID:" + unit.ResID + " name:" + unit.m_HeroConfig.Name;

            }
            else
            {
                 enemy += "ID:" + unit.ResID + " name:" + unit.m_HeroConfig.Name;
            }

            if (!unit.isDeath())
            {
                if (unit.GetFactionType() == EFactionType.Faction_hero)
                {
                    // Remaining HP is written as a percentage, so 300 of 1200 gives 25.
                    heroAlive += "ID:" + unit.ResID + " name:" + unit.m_HeroConfig.Name + " 剩余血量:" + unit.HP * 100f / unit.MaxHP + "\r\n";
                }
                else
                {
                    enemyAlive += "ID:" + unit.ResID + " name:" + unit.m_HeroConfig.Name + " 剩余血量:" + unit.HP * 100f / unit.MaxHP + "\r\n";
                }
            }
        }
        string time = System.DateTime.Now.ToString();
        time = time.Replace("/", "_");
        time = time.Replace(" ", "_");
        time = time.Replace(":", "_");
        string resDataName = resDataFileName + time +"_"+totleTimes+ "_平局.txt";
        string ret = "我方阵容：\r\n" + hero + "\r\n敌方阵容：\r\n" + enemy + "\r\n";

        ret += "我方存活信息:\r\n" + heroAlive + "\r\n敌方存活信息:\r\n" + enemyAlive;
        FileUtils.SaveStringFile(resDataName, ret);
    }
}
