// Plain stand-in for Java's java.lang.Double as Mono.Android binds it, written from the Revenue binding in 004.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Double", DoNotGenerateAcw = true)]
    public sealed class Double : Object
    {
        internal Double(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
