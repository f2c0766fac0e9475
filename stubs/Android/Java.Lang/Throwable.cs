// Plain stand-in for Java's java.lang.Throwable as Mono.Android binds it (a .NET exception that is a Java peer).
using System;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>
    /// The peer of a Java exception. With no JVM no Java call throws, so none is raised by the JNI stand-in; it is
    /// here as the base that Java exception peers share.
    /// </summary>
    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
            if (handle != IntPtr.Zero)
                Object.RegisterPeer(handle, this);
        }

        public IntPtr Handle { get; private set; }

        public void Dispose()
        {
            Object.UnregisterPeer(Handle, this);
            Handle = IntPtr.Zero;
        }
    }
}
