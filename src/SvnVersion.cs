/// <summary>
/// 客户端程序版本号（打包时的 SVN 版本），下载目录与版本校验使用
/// </summary>
public static class SvnVersion
{
    public static int SvnVersionID = 1;
}
