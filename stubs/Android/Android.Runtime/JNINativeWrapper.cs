// Plain stand-in for Android's Android.Runtime.JNINativeWrapper, written from the n_ connectors of 001 and 004.
using System;

namespace Android.Runtime
{
    public static class JNINativeWrapper
    {
        /// <summary>
        /// Android wraps the n_ method so that a managed exception becomes a Java one; with no JVM there is no Java
        /// caller to hand it to, so the n_ delegate itself is returned and an exception reaches whoever invoked it.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }
}
