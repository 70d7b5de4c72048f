// Stand-in for the device performance-rank plug-in (plain .NET, fixed answers, no device).
using System;

public class Performance
{
    public static readonly Performance defaultPerformance = new Performance();

    public int getRank()
    {
        return 0;
    }

    public string getRankInString()
    {
        return string.Empty;
    }
}
