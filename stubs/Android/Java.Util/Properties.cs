// Plain stand-in for Java's java.util.Properties as Mono.Android binds it, written from WelsadexSDK.SetProperties in 001.
using System;
using Android.Runtime;

namespace Java.Util
{
    [Register("java/util/Properties", DoNotGenerateAcw = true)]
    public class Properties : Java.Lang.Object
    {
        protected Properties(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
