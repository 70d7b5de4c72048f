/// <summary>
/// A view only needs to accept incoming messages through OnMessage.
/// </summary>
public interface IView
{
    void OnMessage( IMessage message );
}
