// Stand-in for the HWInfo hardware-information plug-in (plain .NET, fixed answers, no device).
using System;

public static class HWInfo
{
    public static string getCpuName()
    {
        return string.Empty;
    }

    public static string getCpuCurFre()
    {
        return "0";
    }

    public static int getCpuCoreNumber()
    {
        return Environment.ProcessorCount;
    }

    public static string getCpuMaxFre()
    {
        return "0";
    }

    public static long getRomTotleMemSize()
    {
        return 0L;
    }

    public static long getRoamAvaliableMemSize()
    {
        return 0L;
    }
}
