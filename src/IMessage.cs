/*
 * Message contract: a read-only Name, with settable Body and Type.
 */
using System;

public interface IMessage
{
    string Name
    {
        get;
    }

    object Body
    {
        get;
        set;
    }

    string Type
    {
        get;
        set;
    }

    string ToString();
}
