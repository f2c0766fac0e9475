/*
 * Exposes the constants of a Java enum as static properties and wraps its static valueOf and
 * values methods. Each property lazily looks up and caches a JNI static field ID, reads the field
 * on every access and returns the managed peer for that constant. All members share the class
 * reference cached through class_ref. The internal constructor keeps instances limited to wrappers
 * of Java references.
 */
using System;
using Android.Runtime;

namespace Com.Welsadex.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='FailureType']"
	[global::Android.Runtime.Register ("com/welsadex/sdk/FailureType", DoNotGenerateAcw=true)]
	public sealed class FailureType : global::Java.Lang.Enum {

		/// <summary>
		/// JNI field ID for AUDIO_ERROR; zero means not yet resolved.
		/// </summary>
		static IntPtr AUDIO_ERROR_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='FailureType']/field[@name='AUDIO_ERROR']"
		[Register ("AUDIO_ERROR")]
		public static global::Com.Welsadex.Sdk.FailureType AudioError {
			get {
				// Only the field ID is cached; the field is read again on every get. GetObject
				// with TransferLocalRef takes over the returned local reference, so the caller
				// need not delete it, and the null-forgiving operator records that a constant is
				// expected to be present.
				if (AUDIO_ERROR_jfieldId == IntPtr.Zero)
					AUDIO_ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AUDIO_ERROR", "Lcom/welsadex/sdk/FailureType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AUDIO_ERROR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.FailureType> (__ret, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Same lazy field-ID pattern as AudioError, for AUTH_ERROR.
		/// </summary>
		static IntPtr AUTH_ERROR_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='FailureType']/field[@name='AUTH_ERROR']"
		[Register ("AUTH_ERROR")]
		public static global::Com.Welsadex.Sdk.FailureType AuthError {
			get {
				if (AUTH_ERROR_jfieldId == IntPtr.Zero)
					AUTH_ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AUTH_ERROR", "Lcom/welsadex/sdk/FailureType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AUTH_ERROR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.FailureType> (__ret, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Same pattern, for NETWORK_ERROR.
		/// </summary>
		static IntPtr NETWORK_ERROR_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='FailureType']/field[@name='NETWORK_ERROR']"
		[Register ("NETWORK_ERROR")]
		public static global::Com.Welsadex.Sdk.FailureType NetworkError {
			get {
				if (NETWORK_ERROR_jfieldId == IntPtr.Zero)
					NETWORK_ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NETWORK_ERROR", "Lcom/welsadex/sdk/FailureType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NETWORK_ERROR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.FailureType> (__ret, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Same pattern, for SDK_NOT_INITIALIZED.
		/// </summary>
		static IntPtr SDK_NOT_INITIALIZED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='FailureType']/field[@name='SDK_NOT_INITIALIZED']"
		[Register ("SDK_NOT_INITIALIZED")]
		public static global::Com.Welsadex.Sdk.FailureType SdkNotInitialized {
			get {
				if (SDK_NOT_INITIALIZED_jfieldId == IntPtr.Zero)
					SDK_NOT_INITIALIZED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SDK_NOT_INITIALIZED", "Lcom/welsadex/sdk/FailureType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SDK_NOT_INITIALIZED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.FailureType> (__ret, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Same pattern, for SERVER_ERROR.
		/// </summary>
		static IntPtr SERVER_ERROR_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='FailureType']/field[@name='SERVER_ERROR']"
		[Register ("SERVER_ERROR")]
		public static global::Com.Welsadex.Sdk.FailureType ServerError {
			get {
				if (SERVER_ERROR_jfieldId == IntPtr.Zero)
					SERVER_ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERVER_ERROR", "Lcom/welsadex/sdk/FailureType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SERVER_ERROR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.FailureType> (__ret, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Same pattern, for USER_CANCELLED.
		/// </summary>
		static IntPtr USER_CANCELLED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='FailureType']/field[@name='USER_CANCELLED']"
		[Register ("USER_CANCELLED")]
		public static global::Com.Welsadex.Sdk.FailureType UserCancelled {
			get {
				if (USER_CANCELLED_jfieldId == IntPtr.Zero)
					USER_CANCELLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USER_CANCELLED", "Lcom/welsadex/sdk/FailureType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USER_CANCELLED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.FailureType> (__ret, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Class reference shared by every property and method here; FindClass fills it on first
		/// use.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/welsadex/sdk/FailureType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FailureType); }
		}

		/// <summary>
		/// Internal, so code outside this assembly cannot build one; instances come from wrapping
		/// Java references.
		/// </summary>
		internal FailureType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='FailureType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/welsadex/sdk/FailureType;", "")]
		public static unsafe global::Com.Welsadex.Sdk.FailureType ValueOf (string? p0)
		{
			// Converts the name to a temporary Java string, released in finally. For a name
			// matching no constant, Java's Enum.valueOf throws IllegalArgumentException, which
			// surfaces as an exception after the string is freed.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/welsadex/sdk/FailureType;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Welsadex.Sdk.FailureType __ret = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.FailureType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef)!;
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='FailureType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/welsadex/sdk/FailureType;", "")]
		public static global::Com.Welsadex.Sdk.FailureType?[] Values ()
		{
			// The Java values() call returns a new array whose elements follow the constants'
			// declaration order. GetArray converts it to FailureType?[] and takes over its local
			// reference.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/welsadex/sdk/FailureType;");
			try {
				return (FailureType?[]?) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (FailureType));
			} finally {
			}
		}
	}
}
