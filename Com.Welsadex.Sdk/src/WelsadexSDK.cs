/*
 * Exposes the Java class com/welsadex/sdk/WelsadexSDK to C# by forwarding each property and method
 * to the Java method of the same name over JNI. The class handle is resolved through class_ref and
 * shared by every member. Each member also keeps its own static method ID, which is looked up on
 * first use and reused afterwards. Instances wrap an existing Java reference through the internal
 * constructor, and the Instance property returns such a wrapper for the object Java's getInstance
 * hands back. Arguments are packed into a stack-allocated JValue array in the order the JNI
 * signature lists them, and results come back as bool or a wrapper object.
 */
using System;
using System.CodeDom.Compiler;
using Android.App;
using Android.Runtime;
using Com.Welsadex.Sdk;
using Java.Interop;
using Java.Lang;
using Java.Util;

namespace Com.Welsadex.Sdk
{
    /// <summary>
    /// Register binds this type to the Java class name. DoNotGenerateAcw stops a Java-side wrapper
    /// class from being emitted, so this type only mirrors a class that already exists in the Java
    /// library.
    /// </summary>
    [Register("com/welsadex/sdk/WelsadexSDK", DoNotGenerateAcw = true)]
    public sealed class WelsadexSDK : Java.Lang.Object
    {
        /// <summary>
        /// Cached class handle that JNIEnv.FindClass fills in on the first read of class_ref; it
        /// stays zero until then.
        /// </summary>
        internal static IntPtr java_class_handle;

        internal static IntPtr class_ref
        {
            // java_class_handle is passed by reference, so the class is looked up only while the
            // cached handle is still zero, and later reads return the stored handle. Every method
            // ID lookup below depends on this handle.
            get { return JNIEnv.FindClass("com/welsadex/sdk/WelsadexSDK", ref java_class_handle); }
        }

        /// <summary>
        /// Tells the Java.Lang.Object base which Java class this wrapper stands for.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>
        /// Managed type paired with ThresholdClass; both must describe this same binding.
        /// </summary>
        protected override Type ThresholdType
        {
            get { return typeof (WelsadexSDK); }
        }

        /// <summary>
        /// Wraps an already existing Java object. transfer states whether the wrapper takes over
        /// the given reference or leaves its lifetime to the caller.
        /// </summary>
        internal WelsadexSDK(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Static method ID for getInstance; it is zero until Instance is first read.
        /// </summary>
        private static IntPtr id_getInstance;

        public static WelsadexSDK Instance
        {
            // Register ties this getter to the Java method getInstance with signature
            // "()Lcom/welsadex/sdk/WelsadexSDK;", which means no arguments and a WelsadexSDK
            // result. The third string names the connector the runtime uses for this member.
            [Register("getInstance", "()Lcom/welsadex/sdk/WelsadexSDK;", "GetGetInstanceHandler")]
            get
            {
                // A method ID stays valid while its class is loaded, so it is fetched only while
                // the cached field is zero; later calls skip the lookup.
                if (id_getInstance == IntPtr.Zero)
                    id_getInstance = JNIEnv.GetStaticMethodID(class_ref, "getInstance",
                        "()Lcom/welsadex/sdk/WelsadexSDK;");
                try
                {

                    // CallStaticObjectMethod returns a JNI local reference. TransferLocalRef hands
                    // that reference to GetObject, which wraps it as a WelsadexSDK and becomes
                    // responsible for releasing it. A null result from Java becomes a zero handle,
                    // and GetObject returns null for it.
                    return Java.Lang.Object.GetObject<Com.Welsadex.Sdk.WelsadexSDK>(
                        JNIEnv.CallStaticObjectMethod(class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Static method ID for isInteractive, resolved on the first read of IsInteractive.
        /// </summary>
        private static IntPtr id_isInteractive;

        public static bool IsInteractive
        {
            // "()Z" means no arguments and a Java boolean result, which is returned unchanged.
            [Register("isInteractive", "()Z", "GetIsInteractiveHandler")]
            get
            {
                if (id_isInteractive == IntPtr.Zero)
                    id_isInteractive = JNIEnv.GetStaticMethodID(class_ref, "isInteractive", "()Z");
                try
                {
                    // The call goes against class_ref instead of an object Handle because the Java
                    // method is static, so no instance is needed.
                    return JNIEnv.CallStaticBooleanMethod(class_ref, id_isInteractive);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Method ID for the instance method addAudio, which takes a byte array.
        /// </summary>
        private static IntPtr id_addAudio_arrayB;

        /// <summary>
        /// "([B)V" means one Java byte[] argument and no result.
        /// </summary>
        [Register("addAudio", "([B)V", "")]
        public unsafe void AddAudio(byte[] p0)
        {
            if (id_addAudio_arrayB == IntPtr.Zero)
                id_addAudio_arrayB = JNIEnv.GetMethodID(class_ref, "addAudio", "([B)V");
            // NewArray creates a new Java byte[] and copies p0 into it, so Java works on a copy
            // and not on the managed buffer. For a 1024-byte p0, this allocates a 1024-element
            // Java array and copies all 1024 bytes in.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            try
            {
                // One JValue slot, matching the single argument in the signature.
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_p0);
                // The cast reaches the base Handle, which is the JNI reference to the wrapped Java
                // object that receives the call.
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_addAudio_arrayB, __args);
            }
            finally
            {
                // This block runs even if the Java call throws. When p0 is non-null, the Java
                // array is copied back into p0, so any bytes the Java side changed become visible
                // to the caller. The local reference is then deleted instead of being held until
                // the native frame returns.
                if (p0 != null)
                {
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }
        }

        /// <summary>
        /// Method ID for cancelMatching, resolved on first call.
        /// </summary>
        private static IntPtr id_cancelMatching;
        /// <summary>
        /// "()Z" means no arguments and a boolean result, which is passed back from Java unchanged.
        /// </summary>
        [Register("cancelMatching", "()Z", "")]
        public bool CancelMatching()
        {
            if (id_cancelMatching == IntPtr.Zero)
                id_cancelMatching = JNIEnv.GetMethodID(class_ref, "cancelMatching", "()Z");
            try
            {
                // With no arguments, the call uses the CallBooleanMethod overload that takes no
                // JValue array.
                return JNIEnv.CallBooleanMethod(((global::Java.Lang.Object) this).Handle, id_cancelMatching);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for disableAllDiscovery; it is cached separately from the foreground and
        /// background variants because each Java method has its own ID.
        /// </summary>
        private static IntPtr id_disableAllDiscovery_Landroid_content_Context_;

        /// <summary>
        /// "(Landroid/content/Context;)V" means one Android Context argument and no result.
        /// </summary>
        [Register("disableAllDiscovery", "(Landroid/content/Context;)V", "")]
        public unsafe void DisableAllDiscovery(global::Android.Content.Context p0)
        {
            if (id_disableAllDiscovery_Landroid_content_Context_ == IntPtr.Zero)
                id_disableAllDiscovery_Landroid_content_Context_ = JNIEnv.GetMethodID(class_ref, "disableAllDiscovery",
                    "(Landroid/content/Context;)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // JValue(p0) carries the Java reference behind the Context wrapper, so Java
                // receives the same Android context object.
                __args[0] = new JValue(p0);
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle,
                    id_disableAllDiscovery_Landroid_content_Context_, __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for disableBackgroundDiscovery, filled on first call.
        /// </summary>
        private static IntPtr id_disableBackgroundDiscovery_Landroid_content_Context_;

        /// <summary>
        /// Same shape as DisableAllDiscovery: one Context in, nothing out. Only the Java method
        /// name differs.
        /// </summary>
        [Register("disableBackgroundDiscovery", "(Landroid/content/Context;)V", "")]
        public unsafe void DisableBackgroundDiscovery(global::Android.Content.Context p0)
        {
            if (id_disableBackgroundDiscovery_Landroid_content_Context_ == IntPtr.Zero)
                id_disableBackgroundDiscovery_Landroid_content_Context_ =
                    JNIEnv.GetMethodID(class_ref, "disableBackgroundDiscovery", "(Landroid/content/Context;)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0);
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle,
                    id_disableBackgroundDiscovery_Landroid_content_Context_, __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for disableForegroundDiscovery, filled on first call.
        /// </summary>
        private static IntPtr id_disableForegroundDiscovery_Landroid_content_Context_;

        /// <summary>
        /// Takes a Context like the other disable methods, while the matching enable method
        /// requires an Activity.
        /// </summary>
        [Register("disableForegroundDiscovery", "(Landroid/content/Context;)V", "")]
        public unsafe void DisableForegroundDiscovery(global::Android.Content.Context p0)
        {
            if (id_disableForegroundDiscovery_Landroid_content_Context_ == IntPtr.Zero)
                id_disableForegroundDiscovery_Landroid_content_Context_ =
                    JNIEnv.GetMethodID(class_ref, "disableForegroundDiscovery", "(Landroid/content/Context;)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0);
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle,
                    id_disableForegroundDiscovery_Landroid_content_Context_, __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for enableAllDiscovery, filled on first call.
        /// </summary>
        private static IntPtr id_enableAllDiscovery_Landroid_app_Activity_;

        /// <summary>
        /// The signature names android.app.Activity, so the parameter type is Activity; a plain
        /// Context does not compile here, unlike in the disable methods.
        /// </summary>
        [Register("enableAllDiscovery", "(Landroid/app/Activity;)V", "")]
        public unsafe void EnableAllDiscovery(global::Android.App.Activity p0)
        {
            if (id_enableAllDiscovery_Landroid_app_Activity_ == IntPtr.Zero)
                id_enableAllDiscovery_Landroid_app_Activity_ =
                    JNIEnv.GetMethodID(class_ref, "enableAllDiscovery", "(Landroid/app/Activity;)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0);
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle,
                    id_enableAllDiscovery_Landroid_app_Activity_, __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for enableBackgroundDiscovery, filled on first call.
        /// </summary>
        private static IntPtr id_enableBackgroundDiscovery_Landroid_content_Context_;

        /// <summary>
        /// Unlike the other two enable methods, this one takes a Context, as its signature
        /// "(Landroid/content/Context;)V" requires.
        /// </summary>
        [Register("enableBackgroundDiscovery", "(Landroid/content/Context;)V", "")]
        public unsafe void EnableBackgroundDiscovery(global::Android.Content.Context p0)
        {
            if (id_enableBackgroundDiscovery_Landroid_content_Context_ == IntPtr.Zero)
                id_enableBackgroundDiscovery_Landroid_content_Context_ = JNIEnv.GetMethodID(class_ref,
                    "enableBackgroundDiscovery", "(Landroid/content/Context;)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0);
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle,
                    id_enableBackgroundDiscovery_Landroid_content_Context_, __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for enableForegroundDiscovery, filled on first call.
        /// </summary>
        private static IntPtr id_enableForegroundDiscovery_Landroid_app_Activity_;

        /// <summary>
        /// Takes an Activity, the same as EnableAllDiscovery.
        /// </summary>
        [Register("enableForegroundDiscovery", "(Landroid/app/Activity;)V", "")]
        public unsafe void EnableForegroundDiscovery(global::Android.App.Activity p0)
        {
            if (id_enableForegroundDiscovery_Landroid_app_Activity_ == IntPtr.Zero)
                id_enableForegroundDiscovery_Landroid_app_Activity_ =
                    JNIEnv.GetMethodID(class_ref, "enableForegroundDiscovery", "(Landroid/app/Activity;)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0);
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle,
                    id_enableForegroundDiscovery_Landroid_app_Activity_, __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for forceMatching, filled on first call.
        /// </summary>
        private static IntPtr id_forceMatching_Landroid_app_Activity_;

        /// <summary>
        /// "(Landroid/app/Activity;)Z" means one Activity in and a boolean out. The Java result is
        /// stored in __rm and returned as is.
        /// </summary>
        [Register("forceMatching", "(Landroid/app/Activity;)Z", "")]
        public unsafe bool ForceMatching(global::Android.App.Activity p0)
        {
            if (id_forceMatching_Landroid_app_Activity_ == IntPtr.Zero)
                id_forceMatching_Landroid_app_Activity_ =
                    JNIEnv.GetMethodID(class_ref, "forceMatching", "(Landroid/app/Activity;)Z");
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0);
                bool __rm =
                    JNIEnv.CallBooleanMethod(((global::Java.Lang.Object) this).Handle,
                        id_forceMatching_Landroid_app_Activity_, __args);
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for forceReleaseForegroundMicrophone, filled on first call.
        /// </summary>
        private static IntPtr id_forceReleaseForegroundMicrophone;

        /// <summary>
        /// "()V" means no arguments and no result, so the call passes no JValue array.
        /// </summary>
        [Register("forceReleaseForegroundMicrophone", "()V", "")]
        protected void ForceReleaseForegroundMicrophone()
        {
            if (id_forceReleaseForegroundMicrophone == IntPtr.Zero)
                id_forceReleaseForegroundMicrophone =
                    JNIEnv.GetMethodID(class_ref, "forceReleaseForegroundMicrophone", "()V");
            try
            {
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle,
                    id_forceReleaseForegroundMicrophone);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for isAllDiscoveryBlocked, filled on first call.
        /// </summary>
        private static IntPtr id_isAllDiscoveryBlocked_Landroid_content_Context_;

        /// <summary>
        /// Context in, boolean out; the value comes straight from the Java method with no caching
        /// on this side.
        /// </summary>
        [Register("isAllDiscoveryBlocked", "(Landroid/content/Context;)Z", "")]
        public unsafe bool IsAllDiscoveryBlocked(global::Android.Content.Context p0)
        {
            if (id_isAllDiscoveryBlocked_Landroid_content_Context_ == IntPtr.Zero)
                id_isAllDiscoveryBlocked_Landroid_content_Context_ =
                    JNIEnv.GetMethodID(class_ref, "isAllDiscoveryBlocked", "(Landroid/content/Context;)Z");
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0);
                bool __rm =
                    JNIEnv.CallBooleanMethod(((global::Java.Lang.Object) this).Handle,
                        id_isAllDiscoveryBlocked_Landroid_content_Context_, __args);
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for isAllDiscoveryEnabled, filled on first call.
        /// </summary>
        private static IntPtr id_isAllDiscoveryEnabled_Landroid_content_Context_;

        /// <summary>
        /// Same shape as IsAllDiscoveryBlocked, but it calls a different Java method, so it needs
        /// its own ID field.
        /// </summary>
        [Register("isAllDiscoveryEnabled", "(Landroid/content/Context;)Z", "")]
        public unsafe bool IsAllDiscoveryEnabled(global::Android.Content.Context p0)
        {
            if (id_isAllDiscoveryEnabled_Landroid_content_Context_ == IntPtr.Zero)
                id_isAllDiscoveryEnabled_Landroid_content_Context_ =
                    JNIEnv.GetMethodID(class_ref, "isAllDiscoveryEnabled", "(Landroid/content/Context;)Z");
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0);
                bool __rm =
                    JNIEnv.CallBooleanMethod(((global::Java.Lang.Object) this).Handle,
                        id_isAllDiscoveryEnabled_Landroid_content_Context_, __args);
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for isBackgroundDiscoveryEnabled, filled on first call.
        /// </summary>
        private static IntPtr id_isBackgroundDiscoveryEnabled_Landroid_content_Context_;

        /// <summary>
        /// Context in, boolean out; each call queries Java again.
        /// </summary>
        [Register("isBackgroundDiscoveryEnabled", "(Landroid/content/Context;)Z", "")]
        public unsafe bool IsBackgroundDiscoveryEnabled(global::Android.Content.Context p0)
        {
            if (id_isBackgroundDiscoveryEnabled_Landroid_content_Context_ == IntPtr.Zero)
                id_isBackgroundDiscoveryEnabled_Landroid_content_Context_ =
                    JNIEnv.GetMethodID(class_ref, "isBackgroundDiscoveryEnabled", "(Landroid/content/Context;)Z");
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0);
                bool __rm =
                    JNIEnv.CallBooleanMethod(((global::Java.Lang.Object) this).Handle,
                        id_isBackgroundDiscoveryEnabled_Landroid_content_Context_, __args);
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for isForegroundDiscoveryEnabled, filled on first call.
        /// </summary>
        private static IntPtr id_isForegroundDiscoveryEnabled_Landroid_content_Context_;

        /// <summary>
        /// Context in, boolean out, mirroring the background query.
        /// </summary>
        [Register("isForegroundDiscoveryEnabled", "(Landroid/content/Context;)Z", "")]
        public unsafe bool IsForegroundDiscoveryEnabled(global::Android.Content.Context p0)
        {
            if (id_isForegroundDiscoveryEnabled_Landroid_content_Context_ == IntPtr.Zero)
                id_isForegroundDiscoveryEnabled_Landroid_content_Context_ =
                    JNIEnv.GetMethodID(class_ref, "isForegroundDiscoveryEnabled", "(Landroid/content/Context;)Z");
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0);
                bool __rm =
                    JNIEnv.CallBooleanMethod(((global::Java.Lang.Object) this).Handle,
                        id_isForegroundDiscoveryEnabled_Landroid_content_Context_, __args);
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for setAudioConfig, whose signature has three int parameters.
        /// </summary>
        private static IntPtr id_setAudioConfig_III;

        /// <summary>
        /// "(III)V" means three Java ints and no result.
        /// </summary>
        [Register("setAudioConfig", "(III)V", "")]
        public unsafe void SetAudioConfig(int p0, int p1, int p2)
        {
            if (id_setAudioConfig_III == IntPtr.Zero)
                id_setAudioConfig_III = JNIEnv.GetMethodID(class_ref, "setAudioConfig", "(III)V");
            try
            {
                JValue* __args = stackalloc JValue[3];
                // p0, p1 and p2 fill slots 0, 1 and 2 in that order. The Java method reads them
                // positionally, so swapping two assignments swaps the values Java receives.
                __args[0] = new JValue(p0);
                __args[1] = new JValue(p1);
                __args[2] = new JValue(p2);
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle, id_setAudioConfig_III, __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for setCallback, taking a Context and a DiscoveryCallback.
        /// </summary>
        private static IntPtr id_setCallback_Landroid_content_Context_Lcom_welsadex_sdk_DiscoveryCallback_;

        /// <summary>
        /// "(Landroid/content/Context;Lcom/welsadex/sdk/DiscoveryCallback;)V" means two object
        /// arguments and no result.
        /// </summary>
        [Register("setCallback", "(Landroid/content/Context;Lcom/welsadex/sdk/DiscoveryCallback;)V", "")]
        public unsafe void SetCallback(global::Android.Content.Context p0, global::Com.Welsadex.Sdk.DiscoveryCallback p1)
        {
            if (id_setCallback_Landroid_content_Context_Lcom_welsadex_sdk_DiscoveryCallback_ == IntPtr.Zero)
                id_setCallback_Landroid_content_Context_Lcom_welsadex_sdk_DiscoveryCallback_ = JNIEnv.GetMethodID(
                    class_ref, "setCallback", "(Landroid/content/Context;Lcom/welsadex/sdk/DiscoveryCallback;)V");
            try
            {
                // Two slots: the Context goes in slot 0 and the callback in slot 1, in signature
                // order.
                JValue* __args = stackalloc JValue[2];
                __args[0] = new JValue(p0);
                // The callback's Java reference is what Java stores or calls; the managed object
                // is reached only through that reference.
                __args[1] = new JValue(p1);
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle,
                    id_setCallback_Landroid_content_Context_Lcom_welsadex_sdk_DiscoveryCallback_, __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for setFrequencyMeasurer, filled on first call.
        /// </summary>
        private static IntPtr id_setFrequencyMeasurer_Lcom_welsadex_sdk_FrequencyMeasurer_;

        /// <summary>
        /// The managed parameter is the interface IFrequencyMeasurer, while the Java signature
        /// names com/welsadex/sdk/FrequencyMeasurer. JValue passes the Java reference of whatever
        /// object implements the interface.
        /// </summary>
        [Register("setFrequencyMeasurer", "(Lcom/welsadex/sdk/FrequencyMeasurer;)V", "")]
        public unsafe void SetFrequencyMeasurer(global::Com.Welsadex.Sdk.IFrequencyMeasurer p0)
        {
            if (id_setFrequencyMeasurer_Lcom_welsadex_sdk_FrequencyMeasurer_ == IntPtr.Zero)
                id_setFrequencyMeasurer_Lcom_welsadex_sdk_FrequencyMeasurer_ = JNIEnv.GetMethodID(class_ref,
                    "setFrequencyMeasurer", "(Lcom/welsadex/sdk/FrequencyMeasurer;)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0);
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle,
                    id_setFrequencyMeasurer_Lcom_welsadex_sdk_FrequencyMeasurer_, __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for setProperties, taking a Context and a java.util.Properties.
        /// </summary>
        private static IntPtr id_setProperties_Landroid_content_Context_Ljava_util_Properties_;

        /// <summary>
        /// Passes a Java Properties object, not a managed dictionary, so the caller builds it
        /// through the Java.Util.Properties binding.
        /// </summary>
        [Register("setProperties", "(Landroid/content/Context;Ljava/util/Properties;)V", "")]
        public unsafe void SetProperties(global::Android.Content.Context p0, global::Java.Util.Properties p1)
        {
            if (id_setProperties_Landroid_content_Context_Ljava_util_Properties_ == IntPtr.Zero)
                id_setProperties_Landroid_content_Context_Ljava_util_Properties_ = JNIEnv.GetMethodID(class_ref,
                    "setProperties", "(Landroid/content/Context;Ljava/util/Properties;)V");
            try
            {
                JValue* __args = stackalloc JValue[2];
                __args[0] = new JValue(p0);
                // The Properties reference goes in slot 1, after the Context, matching the
                // signature.
                __args[1] = new JValue(p1);
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle,
                    id_setProperties_Landroid_content_Context_Ljava_util_Properties_, __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for the two-argument setup overload. It is kept apart from the three-argument
        /// one because their JNI signatures differ.
        /// </summary>
        private static IntPtr id_setup_Landroid_app_Activity_Lcom_welsadex_sdk_DiscoveryCallback_;

        /// <summary>
        /// "(Landroid/app/Activity;Lcom/welsadex/sdk/DiscoveryCallback;)Z" means an Activity and a
        /// callback in, and a boolean out that is returned unchanged.
        /// </summary>
        [Register("setup", "(Landroid/app/Activity;Lcom/welsadex/sdk/DiscoveryCallback;)Z", "")]
        public unsafe bool Setup(global::Android.App.Activity p0, global::Com.Welsadex.Sdk.DiscoveryCallback p1)
        {
            if (id_setup_Landroid_app_Activity_Lcom_welsadex_sdk_DiscoveryCallback_ == IntPtr.Zero)
                id_setup_Landroid_app_Activity_Lcom_welsadex_sdk_DiscoveryCallback_ =
                    JNIEnv.GetMethodID(class_ref, "setup",
                        "(Landroid/app/Activity;Lcom/welsadex/sdk/DiscoveryCallback;)Z");
            try
            {
                // Activity in slot 0 and callback in slot 1; the order must follow the signature.
                JValue* __args = stackalloc JValue[2];
                __args[0] = new JValue(p0);
                __args[1] = new JValue(p1);
                bool __rm =
                    JNIEnv.CallBooleanMethod(((global::Java.Lang.Object) this).Handle,
                        id_setup_Landroid_app_Activity_Lcom_welsadex_sdk_DiscoveryCallback_, __args);
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method ID for the setup overload with a trailing boolean, resolved from the signature
        /// ending in Z before the closing parenthesis.
        /// </summary>
        private static IntPtr id_setup_Landroid_app_Activity_Lcom_welsadex_sdk_DiscoveryCallback_Z;

        /// <summary>
        /// Same as the two-argument Setup plus a bool. Because Java overloads are told apart by
        /// signature, this overload calls a separate Java method.
        /// </summary>
        [Register("setup", "(Landroid/app/Activity;Lcom/welsadex/sdk/DiscoveryCallback;Z)Z", "")]
        public unsafe bool Setup(global::Android.App.Activity p0, global::Com.Welsadex.Sdk.DiscoveryCallback p1, bool p2)
        {
            if (id_setup_Landroid_app_Activity_Lcom_welsadex_sdk_DiscoveryCallback_Z == IntPtr.Zero)
                id_setup_Landroid_app_Activity_Lcom_welsadex_sdk_DiscoveryCallback_Z = JNIEnv.GetMethodID(class_ref,
                    "setup", "(Landroid/app/Activity;Lcom/welsadex/sdk/DiscoveryCallback;Z)Z");
            try
            {
                // Three slots: Activity, callback and the bool, in signature order.
                JValue* __args = stackalloc JValue[3];
                __args[0] = new JValue(p0);
                __args[1] = new JValue(p1);
                // The C# bool becomes a JNI boolean value in slot 2.
                __args[2] = new JValue(p2);
                bool __rm =
                    JNIEnv.CallBooleanMethod(((global::Java.Lang.Object) this).Handle,
                        id_setup_Landroid_app_Activity_Lcom_welsadex_sdk_DiscoveryCallback_Z, __args);
                // The boolean from Java is returned as is; no further interpretation happens on
                // this side.
                return __rm;
            }
            finally
            {
            }
        }
    }
}
