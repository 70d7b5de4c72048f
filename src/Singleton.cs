/*
 * Creates one T lazily on first access to Instance through a nested class's static field;
 * constructing another through the protected constructor after that throws.
 */
using System;

public class Singleton<T>
where T : new()
{

    protected Singleton()
    {
        if (Instance != null)
        {
            throw new Exception("You have tried to create a new singleton class where you should have instanced it. Replace your \"new class()\" with \"class.Instance\"");
        }
    }

    public static T Instance
    {
        get
        {
            return SingletonCreator.instance;
        }
    }

    private class SingletonCreator
    {
        internal static readonly T instance = new T();
    }


}
