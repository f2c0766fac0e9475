/*
 * Wraps a Java object that implements IRecordedMatchResult, forwarding the elapsed-time getter and
 * setter, getSegment and getType to Java through JNI, and supplies static callbacks that let Java
 * reach the same members on a C# implementation. Each Java method has a lazily built static
 * delegate and an n_ function that finds the managed object for native__this and forwards to its
 * property. The constructor checks the handle against the interface class, then keeps a global
 * reference to the object's runtime class in class_ref; each method ID is looked up against that
 * class and cached per instance, and Dispose releases the reference.
 */
using Android.Runtime;
using Java.Interop;
using System;
namespace Com.Welsadex.Sdk.Parser
{
    [global::Android.Runtime.Register("com/welsadex/sdk/parser/IRecordedMatchResult", DoNotGenerateAcw = true)]
    internal class IRecordedMatchResultInvoker : global::Java.Lang.Object, global::Com.Welsadex.Sdk.Parser.IRecordedMatchResult
    {
        IntPtr class_ref;
        static Delegate cb_getElapstedTimeFromStart;
#pragma warning disable 0169
        static Delegate GetGetElapstedTimeFromStartHandler ()
        {
            // Built once and reused; the delegate's long return matches the Java getter's J
            // result.
            if (cb_getElapstedTimeFromStart == null)
                cb_getElapstedTimeFromStart = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetElapstedTimeFromStart);
            return cb_getElapstedTimeFromStart;
        }

        static long n_GetElapstedTimeFromStart (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer leaves native__this owned by the Java caller.
            global::Com.Welsadex.Sdk.Parser.IRecordedMatchResult __this = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.IRecordedMatchResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ElapstedTimeFromStart;
        }
#pragma warning restore 0169

        static Delegate cb_setElapstedTimeFromStart_J;
#pragma warning disable 0169
        static Delegate GetSetElapstedTimeFromStart_JHandler ()
        {
            if (cb_setElapstedTimeFromStart_J == null)
                cb_setElapstedTimeFromStart_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetElapstedTimeFromStart_J);
            return cb_setElapstedTimeFromStart_J;
        }

        /// <summary>
        /// Called from Java with the new value in p0, which is written straight to the managed
        /// property with no range check.
        /// </summary>
        static void n_SetElapstedTimeFromStart_J (IntPtr jnienv, IntPtr native__this, long p0)
        {
            global::Com.Welsadex.Sdk.Parser.IRecordedMatchResult __this = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.IRecordedMatchResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ElapstedTimeFromStart = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Getter and setter need separate IDs because they are distinct Java methods, with
        /// signatures ()J and (J)V.
        /// </summary>
        IntPtr id_getElapstedTimeFromStart;
        IntPtr id_setElapstedTimeFromStart_J;
        public unsafe long ElapstedTimeFromStart {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/interface[@name='IRecordedMatchResult']/method[@name='getElapstedTimeFromStart' and count(parameter)=0]"
            get {
                if (id_getElapstedTimeFromStart == IntPtr.Zero)
                    id_getElapstedTimeFromStart = JNIEnv.GetMethodID (class_ref, "getElapstedTimeFromStart", "()J");
                // CallLongMethod returns the Java long as a C# long, so the full 64-bit range
                // passes through unchanged.
                return JNIEnv.CallLongMethod (Handle, id_getElapstedTimeFromStart);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/interface[@name='IRecordedMatchResult']/method[@name='setElapstedTimeFromStart' and count(parameter)=1 and parameter[1][@type='long']]"
            set {
                if (id_setElapstedTimeFromStart_J == IntPtr.Zero)
                    id_setElapstedTimeFromStart_J = JNIEnv.GetMethodID (class_ref, "setElapstedTimeFromStart", "(J)V");
                // The value travels in a one-element stack-allocated JValue array, which is what
                // makes the property unsafe.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (value);
                JNIEnv.CallVoidMethod (Handle, id_setElapstedTimeFromStart_J, __args);
            }
        }

        static Delegate cb_getSegment;
#pragma warning disable 0169
        static Delegate GetGetSegmentHandler ()
        {
            if (cb_getSegment == null)
                cb_getSegment = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSegment);
            return cb_getSegment;
        }

        /// <summary>
        /// Returns the managed Segment to Java as an int; both sides use 32-bit integers, so no
        /// conversion is needed.
        /// </summary>
        static int n_GetSegment (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Welsadex.Sdk.Parser.IRecordedMatchResult __this = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.IRecordedMatchResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Segment;
        }
#pragma warning restore 0169

        IntPtr id_getSegment;
        public int Segment {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/interface[@name='IRecordedMatchResult']/method[@name='getSegment' and count(parameter)=0]"
            get {
                if (id_getSegment == IntPtr.Zero)
                    id_getSegment = JNIEnv.GetMethodID (class_ref, "getSegment", "()I");
                return JNIEnv.CallIntMethod (Handle, id_getSegment);
            }
        }

        static Delegate cb_getType;
#pragma warning disable 0169
        static Delegate GetGetTypeHandler ()
        {
            if (cb_getType == null)
                cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
            return cb_getType;
        }

        static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Welsadex.Sdk.Parser.IRecordedMatchResult __this = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.IRecordedMatchResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The cast reads Type through the IMatchResult interface, and ToLocalJniHandle turns
            // the resulting wrapper into a new local reference for Java.
            return JNIEnv.ToLocalJniHandle (((global::Com.Welsadex.Sdk.Parser.IMatchResult) __this).Type);
        }
#pragma warning restore 0169

        IntPtr id_getType;
        public global::Com.Welsadex.Sdk.Parser.EMatchType Type {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/interface[@name='IRecordedMatchResult']/method[@name='getType' and count(parameter)=0]"
            get {
                // This ID is also resolved on the runtime class, so it matches the getType that
                // class provides.
                if (id_getType == IntPtr.Zero)
                    id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Lcom/welsadex/sdk/parser/EMatchType;");
                return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType> (JNIEnv.CallObjectMethod  (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The interface class, used only by Validate; method IDs come from the per-instance
        /// class_ref instead.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/welsadex/sdk/parser/IRecordedMatchResult");

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (IRecordedMatchResultInvoker); }
        }

        public static new global::Com.Welsadex.Sdk.Parser.IRecordedMatchResult GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.IRecordedMatchResult> (handle, transfer);
        }

        static IntPtr Validate (IntPtr handle)
        {
            // Checked before the base constructor runs, so a handle to an object of another type
            // throws InvalidCastException naming its Java class.
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.welsadex.sdk.parser.IRecordedMatchResult"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Zeroing class_ref after deleting it keeps a repeated Dispose from freeing the same
            // global reference twice.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IRecordedMatchResultInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass yields a local reference, which is promoted to a global one so it
            // outlives this call and is then deleted.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

    }
}
