/// <summary>
/// 配置表解析基类：每张表一个子类，ParseData 把表的二进制数据解析成表对象
/// </summary>
public abstract class AbstractDataBase
{
    public virtual void ParseData(byte[] bytes)
    {
    }
}
