/*
 * Exposes a Java enum to C# through JNI: each static property reads one Java constant, and the
 * other members forward to the Java enum's getText, parseString, valueOf and values. Every member
 * resolves its JNI field or method ID on first use, caches it in a static IntPtr, and resolves IDs
 * against the class handle that class_ref looks up and keeps in java_class_handle. Java references
 * returned by calls are passed to GetObject or GetArray with TransferLocalRef, so the C# wrapper
 * owns the local reference and no member deletes it afterwards.
 */
using Android.Runtime;
using Java.Interop;
using System;
namespace Com.Welsadex.Sdk.Parser
{
    [global::Android.Runtime.Register("com/welsadex/sdk/parser/EMatchType", DoNotGenerateAcw = true)]
    public sealed class EMatchType : global::Java.Lang.Enum
    {
        /// <summary>
        /// Cached JNI field ID for the AD constant; IntPtr.Zero means it has not been looked up
        /// yet, and each constant below keeps its own field of this kind.
        /// </summary>
        static IntPtr AD_jfieldId;
        [global::Android.Runtime.Register("AD")]
        public static global::Com.Welsadex.Sdk.Parser.EMatchType Ad
        {
            get
            {
                // The ID is looked up once by name and type signature, and the signature must
                // match the Java field's declared type for the lookup to succeed.
                if (AD_jfieldId == IntPtr.Zero)
                    AD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AD", "Lcom/welsadex/sdk/parser/EMatchType;");
                // The constant itself is read again on every call and only its field ID is cached,
                // so GetObject may return an existing wrapper for the same Java object or create a
                // new one.
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AD_jfieldId);
                // TransferLocalRef hands the local reference to the wrapper, which releases it, so
                // the getter must not delete it itself.
                return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType>(__ret, JniHandleOwnership.TransferLocalRef);
            }
        }
        static IntPtr DVR_jfieldId;
        [global::Android.Runtime.Register("DVR")]
        public static global::Com.Welsadex.Sdk.Parser.EMatchType Dvr
        {
            get
            {
                if (DVR_jfieldId == IntPtr.Zero)
                    DVR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DVR", "Lcom/welsadex/sdk/parser/EMatchType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DVR_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType>(__ret, JniHandleOwnership.TransferLocalRef);
            }
        }
        static IntPtr MOVIES_jfieldId;
        [global::Android.Runtime.Register("MOVIES")]
        public static global::Com.Welsadex.Sdk.Parser.EMatchType Movies
        {
            get
            {
                if (MOVIES_jfieldId == IntPtr.Zero)
                    MOVIES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MOVIES", "Lcom/welsadex/sdk/parser/EMatchType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MOVIES_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType>(__ret, JniHandleOwnership.TransferLocalRef);
            }
        }
        static IntPtr MUSIC_jfieldId;
        [global::Android.Runtime.Register("MUSIC")]
        public static global::Com.Welsadex.Sdk.Parser.EMatchType Music
        {
            get
            {
                if (MUSIC_jfieldId == IntPtr.Zero)
                    MUSIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MUSIC", "Lcom/welsadex/sdk/parser/EMatchType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MUSIC_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType>(__ret, JniHandleOwnership.TransferLocalRef);
            }
        }
        static IntPtr NO_MATCH_jfieldId;
        [global::Android.Runtime.Register("NO_MATCH")]
        public static global::Com.Welsadex.Sdk.Parser.EMatchType NoMatch
        {
            get
            {
                if (NO_MATCH_jfieldId == IntPtr.Zero)
                    NO_MATCH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_MATCH", "Lcom/welsadex/sdk/parser/EMatchType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NO_MATCH_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType>(__ret, JniHandleOwnership.TransferLocalRef);
            }
        }
        static IntPtr TVLIVE_jfieldId;
        [global::Android.Runtime.Register("TVLIVE")]
        public static global::Com.Welsadex.Sdk.Parser.EMatchType Tvlive
        {
            get
            {
                if (TVLIVE_jfieldId == IntPtr.Zero)
                    TVLIVE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TVLIVE", "Lcom/welsadex/sdk/parser/EMatchType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TVLIVE_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType>(__ret, JniHandleOwnership.TransferLocalRef);
            }
        }
        static IntPtr TVSERIES_jfieldId;
        [global::Android.Runtime.Register("TVSERIES")]
        public static global::Com.Welsadex.Sdk.Parser.EMatchType Tvseries
        {
            get
            {
                if (TVSERIES_jfieldId == IntPtr.Zero)
                    TVSERIES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TVSERIES", "Lcom/welsadex/sdk/parser/EMatchType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TVSERIES_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType>(__ret, JniHandleOwnership.TransferLocalRef);
            }
        }
        /// <summary>
        /// Filled in by FindClass through the ref parameter and still IntPtr.Zero until class_ref
        /// is first read, so every ID lookup in this class goes through class_ref rather than this
        /// field.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref
        {
            get {
                // With a ref argument, FindClass looks the class up only while java_class_handle
                // is still zero and returns the stored handle on later calls.
                return JNIEnv.FindClass ("com/welsadex/sdk/parser/EMatchType", ref java_class_handle);
            }
        }
        /// <summary>
        /// The base Java.Lang.Object uses this pair to tie the wrapper to its Java class and its
        /// managed type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }
        protected override global::System.Type ThresholdType {
            get { return typeof (EMatchType); }
        }
        /// <summary>
        /// Used when an existing Java reference to a constant is wrapped; transfer tells the base
        /// whether to take ownership of javaReference.
        /// </summary>
        internal EMatchType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
        static IntPtr id_getText;
        public string Text {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/enum[@name='EMatchType']/method[@name='getText' and count(parameter)=0]"
            [Register ("getText", "()Ljava/lang/String;", "GetGetTextHandler")]
            get {
                // getText is an instance method, so its ID comes from GetMethodID and the call
                // below is made on this constant's Handle.
                if (id_getText == IntPtr.Zero)
                    id_getText = JNIEnv.GetMethodID (class_ref, "getText", "()Ljava/lang/String;");
                try {

                    return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getText), JniHandleOwnership.TransferLocalRef);
                }
                finally {
                }
            }
        }
        static IntPtr id_parseString_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/enum[@name='EMatchType']/method[@name='parseString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("parseString", "(Ljava/lang/String;)Lcom/welsadex/sdk/parser/EMatchType;", "")]
        public unsafe global::Com.Welsadex.Sdk.Parser.EMatchType ParseString (string p0)
        {
            // parseString is called on this constant's Handle rather than statically, so the
            // caller needs an existing constant, for example EMatchType.NoMatch, to call it.
            if (id_parseString_Ljava_lang_String_ == IntPtr.Zero)
                id_parseString_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "parseString", "(Ljava/lang/String;)Lcom/welsadex/sdk/parser/EMatchType;");
            // The C# string is copied into a new Java string held as a local reference, which the
            // finally block deletes whether or not the call throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // A one-element JValue array on the stack carries the single string argument,
                // which is why the method is unsafe.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                global::Com.Welsadex.Sdk.Parser.EMatchType __ret = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType>(JNIEnv.CallObjectMethod  (Handle, id_parseString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_valueOf_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/enum[@name='EMatchType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("valueOf", "(Ljava/lang/String;)Lcom/welsadex/sdk/parser/EMatchType;", "")]
        public static unsafe global::Com.Welsadex.Sdk.Parser.EMatchType ValueOf (string p0)
        {
            // valueOf is static, so it is resolved with GetStaticMethodID and invoked on class_ref
            // instead of on a Handle.
            if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/welsadex/sdk/parser/EMatchType;");
            // A Java enum's valueOf accepts only an exact constant name such as "TVLIVE" and
            // throws IllegalArgumentException for any other string.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                global::Com.Welsadex.Sdk.Parser.EMatchType __ret = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType>(JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
                // Deleting the argument's local reference here keeps repeated calls from filling
                // the JNI local reference table.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_values;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/enum[@name='EMatchType']/method[@name='values' and count(parameter)=0]"
        [Register ("values", "()[Lcom/welsadex/sdk/parser/EMatchType;", "")]
        public static global::Com.Welsadex.Sdk.Parser.EMatchType[] Values ()
        {
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/welsadex/sdk/parser/EMatchType;");
            try {
                // GetArray copies the Java array into a C# EMatchType array, wrapping each
                // element, and releases the array's local reference; Java's values lists constants
                // in declaration order.
                return (global::Com.Welsadex.Sdk.Parser.EMatchType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Welsadex.Sdk.Parser.EMatchType));
            } finally {
            }
        }
    }
}
