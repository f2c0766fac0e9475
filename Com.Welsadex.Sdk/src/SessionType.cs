using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Welsadex.Sdk {

	/// <summary>
	/// <para>Enumeration of SessionType. Session_types are:<para> FOREGROUND, BACKGROUND, FORCED,  GENERIC</para></para>
	/// </summary>
	/// <java-name>
	/// com/welsadex/sdk/SessionType
	/// </java-name>
	[global::Android.Runtime.Register ("com/welsadex/sdk/SessionType", DoNotGenerateAcw=true)]
	public sealed class SessionType : global::Java.Lang.Enum {

		static IntPtr BACKGROUND_jfieldId;
		static IntPtr FORCED_jfieldId;
		static IntPtr FOREGROUND_jfieldId;
		static IntPtr GENERIC_jfieldId;
		internal new static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first call and passes it by ref, so
				// each later read of class_ref reuses the cached class reference without another
				// lookup.
				return JNIEnv.FindClass ("com/welsadex/sdk/SessionType", ref java_class_handle);
			}
		}

		/// <java-name>
		/// BACKGROUND
		/// </java-name>
		[Register ("BACKGROUND")]
		public static global::Com.Welsadex.Sdk.SessionType Background {
			get {
				// A field ID of zero means "not looked up yet"; the ID is fetched once and reused
				// by each later read of the constant.
				if (BACKGROUND_jfieldId == System.IntPtr.Zero)
					BACKGROUND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BACKGROUND", "Lcom/welsadex/sdk/SessionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BACKGROUND_jfieldId);
				// TransferLocalRef hands the local reference from GetStaticObjectField to the
				// wrapper, which releases it, so the getter must not delete __ret itself.
				return Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.SessionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <java-name>
		/// FORCED
		/// </java-name>
		[Register ("FORCED")]
		public static global::Com.Welsadex.Sdk.SessionType Forced {
			get {
				if (FORCED_jfieldId == System.IntPtr.Zero)
					FORCED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FORCED", "Lcom/welsadex/sdk/SessionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FORCED_jfieldId);
				return Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.SessionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <java-name>
		/// FOREGROUND
		/// </java-name>
		[Register ("FOREGROUND")]
		public static global::Com.Welsadex.Sdk.SessionType Foreground {
			get {
				if (FOREGROUND_jfieldId == System.IntPtr.Zero)
					FOREGROUND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOREGROUND", "Lcom/welsadex/sdk/SessionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FOREGROUND_jfieldId);
				return Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.SessionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <java-name>
		/// GENERIC
		/// </java-name>
		[Register ("GENERIC")]
		public static global::Com.Welsadex.Sdk.SessionType Generic {
			get {
				if (GENERIC_jfieldId == System.IntPtr.Zero)
					GENERIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GENERIC", "Lcom/welsadex/sdk/SessionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GENERIC_jfieldId);
				return Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.SessionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Returns the enum constant of this type with the specified name. The string must match <i>exactly</i> an identifier used to declare an enum constant in this type. (Extraneous whitespace characters are not permitted.)</para>
		/// </summary>
		/// <returns>
		/// <para>the enum constant with the specified name </para>
		/// </returns>
		/// <java-name>
		/// valueOf
		/// </java-name>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/welsadex/sdk/SessionType;", "")]
		public static unsafe global::Com.Welsadex.Sdk.SessionType ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/welsadex/sdk/SessionType;");
			// The .NET string is copied into a new Java string whose local reference this method
			// owns, so the finally block must delete it even when the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// valueOf takes exactly one argument, so a one-slot JValue buffer on the stack is
				// enough and needs no freeing.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The name must match a Java constant exactly, for example "FORCED"; the lookup
				// happens on the Java side.
				global::Com.Welsadex.Sdk.SessionType __ret = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.SessionType> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_valueOf_Ljava_lang_String_;

		/// <summary>
		/// <para>Returns an array containing the constants of this enum type, in  the order they're declared. This method may be used to iterate                over the constants: for (X c : X.values())     System.out.println(c);</para>
		/// </summary>
		/// <returns>
		/// <para>an array containing the constants of this enum type, in the order they're declared</para>
		/// </returns>
		/// <java-name>
		/// values
		/// </java-name>
		[Register ("values", "()[Lcom/welsadex/sdk/SessionType;", "")]
		public static global::Com.Welsadex.Sdk.SessionType[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/welsadex/sdk/SessionType;");
			try {
			// GetArray copies the Java array into a managed SessionType array and takes over the
			// local reference to the Java array.
			return (global::Com.Welsadex.Sdk.SessionType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Welsadex.Sdk.SessionType));
			} finally {
			}
		}

		static IntPtr id_values;

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
		/// wrapper binds, for dispatching calls between the two.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SessionType); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether the wrapper
		/// takes over the given reference.
		/// </summary>
		internal SessionType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
