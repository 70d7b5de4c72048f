/// <summary>
/// One method contract: a command acts on a given message.
/// </summary>
public interface ICommand
{
    void Execute( IMessage message );
}
