// Stand-in for ToLua's generated DelegateFactory: builds a delegate of any type that calls a Lua function.
using System;
using System.Linq.Expressions;
using System.Reflection;
using LuaInterface;

public static class DelegateFactory
{
    /// <summary>
    /// Any delegate type works here, built from an expression tree, whereas ToLua's generated
    /// factory knows only the delegate types it was generated for.
    /// </summary>
    public static Delegate CreateDelegate(Type t, LuaFunction func)
    {
        if (func == null)
        {
            return null;
        }
        MethodInfo invoke = t.GetMethod("Invoke");
        ParameterExpression[] parameters = Array.ConvertAll(invoke.GetParameters(), p => Expression.Parameter(p.ParameterType, p.Name));
        Expression args = Expression.NewArrayInit(typeof(object), Array.ConvertAll(parameters, p => (Expression)Expression.Convert(p, typeof(object))));
        Expression body = Expression.Call(Expression.Constant(func), typeof(LuaFunction).GetMethod("Call"), args);
        if (invoke.ReturnType != typeof(void))
        {
            MethodInfo first = typeof(DelegateFactory).GetMethod("FirstResult", BindingFlags.NonPublic | BindingFlags.Static);
            body = Expression.Convert(Expression.Call(first, body, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
        }
        return Expression.Lambda(t, body, parameters).Compile();
    }

    private static object FirstResult(object[] results, Type type)
    {
        object value = results != null && results.Length > 0 ? results[0] : null;
        if (value == null)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
        if (type.IsInstanceOfType(value))
        {
            return value;
        }
        return type.IsEnum ? Enum.ToObject(type, Convert.ToInt64(value)) : Convert.ChangeType(value, type);
    }
}
