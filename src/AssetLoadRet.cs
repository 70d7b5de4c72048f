/// <summary>
/// 资源加载请求的返回：资源名和本次请求的回调编号
/// </summary>
public class AssetLoadRet
{
    public string name;
    public int id;
}
