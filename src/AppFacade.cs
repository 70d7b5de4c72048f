/*
 * Keeps one lazily created facade that maps message names to command types and names to manager
 * components. StartUp registers and sends the start-up command, and SendMessageCommand builds a
 * new command of the registered type for each message. Managers are added as components of one
 * "GameManager" object, created on the first AddManager and kept across scene loads, and are found
 * again by the name they were added under.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 框架入口：注册并执行命令，创建和查找管理器（管理器挂在 "GameManager" 对象上）
/// </summary>
public class AppFacade
{
    public const string START_UP = "StartUp";

    private static AppFacade m_Instance;
    private Dictionary<string, Type> m_Commands = new Dictionary<string, Type>();
    private Dictionary<string, Component> m_Managers = new Dictionary<string, Component>();
    private GameObject m_ManagerObject;

    public static AppFacade Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new AppFacade();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// Registers the start-up command and sends it.
    /// </summary>
    public void StartUp()
    {
        RegisterCommand(START_UP, typeof(StartUpCommand));
        SendMessageCommand(START_UP, null);
    }

    public void RegisterCommand(string messageName, Type commandType)
    {
        // A second registration under the same name replaces the first.
        m_Commands[messageName] = commandType;
    }

    public void SendMessageCommand(string messageName, object body)
    {
        Type commandType;
        if (!m_Commands.TryGetValue(messageName, out commandType))
        {
            Debug.LogError("AppFacade: no command for " + messageName);
            return;
        }
        // Activator needs a public parameterless constructor on the registered type, and a type
        // that is not an ICommand fails at this cast.
        ICommand command = (ICommand)Activator.CreateInstance(commandType);
        command.Execute(new Message(messageName, body));
    }

    public T AddManager<T>(string typeName) where T : Component
    {
        Component manager;
        if (m_Managers.TryGetValue(typeName, out manager))
        {
            return (T)manager;
        }
        if (m_ManagerObject == null)
        {
            m_ManagerObject = new GameObject("GameManager");
            UnityEngine.Object.DontDestroyOnLoad(m_ManagerObject);
        }
        T added = m_ManagerObject.AddComponent<T>();
        m_Managers.Add(typeName, added);
        return added;
    }

    /// <summary>
    /// The manager registered under this name, null when there is none.
    /// </summary>
    public T GetManager<T>(string typeName) where T : Component
    {
        Component manager;
        if (!m_Managers.TryGetValue(typeName, out manager))
        {
            return null;
        }
        // A manager of another type under this name also gives null.
        return manager as T;
    }
}
