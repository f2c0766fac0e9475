// Plain stand-in for Java's org.json.JSONArray as Mono.Android binds it, written from AmplitudeClient in 004.
using System;
using Android.Runtime;

namespace Org.Json
{
    [Register("org/json/JSONArray", DoNotGenerateAcw = true)]
    public class JSONArray : Java.Lang.Object
    {
        protected JSONArray(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
