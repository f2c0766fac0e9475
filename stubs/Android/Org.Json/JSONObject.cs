// Plain stand-in for Java's org.json.JSONObject as Mono.Android binds it, written from the bindings in 004 and their callers.
using System;
using Android.Runtime;

namespace Org.Json
{
    [Register("org/json/JSONObject", DoNotGenerateAcw = true)]
    public class JSONObject : Java.Lang.Object
    {
        static IntPtr java_class_handle;
        static IntPtr class_ref => JNIEnv.FindClass("org/json/JSONObject", ref java_class_handle);
        static IntPtr id_ctor_Ljava_lang_String_;

        protected JSONObject(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>Java's JSONObject(String): with no JVM nothing parses the text; the call log keeps it.</summary>
        [Register(".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe JSONObject(string json) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Ljava/lang/String;)V");
            IntPtr native_json = JNIEnv.NewString(json);
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_json);
                SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_json);
            }
        }
    }
}
