/// <summary>
/// 管理器基类：由 AppFacade.AddManager 创建并按名字登记
/// </summary>
public class Manager : Base
{
}
