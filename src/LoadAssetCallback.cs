/// <summary>
/// WWW 方式加载 AssetBundle 的一次请求：完成回调、进度回调和参数
/// </summary>
public class LoadAssetCallback
{
    /// <summary>
    /// finishCallback receives the loaded WWW, progressCallback receives the progress, and param is
    /// handed back to both unchanged.
    /// </summary>
    public LoadLocalAssetCallback finishCallback;
    public LoadLocalProgress progressCallback;
    public object param;

    public LoadAssetCallback(LoadLocalAssetCallback finish, LoadLocalProgress progress, object callBackParam)
    {
        finishCallback = finish;
        progressCallback = progress;
        param = callBackParam;
    }
}
