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

        /// <summary>A Java exception made from C# with its message.</summary>
        protected Throwable(string message) : this(message, null) { }

        Throwable(string message, System.Exception inner) : base(message, inner)
        {
            Handle = JNIEnv.StartCreateInstance(GetType(), "()V");
            Object.RegisterPeer(Handle, this);
        }

        /// <summary>A Java exception standing for a .NET one: its message and, as inner exception, the .NET exception.</summary>
        public static Throwable FromException(System.Exception e) => e as Throwable ?? new Throwable(e?.Message, e);

        public IntPtr Handle { get; private set; }

        public override string ToString() => InnerException != null ? InnerException.ToString() : base.ToString();

        public void Dispose()
        {
            Object.UnregisterPeer(Handle, this);
            Handle = IntPtr.Zero;
        }
    }
}
