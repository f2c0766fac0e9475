// Plain stand-in for Android's Android.Runtime.IJavaObject, written from its implementers in 001 and 004.
using System;

namespace Android.Runtime
{
    /// <summary>A managed peer of a Java object: Handle is the number that stands for the Java object.</summary>
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }
}
