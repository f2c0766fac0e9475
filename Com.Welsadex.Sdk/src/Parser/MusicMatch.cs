/*
 * Gives C# access to a Java MusicMatch object's match type. Static fields cache the Java class and
 * the getType method ID after their first lookup. Type calls through the inherited Handle.
 * GetGetTypeHandler and n_GetType carry Java calls of getType on a C# subclass into that
 * subclass's Type property.
 */
using Android.Runtime;
using System;

namespace Com.Welsadex.Sdk.Parser
{
    /// <summary>
    /// This class is the result of matching music. Instances come from Java, through MatchProvider.
    /// </summary>
    // Metadata.xml XPath class reference: path="/api/package[@name='com.welsadex.sdk.parser']/class[@name='MusicMatch']"
    [global::Android.Runtime.Register ("com/welsadex/sdk/parser/MusicMatch", DoNotGenerateAcw=true)]
    public class MusicMatch : global::Java.Lang.Object, global::Com.Welsadex.Sdk.Parser.IMatchResult {

        /// <summary>
        /// Holds the class reference that FindClass looks up the first time class_ref is read.
        /// Later reads return it without a new lookup.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("com/welsadex/sdk/parser/MusicMatch", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (MusicMatch); }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java object.
        /// </summary>
        protected MusicMatch (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        static Delegate cb_getType;
        static IntPtr id_getType;

        static Delegate GetGetTypeHandler ()
        {
            if (cb_getType == null)
                cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
            return cb_getType;
        }

        /// <summary>
        /// Runs when Java calls getType on a C# subclass. It wraps the Java object without taking
        /// its reference, reads the possibly overridden Type and hands the result to Java as a
        /// local reference.
        /// </summary>
        static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MusicMatch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Type);
        }

        /// <summary>
        /// Retrieves the matching type.
        /// </summary>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/class[@name='MusicMatch']/method[@name='getType' and count(parameter)=0]"
        public virtual global::Com.Welsadex.Sdk.Parser.EMatchType Type {
            [Register ("getType", "()Lcom/welsadex/sdk/parser/EMatchType;", "GetGetTypeHandler")]
            get {
                if (id_getType == IntPtr.Zero)
                    id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Lcom/welsadex/sdk/parser/EMatchType;");
                // ThresholdType is MusicMatch, so the check tells an exact instance from a C#
                // subclass. The subclass gets a nonvirtual call so that a call from its own
                // override to the base getter does not loop back into that override. The wrapper
                // then owns the returned local reference.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType> (JNIEnv.CallObjectMethod (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
                return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Lcom/welsadex/sdk/parser/EMatchType;")), JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
