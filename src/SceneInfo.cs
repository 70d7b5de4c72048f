/// <summary>
/// 场景加载请求：场景包名与加载完成、进度回调
/// </summary>
public class SceneInfo
{
    public string name;
    /// <summary>
    /// Either callback may be null, since SceneManager checks each one before calling it.
    /// </summary>
    public SceneLoadFinish finishCallback;
    public ObjectLoadProgress progressCallback;

    public SceneInfo(string name, SceneLoadFinish finish, ObjectLoadProgress progress)
    {
        this.name = name;
        this.finishCallback = finish;
        this.progressCallback = progress;
    }
}
