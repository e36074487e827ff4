using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>The engine stand-in's device entry, and helpers to watch the wrappers' engine calls.</summary>
public static class Engine
{
    [DllImport("VidGrabEngine_x64.dll")]
    private static extern int StubRaise(IntPtr grabber, string name, long[] ints, int intCount, double[] doubles, int doubleCount);

    /// <summary>Makes the device raise the event with these arguments; false when none is registered.</summary>
    public static bool Raise(IntPtr grabber, string name, long[] ints, params double[] doubles)
    {
        return StubRaise(grabber, name, ints, ints.Length, doubles, doubles.Length) == 1;
    }

    public static IntPtr Handle(object grabber)
    {
        return (IntPtr)grabber.GetType().GetField("m_VideoGrabber", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grabber);
    }

    /// <summary>
    /// Puts a recorder in front of the static engine field _name of the class: each call's
    /// arguments are kept, then the engine function runs. Dispose puts the engine back.
    /// </summary>
    public sealed class Spy : IDisposable
    {
        private readonly FieldInfo field;
        private readonly object original;
        public readonly List<object[]> Calls = new List<object[]>();
        public readonly List<int> Threads = new List<int>();

        public Spy(Type type, string name)
        {
            field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
            type.GetMethod("Preinitialize").Invoke(null, null);   // binds the engine first
            original = field.GetValue(null);
            MethodInfo invoke = field.FieldType.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression record = Expression.Call(Expression.Constant(this), typeof(Spy).GetMethod("Record", BindingFlags.NonPublic | BindingFlags.Instance),
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
            Expression call = Expression.Invoke(Expression.Constant(original, field.FieldType), ps);
            field.SetValue(null, Expression.Lambda(field.FieldType, Expression.Block(record, call), ps).Compile());
        }

        private void Record(object[] args)
        {
            lock (Calls) { Calls.Add(args); Threads.Add(Thread.CurrentThread.ManagedThreadId); }
        }

        public object[] Last
        {
            get { lock (Calls) return Calls.Last(); }
        }

        public int Count
        {
            get { lock (Calls) return Calls.Count; }
        }

        public void Dispose()
        {
            field.SetValue(null, original);
        }
    }

    /// <summary>Pumps the UI thread's messages until the condition holds or the time runs out.</summary>
    public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (!condition())
        {
            if (DateTime.Now > end)
                return false;
            Application.DoEvents();
            Thread.Sleep(5);
        }
        return true;
    }
}
