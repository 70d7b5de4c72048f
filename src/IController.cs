/// <summary>
/// Contract mapping message names to command types, binding views to command-name lists, and
/// running the command for a message.
/// </summary>
public interface IController
{
    void RegisterCommand( string messageName, System.Type commandType );

    void RegisterViewCommand( IView view, string[] commandNames );

    void ExecuteCommand( IMessage message );

    void RemoveCommand( string messageName );

    void RemoveViewCommand( IView view, string[] commandNames );

    bool HasCommand( string messageName );
}
