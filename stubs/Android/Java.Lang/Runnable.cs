// Plain stand-in for Java's java.lang.Runnable as Mono.Android binds it (IRunnable, and Runnable wrapping an Action), written from its callers in 002.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Runnable", DoNotGenerateAcw = true)]
    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public sealed class Runnable : Object, IRunnable
    {
        readonly Action handler;

        public Runnable(Action handler) { this.handler = handler; }

        public void Run() => handler?.Invoke();
    }
}
