/// <summary>
/// 发给命令的消息
/// </summary>
public class Message : IMessage
{
    /// <summary>
    /// Set only by the constructor, so Name cannot change after creation.
    /// </summary>
    private string m_name;

    public Message(string name, object body)
    {
        m_name = name;
        Body = body;
    }

    public string Name
    {
        get { return m_name; }
    }

    public object Body { get; set; }

    /// <summary>
    /// The constructor leaves this null until a caller assigns it.
    /// </summary>
    public string Type { get; set; }

    public override string ToString()
    {
        return "Message " + m_name;
    }
}
