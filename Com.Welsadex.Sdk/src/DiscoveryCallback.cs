/*
 * Lets .NET code subclass a Java abstract callback class and also call that class's methods
 * through JNI. Java reaches managed code through the static n_* methods: each Get…Handler lazily
 * builds and caches a delegate to its n_* method, which finds the managed peer for the Java
 * "this", converts the arguments and calls the virtual or abstract member. Managed-to-Java calls
 * go through cached JNI method IDs and JValue argument arrays. They dispatch virtually when the
 * runtime type equals ThresholdType and non-virtually otherwise. DiscoveryCallbackInvoker is a
 * concrete class registered under the same Java name, and its overrides forward each abstract
 * member straight to the Java object.
 */
using System;
using Android.Runtime;

namespace Com.Welsadex.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']"
	[global::Android.Runtime.Register ("com/welsadex/sdk/DiscoveryCallback", DoNotGenerateAcw=true)]
	public abstract class DiscoveryCallback : global::Java.Lang.Object {

		/// <summary>
		/// Cache for the JNI class reference: FindClass fills it through the ref parameter on first
		/// use and later reads return the stored value, so the class lookup is not repeated.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/welsadex/sdk/DiscoveryCallback", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType form the boundary the dispatch checks below use: an
		/// object whose runtime type equals ThresholdType calls Java virtually, and any managed
		/// subclass calls the Java class's own implementation non-virtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// DiscoveryCallbackInvoker overrides this with its own type, so invoker instances also
		/// count as "exact" and take the virtual path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DiscoveryCallback); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the wrapper whether it takes over the
		/// reference it is given or leaves it to the caller.
		/// </summary>
		protected DiscoveryCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// JNI ID of the Java no-argument constructor, resolved once and used only when the runtime
		/// type is exactly DiscoveryCallback.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']/constructor[@name='DiscoveryCallback' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public DiscoveryCallback () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the managed object was already bound to a Java peer before
			// this body ran, so creating another Java object would leave two Java objects for one
			// managed object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass the Java object is created from the Java class matching
				// the managed type, so Java calls on it can reach the managed overrides; "()V"
				// selects the no-argument constructor.
				if (GetType () != typeof (DiscoveryCallback)) {
					// StartCreateInstance allocates the Java object and returns a local reference
					// that SetHandle takes over. FinishCreateInstance then runs the Java
					// constructor. Binding the handle between the two steps lets callbacks made
					// from inside the Java constructor find this managed object.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor ID is resolved against this binding's Java class and kept in
				// id_ctor for later constructions.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the addExtraParam entry point; built on the first request and
		/// returned unchanged afterwards.
		/// </summary>
		private static Delegate cb_addExtraParam_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Named in the Register attribute on AddExtraParam, which is how the runtime finds the
		/// delegate to bind to the Java method when a managed subclass overrides it.
		/// </summary>
		static Delegate GetAddExtraParam_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the n_* method so that a managed exception is
			// dealt with at the JNI boundary rather than unwinding through Java frames.
			if (cb_addExtraParam_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_addExtraParam_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddExtraParam_Ljava_lang_String_Ljava_lang_String_);
			return cb_addExtraParam_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls addExtraParam on an object with a managed peer; native_p0 and
		/// native_p1 are java.lang.String references that belong to the Java caller.
		/// </summary>
		static void n_AddExtraParam_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// DoNotTransfer on every conversion because these references stay owned by the Java
			// caller's frame; GetObject returns the managed peer, so a subclass override of
			// AddExtraParam runs.
			global::Com.Welsadex.Sdk.DiscoveryCallback __this = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.DiscoveryCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null Java string reference becomes a null managed string, which the string?
			// parameters allow.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AddExtraParam (p0, p1);
		}

		static IntPtr id_addExtraParam_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']/method[@name='addExtraParam' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("addExtraParam", "(Ljava/lang/String;Ljava/lang/String;)V", "GetAddExtraParam_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void AddExtraParam (string? p0, string? p1)
		{
			// Cached in a static because the ID comes from class_ref, the binding's own Java
			// class, and is the same for every instance and subclass.
			if (id_addExtraParam_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_addExtraParam_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addExtraParam", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Each managed string is copied into a new Java string local reference. The finally
			// block deletes both even if the Java call throws, so repeated calls do not pile up
			// local references.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Arguments are laid out in Java parameter order: index 0 holds p0 and index 1
				// holds p1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// Exact type (or invoker): the virtual call lets the Java object's own override
				// run. Managed subclass: a non-virtual call to the Java class's addExtraParam, so
				// base.AddExtraParam from an override reaches the Java implementation instead of
				// being routed back into the managed override; that method ID is looked up on each
				// call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addExtraParam_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addExtraParam", "(Ljava/lang/String;Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Same lazy delegate caching as for addExtraParam, for the parameterless clearParams
		/// callback.
		/// </summary>
		private static Delegate cb_clearParams;
		static Delegate GetClearParamsHandler ()
		{
			if (cb_clearParams == null)
				cb_clearParams = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearParams);
			return cb_clearParams;
		}

		/// <summary>
		/// With no arguments, this only needs the peer lookup before calling the managed
		/// ClearParams.
		/// </summary>
		static void n_ClearParams (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Welsadex.Sdk.DiscoveryCallback __this = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.DiscoveryCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearParams ();
		}

		static IntPtr id_clearParams;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']/method[@name='clearParams' and count(parameter)=0]"
		[Register ("clearParams", "()V", "GetClearParamsHandler")]
		public virtual void ClearParams ()
		{
			// Same dispatch rule as AddExtraParam; with no arguments there is no JValue array and
			// no local reference to release.
			if (id_clearParams == IntPtr.Zero)
				id_clearParams = JNIEnv.GetMethodID (class_ref, "clearParams", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_clearParams);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clearParams", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onFailure; since OnFailure is abstract, this path is the only way Java
		/// reaches a managed implementation of it.
		/// </summary>
		private static Delegate cb_onFailure_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_FailureType_;
		static Delegate GetOnFailure_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_FailureType_Handler ()
		{
			if (cb_onFailure_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_FailureType_ == null)
				cb_onFailure_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_FailureType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnFailure_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_FailureType_);
			return cb_onFailure_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_FailureType_;
		}

		/// <summary>
		/// The SessionType and FailureType arguments are enum constants wrapped as managed peers; a
		/// null Java reference gives null, which is why the parameters are nullable.
		/// </summary>
		static void n_OnFailure_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_FailureType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Welsadex.Sdk.DiscoveryCallback __this = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.DiscoveryCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Welsadex.Sdk.SessionType? p0 = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.SessionType> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Welsadex.Sdk.FailureType? p1 = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.FailureType> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnFailure (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']/method[@name='onFailure' and count(parameter)=2 and parameter[1][@type='com.welsadex.sdk.SessionType'] and parameter[2][@type='com.welsadex.sdk.FailureType']]"
		[Register ("onFailure", "(Lcom/welsadex/sdk/SessionType;Lcom/welsadex/sdk/FailureType;)V", "GetOnFailure_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_FailureType_Handler")]
		public abstract void OnFailure (global::Com.Welsadex.Sdk.SessionType? p0, global::Com.Welsadex.Sdk.FailureType? p1);

		/// <summary>
		/// Delegate for onMatch, cached the same way as the others.
		/// </summary>
		private static Delegate cb_onMatch_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_parser_MatchProvider_;
		static Delegate GetOnMatch_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_parser_MatchProvider_Handler ()
		{
			if (cb_onMatch_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_parser_MatchProvider_ == null)
				cb_onMatch_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_parser_MatchProvider_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnMatch_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_parser_MatchProvider_);
			return cb_onMatch_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_parser_MatchProvider_;
		}

		/// <summary>
		/// Same shape as the onFailure entry point; the second argument is wrapped as a
		/// MatchProvider peer.
		/// </summary>
		static void n_OnMatch_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_parser_MatchProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Welsadex.Sdk.DiscoveryCallback __this = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.DiscoveryCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Welsadex.Sdk.SessionType? p0 = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.SessionType> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Welsadex.Sdk.Parser.MatchProvider? p1 = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.MatchProvider> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnMatch (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']/method[@name='onMatch' and count(parameter)=2 and parameter[1][@type='com.welsadex.sdk.SessionType'] and parameter[2][@type='com.welsadex.sdk.parser.MatchProvider']]"
		[Register ("onMatch", "(Lcom/welsadex/sdk/SessionType;Lcom/welsadex/sdk/parser/MatchProvider;)V", "GetOnMatch_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_parser_MatchProvider_Handler")]
		public abstract void OnMatch (global::Com.Welsadex.Sdk.SessionType? p0, global::Com.Welsadex.Sdk.Parser.MatchProvider? p1);

		/// <summary>
		/// Delegate for the argument-less onReady callback.
		/// </summary>
		private static Delegate cb_onReady;
		static Delegate GetOnReadyHandler ()
		{
			if (cb_onReady == null)
				cb_onReady = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnReady);
			return cb_onReady;
		}

		/// <summary>
		/// Finds the peer and calls the managed OnReady; no conversions are needed.
		/// </summary>
		static void n_OnReady (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Welsadex.Sdk.DiscoveryCallback __this = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.DiscoveryCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnReady ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']/method[@name='onReady' and count(parameter)=0]"
		[Register ("onReady", "()V", "GetOnReadyHandler")]
		public abstract void OnReady ();

		/// <summary>
		/// Delegate for onSessionEnded, which carries a single SessionType argument.
		/// </summary>
		private static Delegate cb_onSessionEnded_Lcom_welsadex_sdk_SessionType_;
		static Delegate GetOnSessionEnded_Lcom_welsadex_sdk_SessionType_Handler ()
		{
			if (cb_onSessionEnded_Lcom_welsadex_sdk_SessionType_ == null)
				cb_onSessionEnded_Lcom_welsadex_sdk_SessionType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSessionEnded_Lcom_welsadex_sdk_SessionType_);
			return cb_onSessionEnded_Lcom_welsadex_sdk_SessionType_;
		}

		/// <summary>
		/// Converts the one SessionType reference without taking ownership, then calls the managed
		/// override.
		/// </summary>
		static void n_OnSessionEnded_Lcom_welsadex_sdk_SessionType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Welsadex.Sdk.DiscoveryCallback __this = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.DiscoveryCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Welsadex.Sdk.SessionType? p0 = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.SessionType> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnSessionEnded (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']/method[@name='onSessionEnded' and count(parameter)=1 and parameter[1][@type='com.welsadex.sdk.SessionType']]"
		[Register ("onSessionEnded", "(Lcom/welsadex/sdk/SessionType;)V", "GetOnSessionEnded_Lcom_welsadex_sdk_SessionType_Handler")]
		public abstract void OnSessionEnded (global::Com.Welsadex.Sdk.SessionType? p0);

		/// <summary>
		/// Delegate for onSessionStarted, the counterpart of onSessionEnded.
		/// </summary>
		private static Delegate cb_onSessionStarted_Lcom_welsadex_sdk_SessionType_;
		static Delegate GetOnSessionStarted_Lcom_welsadex_sdk_SessionType_Handler ()
		{
			if (cb_onSessionStarted_Lcom_welsadex_sdk_SessionType_ == null)
				cb_onSessionStarted_Lcom_welsadex_sdk_SessionType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSessionStarted_Lcom_welsadex_sdk_SessionType_);
			return cb_onSessionStarted_Lcom_welsadex_sdk_SessionType_;
		}

		/// <summary>
		/// Same single-argument conversion as the onSessionEnded entry point.
		/// </summary>
		static void n_OnSessionStarted_Lcom_welsadex_sdk_SessionType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Welsadex.Sdk.DiscoveryCallback __this = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.DiscoveryCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Welsadex.Sdk.SessionType? p0 = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.SessionType> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnSessionStarted (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']/method[@name='onSessionStarted' and count(parameter)=1 and parameter[1][@type='com.welsadex.sdk.SessionType']]"
		[Register ("onSessionStarted", "(Lcom/welsadex/sdk/SessionType;)V", "GetOnSessionStarted_Lcom_welsadex_sdk_SessionType_Handler")]
		public abstract void OnSessionStarted (global::Com.Welsadex.Sdk.SessionType? p0);

	}

	/// <summary>
	/// Concrete class registered under the same Java name, so a Java DiscoveryCallback with no
	/// managed subclass can still be represented and called from .NET.
	/// </summary>
	[global::Android.Runtime.Register ("com/welsadex/sdk/DiscoveryCallback", DoNotGenerateAcw=true)]
	internal class DiscoveryCallbackInvoker : DiscoveryCallback {
		public DiscoveryCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returning this type makes GetType() == ThresholdType true for invokers, so the inherited
		/// AddExtraParam and ClearParams use virtual dispatch and reach the Java object's own
		/// implementation.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DiscoveryCallbackInvoker); }
		}

		/// <summary>
		/// Invoker overrides always call Java virtually, with no threshold check, because the
		/// implementation lives in the Java object.
		/// </summary>
		static IntPtr id_onFailure_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_FailureType_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']/method[@name='onFailure' and count(parameter)=2 and parameter[1][@type='com.welsadex.sdk.SessionType'] and parameter[2][@type='com.welsadex.sdk.FailureType']]"
		[Register ("onFailure", "(Lcom/welsadex/sdk/SessionType;Lcom/welsadex/sdk/FailureType;)V", "GetOnFailure_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_FailureType_Handler")]
		public override unsafe void OnFailure (global::Com.Welsadex.Sdk.SessionType? p0, global::Com.Welsadex.Sdk.FailureType? p1)
		{
			if (id_onFailure_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_FailureType_ == IntPtr.Zero)
				id_onFailure_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_FailureType_ = JNIEnv.GetMethodID (class_ref, "onFailure", "(Lcom/welsadex/sdk/SessionType;Lcom/welsadex/sdk/FailureType;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				// Each wrapper is passed as its Java reference. No new local references are
				// created here, so unlike AddExtraParam there is nothing to delete afterwards.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onFailure_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_FailureType_, __args);
			} finally {
			}
		}

		static IntPtr id_onMatch_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_parser_MatchProvider_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']/method[@name='onMatch' and count(parameter)=2 and parameter[1][@type='com.welsadex.sdk.SessionType'] and parameter[2][@type='com.welsadex.sdk.parser.MatchProvider']]"
		[Register ("onMatch", "(Lcom/welsadex/sdk/SessionType;Lcom/welsadex/sdk/parser/MatchProvider;)V", "GetOnMatch_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_parser_MatchProvider_Handler")]
		public override unsafe void OnMatch (global::Com.Welsadex.Sdk.SessionType? p0, global::Com.Welsadex.Sdk.Parser.MatchProvider? p1)
		{
			// Same lazy ID lookup and virtual call as OnFailure, for onMatch.
			if (id_onMatch_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_parser_MatchProvider_ == IntPtr.Zero)
				id_onMatch_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_parser_MatchProvider_ = JNIEnv.GetMethodID (class_ref, "onMatch", "(Lcom/welsadex/sdk/SessionType;Lcom/welsadex/sdk/parser/MatchProvider;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onMatch_Lcom_welsadex_sdk_SessionType_Lcom_welsadex_sdk_parser_MatchProvider_, __args);
			} finally {
			}
		}

		static IntPtr id_onReady;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']/method[@name='onReady' and count(parameter)=0]"
		[Register ("onReady", "()V", "GetOnReadyHandler")]
		public override void OnReady ()
		{
			// No arguments, so the call passes only the handle and the cached method ID.
			if (id_onReady == IntPtr.Zero)
				id_onReady = JNIEnv.GetMethodID (class_ref, "onReady", "()V");
			try {
				JNIEnv.CallVoidMethod (Handle, id_onReady);
			} finally {
			}
		}

		static IntPtr id_onSessionEnded_Lcom_welsadex_sdk_SessionType_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']/method[@name='onSessionEnded' and count(parameter)=1 and parameter[1][@type='com.welsadex.sdk.SessionType']]"
		[Register ("onSessionEnded", "(Lcom/welsadex/sdk/SessionType;)V", "GetOnSessionEnded_Lcom_welsadex_sdk_SessionType_Handler")]
		public override unsafe void OnSessionEnded (global::Com.Welsadex.Sdk.SessionType? p0)
		{
			// A one-element JValue array carries the SessionType reference.
			if (id_onSessionEnded_Lcom_welsadex_sdk_SessionType_ == IntPtr.Zero)
				id_onSessionEnded_Lcom_welsadex_sdk_SessionType_ = JNIEnv.GetMethodID (class_ref, "onSessionEnded", "(Lcom/welsadex/sdk/SessionType;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onSessionEnded_Lcom_welsadex_sdk_SessionType_, __args);
			} finally {
			}
		}

		static IntPtr id_onSessionStarted_Lcom_welsadex_sdk_SessionType_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='DiscoveryCallback']/method[@name='onSessionStarted' and count(parameter)=1 and parameter[1][@type='com.welsadex.sdk.SessionType']]"
		[Register ("onSessionStarted", "(Lcom/welsadex/sdk/SessionType;)V", "GetOnSessionStarted_Lcom_welsadex_sdk_SessionType_Handler")]
		public override unsafe void OnSessionStarted (global::Com.Welsadex.Sdk.SessionType? p0)
		{
			// Mirrors OnSessionEnded for onSessionStarted.
			if (id_onSessionStarted_Lcom_welsadex_sdk_SessionType_ == IntPtr.Zero)
				id_onSessionStarted_Lcom_welsadex_sdk_SessionType_ = JNIEnv.GetMethodID (class_ref, "onSessionStarted", "(Lcom/welsadex/sdk/SessionType;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onSessionStarted_Lcom_welsadex_sdk_SessionType_, __args);
			} finally {
			}
		}

	}
}
