/// <summary>
/// Resources.Load 方式加载资源的一次请求：完成回调、进度回调和参数
/// </summary>
public class LoadResourceCallback
{
    /// <summary>
    /// finishCallback receives the loaded Object, progressCallback receives the progress, and param
    /// is handed back to both unchanged.
    /// </summary>
    public LoadLocalResourceCallback finishCallback;
    public LoadLocalProgress progressCallback;
    public object param;

    public LoadResourceCallback(LoadLocalResourceCallback finish, LoadLocalProgress progress, object callBackParam)
    {
        finishCallback = finish;
        progressCallback = progress;
        param = callBackParam;
    }
}
