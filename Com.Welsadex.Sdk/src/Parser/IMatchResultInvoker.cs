/*
 * Wraps a Java object that implements IMatchResult so C# code can read its getType result through
 * the IMatchResult interface, and supplies the callback that lets Java call getType on a C#
 * implementation. The constructor validates the handle, then stores a global reference to the
 * object's own runtime class in class_ref, which the getType lookup uses and Dispose releases.
 */
using Android.Runtime;
using Java.Interop;
using System;
namespace Com.Welsadex.Sdk.Parser
{
    [global::Android.Runtime.Register("com/welsadex/sdk/parser/IMatchResult", DoNotGenerateAcw = true)]
    internal class IMatchResultInvoker : global::Java.Lang.Object, global::Com.Welsadex.Sdk.Parser.IMatchResult
    {
        IntPtr class_ref;
        static Delegate cb_getType;
#pragma warning disable 0169
        static Delegate GetGetTypeHandler ()
        {
            // The delegate is built once and reused for every Java-side call to getType.
            if (cb_getType == null)
                cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
            return cb_getType;
        }

        static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because native__this belongs to the Java caller, so the callback must
            // not take it over or free it.
            global::Com.Welsadex.Sdk.Parser.IMatchResult __this = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.IMatchResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The managed result becomes a new local JNI handle that is returned to Java.
            return JNIEnv.ToLocalJniHandle (__this.Type);
        }
#pragma warning restore 0169

        IntPtr id_getType;
        public global::Com.Welsadex.Sdk.Parser.EMatchType Type {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/interface[@name='IMatchResult']/method[@name='getType' and count(parameter)=0]"
            get {
                // The ID is cached per instance because it is resolved against this object's
                // runtime class, not against the interface.
                if (id_getType == IntPtr.Zero)
                    id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Lcom/welsadex/sdk/parser/EMatchType;");
                return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType> (JNIEnv.CallObjectMethod  (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr java_class_ref = JNIEnv.FindClass ("com/welsadex/sdk/parser/IMatchResult");

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (IMatchResultInvoker); }
        }

        public static new global::Com.Welsadex.Sdk.Parser.IMatchResult GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.IMatchResult> (handle, transfer);
        }

        static IntPtr Validate (IntPtr handle)
        {
            // Runs before the base constructor sees the handle, so an object that is not an
            // IMatchResult throws InvalidCastException naming its actual Java class instead of
            // being wrapped.
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.welsadex.sdk.parser.IMatchResult"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // The global class reference is freed before the base disposes the object, and zeroing
            // it keeps a second Dispose from deleting it twice.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IMatchResultInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

    }
}
