/// <summary>
/// Holds counts of battle runs, successes, and leader successes and failures, per id and name.
/// </summary>
public class BattleTestData
{
    public int id;
    public string name;
    public int Times;
    public int SuccessTimes;
    public int LeaderSuccessTimes;
    public int LeaderFailTimes;
}
