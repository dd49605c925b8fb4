using System;
using System.Reflection;
using Xunit;

// The tests show Windows Forms dialogs and share the process's registry, servers file and
// engine stand-in, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The private fields and methods of the forms under test, which the tests read, set and call
    /// as the forms' own handlers do.
    /// </summary>
    internal static class Private
    {
        internal static object Get(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        internal static T Get<T>(object o, string name)
        {
            return (T)Get(o, name);
        }

        internal static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
        }

        internal static object Call(object o, string name, params object[] args)
        {
            foreach (MethodInfo m in o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (m.Name == name && m.GetParameters().Length == args.Length)
                    return m.Invoke(o, args);
            }
            throw new MissingMethodException(name);
        }
    }
}
