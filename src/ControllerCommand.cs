/// <summary>
/// 命令基类：AppFacade 收到注册过的消息时创建并执行
/// </summary>
public class ControllerCommand : ICommand
{
    public virtual void Execute(IMessage message)
    {
    }
}
