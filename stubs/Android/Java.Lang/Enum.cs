// Plain stand-in for Java's java.lang.Enum as Mono.Android binds it, written from the enum bindings in 001.
using System;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>Base of bound Java enums; their constants are peers of the objects read from the static fields.</summary>
    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
