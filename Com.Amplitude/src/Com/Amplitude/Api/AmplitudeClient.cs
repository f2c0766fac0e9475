/*
 * Lets C# code use the Java class com/amplitude/api/AmplitudeClient over JNI, and lets Java call
 * back into C# overrides of its methods. A call from C# looks up a JNI method ID once, stores it
 * in a static id_ field, and then calls the Java method on the wrapped object. That call is
 * virtual when the object is exactly AmplitudeClient. For a managed subclass it goes nonvirtually
 * to the AmplitudeClient implementation. A call from Java arrives at a static n_ method through a
 * delegate that a Get...Handler method builds on first use. The n_ method maps the JNI handles to
 * managed objects, runs the virtual member on the managed peer and turns the result back into a
 * JNI handle.
 */
using System;
using Android;
using Android.Runtime;
using Com.Amplitude.Api;
using Java.Lang;
using Org.Json;

namespace Com.Amplitude.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']"
	[global::Android.Runtime.Register ("com/amplitude/api/AmplitudeClient", DoNotGenerateAcw=true)]
	public partial class AmplitudeClient : global::Java.Lang.Object {
		/// <summary>
		/// JNI class reference for com/amplitude/api/AmplitudeClient, filled in by the first read
		/// of class_ref and reused after that. It is declared new so that this class keeps its own
		/// handle instead of the Java.Lang.Object one.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// JNIEnv.FindClass with a ref argument looks the class up only while java_class_handle is
		/// still zero and returns the stored handle on later reads. Every GetMethodID and
		/// GetStaticMethodID call in this class therefore resolves against the same class
		/// reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/amplitude/api/AmplitudeClient", ref java_class_handle);
			}
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists, such as the
		/// one returned by getInstance or by a builder-style call below. The transfer value says
		/// whether the new wrapper takes over the given reference (TransferLocalRef) or only
		/// borrows it (DoNotTransfer).
		/// </summary>
		protected AmplitudeClient (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the level of the hierarchy at which this binding
		/// owns the Java methods. Each instance member compares GetType() with ThresholdType to
		/// choose between a virtual and a nonvirtual JNI call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Only an object whose runtime type is exactly AmplitudeClient matches this value. Any
		/// managed subclass takes the nonvirtual path in every wrapper below.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AmplitudeClient); }
		}

		/// <summary>
		/// Method ID of the no-argument Java constructor "&lt;init&gt;" with signature ()V. It is
		/// resolved on the first construction of a plain AmplitudeClient and reused for later ones.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/constructor[@name='AmplitudeClient' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public AmplitudeClient () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle at this point means the Java side has already created the object
			// and activated this managed peer for it. Returning here keeps a second Java instance
			// from being created and attached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own Java peer class, not of
				// AmplitudeClient. Only then do Java calls to overridden methods reach the n_
				// callbacks. StartCreateInstance finds that class from the managed type and the
				// "()V" constructor signature.
				if (GetType () != typeof (AmplitudeClient)) {
					// Allocation and the constructor call are two separate steps. SetHandle
					// records the new object and takes over its local reference before the Java
					// constructor runs. A callback made during construction can therefore already
					// find this managed object.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java no-argument constructor on the object that has already been
					// allocated and stored in Handle. The return then skips the
					// plain-AmplitudeClient path below.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Plain AmplitudeClient path: the constructor ID is resolved only once, and the
				// object is then allocated and constructed against class_ref in the same two steps
				// as above.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef hands the local reference from StartCreateInstance to this
				// wrapper. The wrapper keeps its own reference from then on, so no local reference
				// is left behind.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Calls "<init>" on the freshly allocated object, using the stored id_ctor against
				// class_ref.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_getDeviceId;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on DeviceId; the runtime asks it for a
		/// delegate when a Java subclass peer registers its native methods.
		/// JNINativeWrapper.CreateDelegate wraps n_GetDeviceId so that a managed exception is
		/// caught and passed on to Java rather than crossing JNI unhandled.
		/// </summary>
		static Delegate GetGetDeviceIdHandler ()
		{
			if (cb_getDeviceId == null)
				cb_getDeviceId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceId);
			return cb_getDeviceId;
		}

		/// <summary>
		/// Runs when Java calls getDeviceId on the peer of a managed subclass. jnienv and
		/// native__this come from the JNI call.
		/// </summary>
		static IntPtr n_GetDeviceId (IntPtr jnienv, IntPtr native__this)
		{
			// GetObject with DoNotTransfer finds the managed peer of native__this without taking
			// ownership of the reference, which belongs to the calling JNI frame.
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the DeviceId property, which may be a C# override, and copies the result into
			// a new Java string. That local reference is returned to the Java caller.
			return JNIEnv.NewString (__this.DeviceId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getDeviceId with signature ()Ljava/lang/String;, meaning no arguments and
		/// a java.lang.String result. It is filled on the first read of DeviceId.
		/// </summary>
		static IntPtr id_getDeviceId;
		/// <summary>
		/// Reads the device identifier from the Java object. JNIEnv.GetString with TransferLocalRef
		/// copies the returned Java string into a .NET string and releases the local reference, so
		/// repeated reads do not build up references.
		/// </summary>
		public virtual unsafe string DeviceId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='getDeviceId' and count(parameter)=0]"
			[Register ("getDeviceId", "()Ljava/lang/String;", "GetGetDeviceIdHandler")]
			get {
				if (id_getDeviceId == IntPtr.Zero)
					id_getDeviceId = JNIEnv.GetMethodID (class_ref, "getDeviceId", "()Ljava/lang/String;");
				try {

					// Exact type: an ordinary virtual call. Subclass: a nonvirtual call on
					// ThresholdClass. A virtual call would dispatch to the subclass peer's
					// getDeviceId, which leads back through n_GetDeviceId to the C# override, and
					// an override that reads base.DeviceId would recurse without end. The
					// nonvirtual method ID is looked up again on each such call.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDeviceId), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDeviceId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Method ID of the static Java method getInstance. It is resolved with GetStaticMethodID
		/// because the method belongs to the class, not to an instance.
		/// </summary>
		static IntPtr id_getInstance;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='getInstance' and count(parameter)=0]"
		public static unsafe global::Com.Amplitude.Api.AmplitudeClient Instance {
			[Register ("getInstance", "()Lcom/amplitude/api/AmplitudeClient;", "GetGetInstanceHandler")]
			get {
				// The static lookup happens once and is then reused on every read of Instance.
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/amplitude/api/AmplitudeClient;");
				// A static call has no receiver to dispatch on, so there is no threshold check
				// here.
				try {
					// GetObject with TransferLocalRef returns the managed wrapper already
					// registered for that Java object, or builds one through the protected handle
					// constructor. Either way it takes over the local reference from the call.
					return global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Reused delegate for Java-to-C# calls of isOptedOut. It is built once, like the other cb_
		/// fields.
		/// </summary>
		static Delegate cb_isOptedOut;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on IsOptedOut. The delegate type
		/// Func&lt;IntPtr, IntPtr, bool&gt; matches the JNI shape: environment, receiver and a
		/// boolean result.
		/// </summary>
		static Delegate GetIsOptedOutHandler ()
		{
			if (cb_isOptedOut == null)
				cb_isOptedOut = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOptedOut);
			return cb_isOptedOut;
		}

		/// <summary>
		/// Java calls this for isOptedOut on the peer of a managed subclass. A JNI boolean crosses
		/// as a plain value, so only native__this has to be mapped to its managed peer, and the
		/// result needs no handle.
		/// </summary>
		static bool n_IsOptedOut (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsOptedOut;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for isOptedOut. In the signature ()Z, Z is JNI's code for boolean, so the Java
		/// method takes no arguments and returns a boolean.
		/// </summary>
		static IntPtr id_isOptedOut;
		public virtual bool IsOptedOut {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='isOptedOut' and count(parameter)=0]"
			[Register ("isOptedOut", "()Z", "GetIsOptedOutHandler")]
			get {
				if (id_isOptedOut == IntPtr.Zero)
					id_isOptedOut = JNIEnv.GetMethodID (class_ref, "isOptedOut", "()Z");
				try {

					// Same dispatch rule as DeviceId. CallBooleanMethod returns the Java boolean
					// directly as a C# bool, with no reference to release.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isOptedOut);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOptedOut", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Reused delegate for Java-to-C# calls of getSessionId, kept in a static field after the
		/// first request.
		/// </summary>
		static Delegate cb_getSessionId;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SessionId. Func&lt;IntPtr, IntPtr, long&gt; mirrors a JNI method that
		/// returns a 64-bit long.
		/// </summary>
		static Delegate GetGetSessionIdHandler ()
		{
			if (cb_getSessionId == null)
				cb_getSessionId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSessionId);
			return cb_getSessionId;
		}

		/// <summary>
		/// A Java long and a C# long are both signed 64-bit values, so the session id from the
		/// managed property is returned to Java unchanged.
		/// </summary>
		static long n_GetSessionId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SessionId;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getSessionId. J in ()J is JNI's code for long.
		/// </summary>
		static IntPtr id_getSessionId;
		public virtual long SessionId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='getSessionId' and count(parameter)=0]"
			[Register ("getSessionId", "()J", "GetGetSessionIdHandler")]
			get {
				if (id_getSessionId == IntPtr.Zero)
					id_getSessionId = JNIEnv.GetMethodID (class_ref, "getSessionId", "()J");
				try {

					// A subclass takes the nonvirtual CallNonvirtualLongMethod path, so a C#
					// override of SessionId that reads base.SessionId reaches the Java
					// implementation instead of looping through n_GetSessionId.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getSessionId);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSessionId", "()J"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Reused delegate for Java-to-C# calls of getUserId.
		/// </summary>
		static Delegate cb_getUserId;
#pragma warning disable 0169
		/// <summary>
		/// Connector for UserId. The IntPtr result type stands for the Java string reference that
		/// n_GetUserId returns.
		/// </summary>
		static Delegate GetGetUserIdHandler ()
		{
			if (cb_getUserId == null)
				cb_getUserId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUserId);
			return cb_getUserId;
		}

		/// <summary>
		/// Java calls this for getUserId on a managed subclass peer.
		/// </summary>
		static IntPtr n_GetUserId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the managed UserId string into a new Java string, whose local reference goes
			// back to the Java caller.
			return JNIEnv.NewString (__this.UserId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getUserId, which takes no arguments and returns a java.lang.String. It is
		/// resolved on the first read of UserId.
		/// </summary>
		static IntPtr id_getUserId;
		/// <summary>
		/// Reads the user identifier from the Java object. The Java string is copied into a .NET
		/// string and the local reference is released by TransferLocalRef.
		/// </summary>
		public virtual unsafe string UserId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='getUserId' and count(parameter)=0]"
			[Register ("getUserId", "()Ljava/lang/String;", "GetGetUserIdHandler")]
			get {
				if (id_getUserId == IntPtr.Zero)
					id_getUserId = JNIEnv.GetMethodID (class_ref, "getUserId", "()Ljava/lang/String;");
				try {

					// The same exact-type-versus-subclass choice as DeviceId applies, so an
					// override of UserId can safely call base.UserId.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getUserId), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUserId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Reused delegate for Java-to-C# calls of clearUserProperties, which has no arguments and
		/// no result.
		/// </summary>
		static Delegate cb_clearUserProperties;
#pragma warning disable 0169
		/// <summary>
		/// Connector for ClearUserProperties. Action&lt;IntPtr, IntPtr&gt; matches a void JNI
		/// method that takes only the environment and the receiver.
		/// </summary>
		static Delegate GetClearUserPropertiesHandler ()
		{
			if (cb_clearUserProperties == null)
				cb_clearUserProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearUserProperties);
			return cb_clearUserProperties;
		}

		/// <summary>
		/// Java calls this for clearUserProperties on a managed subclass peer. It only maps the
		/// receiver and calls the virtual method, since there is nothing to convert in either
		/// direction.
		/// </summary>
		static void n_ClearUserProperties (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearUserProperties ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for clearUserProperties with signature ()V, a void method with no arguments.
		/// </summary>
		static IntPtr id_clearUserProperties;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='clearUserProperties' and count(parameter)=0]"
		[Register ("clearUserProperties", "()V", "GetClearUserPropertiesHandler")]
		public virtual unsafe void ClearUserProperties ()
		{
			if (id_clearUserProperties == IntPtr.Zero)
				id_clearUserProperties = JNIEnv.GetMethodID (class_ref, "clearUserProperties", "()V");
			try {

				// A subclass instance goes through CallNonvirtualVoidMethod on ThresholdClass. An
				// override of ClearUserProperties that calls base then runs the Java
				// implementation only once.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_clearUserProperties);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clearUserProperties", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Reused delegate for Java-to-C# calls of disableLocationListening.
		/// </summary>
		static Delegate cb_disableLocationListening;
#pragma warning disable 0169
		/// <summary>
		/// Connector for DisableLocationListening. The delegate returns an IntPtr because the Java
		/// method returns an AmplitudeClient reference.
		/// </summary>
		static Delegate GetDisableLocationListeningHandler ()
		{
			if (cb_disableLocationListening == null)
				cb_disableLocationListening = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DisableLocationListening);
			return cb_disableLocationListening;
		}

		/// <summary>
		/// Java calls this for disableLocationListening on a managed subclass peer.
		/// </summary>
		static IntPtr n_DisableLocationListening (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the Java object behind the
			// returned managed wrapper. The Java caller then owns that reference.
			return JNIEnv.ToLocalJniHandle (__this.DisableLocationListening ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for disableLocationListening, which takes no arguments and returns
		/// com/amplitude/api/AmplitudeClient.
		/// </summary>
		static IntPtr id_disableLocationListening;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='disableLocationListening' and count(parameter)=0]"
		[Register ("disableLocationListening", "()Lcom/amplitude/api/AmplitudeClient;", "GetDisableLocationListeningHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient DisableLocationListening ()
		{
			if (id_disableLocationListening == IntPtr.Zero)
				id_disableLocationListening = JNIEnv.GetMethodID (class_ref, "disableLocationListening", "()Lcom/amplitude/api/AmplitudeClient;");
			try {

				// GetObject maps the returned reference to its registered managed wrapper, or
				// creates one, and takes over the local reference. If the Java method returns its
				// own receiver, the caller gets this same C# object back.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_disableLocationListening), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disableLocationListening", "()Lcom/amplitude/api/AmplitudeClient;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}


		/// <summary>
		/// Reused delegate for Java-to-C# calls of
		/// enableForegroundTracking(android.app.Application). The suffix of the name spells out the
		/// parameter type from the JNI signature.
		/// </summary>
		static Delegate cb_enableForegroundTracking_Landroid_app_Application_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the managed EnableForegroundTracking(Application). Func&lt;IntPtr, IntPtr,
		/// IntPtr, IntPtr&gt; stands for environment, receiver, application reference and returned
		/// client reference.
		/// </summary>
		static Delegate GetEnableForegroundTracking_Landroid_app_Application_Handler ()
		{
			if (cb_enableForegroundTracking_Landroid_app_Application_ == null)
				cb_enableForegroundTracking_Landroid_app_Application_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_EnableForegroundTracking_Landroid_app_Application_);
			return cb_enableForegroundTracking_Landroid_app_Application_;
		}

		/// <summary>
		/// Java calls this for enableForegroundTracking on a managed subclass peer.
		/// </summary>
		static IntPtr n_EnableForegroundTracking_Landroid_app_Application_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Application argument is looked up with DoNotTransfer because its reference
			// belongs to the JNI call, not to the managed wrapper.
			global::Android.App.Application p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.EnableForegroundTracking (p0);
			// The managed result goes back to Java as a new local reference, or as a null
			// reference when the method returns null.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_enableForegroundTracking_Landroid_app_Application_;

		/// <summary>
		/// Reused delegate for Java-to-C# calls of enableLocationListening.
		/// </summary>
		static Delegate cb_enableLocationListening;
#pragma warning disable 0169
		/// <summary>
		/// Connector for EnableLocationListening, named in its Register attribute.
		/// </summary>
		static Delegate GetEnableLocationListeningHandler ()
		{
			if (cb_enableLocationListening == null)
				cb_enableLocationListening = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_EnableLocationListening);
			return cb_enableLocationListening;
		}

		/// <summary>
		/// Java calls this for enableLocationListening on a managed subclass peer; it returns the
		/// managed result as a local JNI reference.
		/// </summary>
		static IntPtr n_EnableLocationListening (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.EnableLocationListening ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for enableLocationListening, which takes no arguments and returns
		/// com/amplitude/api/AmplitudeClient.
		/// </summary>
		static IntPtr id_enableLocationListening;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='enableLocationListening' and count(parameter)=0]"
		[Register ("enableLocationListening", "()Lcom/amplitude/api/AmplitudeClient;", "GetEnableLocationListeningHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient EnableLocationListening ()
		{
			if (id_enableLocationListening == IntPtr.Zero)
				id_enableLocationListening = JNIEnv.GetMethodID (class_ref, "enableLocationListening", "()Lcom/amplitude/api/AmplitudeClient;");
			try {

				// A subclass instance uses the nonvirtual call, so a C# override can chain to
				// base.EnableLocationListening without re-entering itself through
				// n_EnableLocationListening.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_enableLocationListening), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableLocationListening", "()Lcom/amplitude/api/AmplitudeClient;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}


		/// <summary>
		/// Reused delegate for Java-to-C# calls of enableLogging(boolean). The trailing Z in the
		/// name is the JNI code for the boolean parameter.
		/// </summary>
		static Delegate cb_enableLogging_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for EnableLogging(bool). The bool in Func&lt;IntPtr, IntPtr, bool, IntPtr&gt;
		/// carries the Java boolean argument as a value.
		/// </summary>
		static Delegate GetEnableLogging_ZHandler ()
		{
			if (cb_enableLogging_Z == null)
				cb_enableLogging_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_EnableLogging_Z);
			return cb_enableLogging_Z;
		}

		/// <summary>
		/// Java calls this for enableLogging on a managed subclass peer. p0 arrives as a plain
		/// bool, so only the receiver and the result need handle conversion.
		/// </summary>
		static IntPtr n_EnableLogging_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.EnableLogging (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_enableLogging_Z;

		/// <summary>
		/// Reused delegate for Java-to-C# calls of enableNewDeviceIdPerInstall(boolean).
		/// </summary>
		static Delegate cb_enableNewDeviceIdPerInstall_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for EnableNewDeviceIdPerInstall(bool), with the boolean passed as a value.
		/// </summary>
		static Delegate GetEnableNewDeviceIdPerInstall_ZHandler ()
		{
			if (cb_enableNewDeviceIdPerInstall_Z == null)
				cb_enableNewDeviceIdPerInstall_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_EnableNewDeviceIdPerInstall_Z);
			return cb_enableNewDeviceIdPerInstall_Z;
		}

		/// <summary>
		/// Java calls this on a managed subclass peer. It passes the flag on unchanged and returns
		/// the resulting client as a new local reference.
		/// </summary>
		static IntPtr n_EnableNewDeviceIdPerInstall_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.EnableNewDeviceIdPerInstall (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_enableNewDeviceIdPerInstall_Z;

		/// <summary>
		/// Reused delegate for Java-to-C# calls of identify(com.amplitude.api.Identify).
		/// </summary>
		static Delegate cb_identify_Lcom_amplitude_api_Identify_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Identify(Identify). Action is used because the Java method returns void.
		/// </summary>
		static Delegate GetIdentify_Lcom_amplitude_api_Identify_Handler ()
		{
			if (cb_identify_Lcom_amplitude_api_Identify_ == null)
				cb_identify_Lcom_amplitude_api_Identify_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Identify_Lcom_amplitude_api_Identify_);
			return cb_identify_Lcom_amplitude_api_Identify_;
		}

		/// <summary>
		/// Java calls this for identify on a managed subclass peer.
		/// </summary>
		static void n_Identify_Lcom_amplitude_api_Identify_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Identify argument is mapped to its managed wrapper without taking ownership of
			// the caller's reference.
			global::Com.Amplitude.Api.Identify p0 = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Identify> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Identify (p0);
		}
#pragma warning restore 0169

		static IntPtr id_identify_Lcom_amplitude_api_Identify_;

		/// <summary>
		/// Reused delegate for identify(Identify, boolean), the overload with an extra flag. The
		/// trailing Z marks that boolean.
		/// </summary>
		static Delegate cb_identify_Lcom_amplitude_api_Identify_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Identify(Identify, bool). Action&lt;IntPtr, IntPtr, IntPtr, bool&gt;
		/// matches environment, receiver, Identify reference and flag.
		/// </summary>
		static Delegate GetIdentify_Lcom_amplitude_api_Identify_ZHandler ()
		{
			if (cb_identify_Lcom_amplitude_api_Identify_Z == null)
				cb_identify_Lcom_amplitude_api_Identify_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_Identify_Lcom_amplitude_api_Identify_Z);
			return cb_identify_Lcom_amplitude_api_Identify_Z;
		}

		/// <summary>
		/// Java calls this for the two-argument identify. The Identify reference is mapped with
		/// DoNotTransfer, and p1 passes through as a bool.
		/// </summary>
		static void n_Identify_Lcom_amplitude_api_Identify_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.Identify p0 = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Identify> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Identify (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_identify_Lcom_amplitude_api_Identify_Z;

		/// <summary>
		/// Reused delegate for Java-to-C# calls of initialize(android.content.Context,
		/// java.lang.String).
		/// </summary>
		static Delegate cb_initialize_Landroid_content_Context_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Initialize(Context, string). The last IntPtr in the Func is the
		/// AmplitudeClient reference returned to Java.
		/// </summary>
		static Delegate GetInitialize_Landroid_content_Context_Ljava_lang_String_Handler ()
		{
			if (cb_initialize_Landroid_content_Context_Ljava_lang_String_ == null)
				cb_initialize_Landroid_content_Context_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Initialize_Landroid_content_Context_Ljava_lang_String_);
			return cb_initialize_Landroid_content_Context_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this for the two-argument initialize on a managed subclass peer.
		/// </summary>
		static IntPtr n_Initialize_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Context is mapped to its managed wrapper, and the receiver is mapped the same
			// way, without taking either reference.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// GetString with DoNotTransfer copies the Java string into a .NET string but leaves
			// the reference to the JNI caller. A null Java string gives a null C# string.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.Initialize (p0, p1);
			// The client returned by the managed Initialize is handed back to Java as a new local
			// reference.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_initialize_Landroid_content_Context_Ljava_lang_String_;

		/// <summary>
		/// Reused delegate for initialize(Context, String, String), the overload with a second
		/// string argument.
		/// </summary>
		static Delegate cb_initialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the three-argument Initialize. The Func has one IntPtr per reference
		/// argument plus environment, receiver and result.
		/// </summary>
		static Delegate GetInitialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_initialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_initialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Initialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_);
			return cb_initialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this for the three-argument initialize on a managed subclass peer.
		/// </summary>
		static IntPtr n_Initialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Both string arguments are copied in the same way as p1 in the two-argument overload,
			// with the references left to the caller.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			// Calls the managed three-argument Initialize and then turns its result into a local
			// reference for Java.
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.Initialize (p0, p1, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_initialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Reused delegate for Java-to-C# calls of logEvent(java.lang.String).
		/// </summary>
		static Delegate cb_logEvent_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for LogEvent(string). Action is used because logEvent returns void.
		/// </summary>
		static Delegate GetLogEvent_Ljava_lang_String_Handler ()
		{
			if (cb_logEvent_Ljava_lang_String_ == null)
				cb_logEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_LogEvent_Ljava_lang_String_);
			return cb_logEvent_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this for the one-argument logEvent. It copies the string and calls the
		/// virtual LogEvent.
		/// </summary>
		static void n_LogEvent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.LogEvent (p0);
		}
#pragma warning restore 0169

		static IntPtr id_logEvent_Ljava_lang_String_;

		/// <summary>
		/// Reused delegate for logEvent(String, org.json.JSONObject).
		/// </summary>
		static Delegate cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for LogEvent(string, JSONObject), the overload with event data as a JSON
		/// object.
		/// </summary>
		static Delegate GetLogEvent_Ljava_lang_String_Lorg_json_JSONObject_Handler ()
		{
			if (cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_ == null)
				cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_LogEvent_Ljava_lang_String_Lorg_json_JSONObject_);
			return cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Java calls this for logEvent(String, JSONObject) on a managed subclass peer.
		/// </summary>
		static void n_LogEvent_Ljava_lang_String_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The JSONObject argument becomes its Org.Json.JSONObject wrapper, without taking
			// ownership of the reference.
			global::Org.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.LogEvent (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_;

		/// <summary>
		/// Reused delegate for logEvent(String, JSONObject, boolean). The trailing Z is the boolean
		/// parameter.
		/// </summary>
		static Delegate cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for LogEvent(string, JSONObject, bool).
		/// </summary>
		static Delegate GetLogEvent_Ljava_lang_String_Lorg_json_JSONObject_ZHandler ()
		{
			if (cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Z == null)
				cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_LogEvent_Ljava_lang_String_Lorg_json_JSONObject_Z);
			return cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Z;
		}

		/// <summary>
		/// Java calls this for the three-argument logEvent. The string is copied, the JSON object
		/// is wrapped, and the boolean passes through unchanged.
		/// </summary>
		static void n_LogEvent_Ljava_lang_String_Lorg_json_JSONObject_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.LogEvent (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Z;

		/// <summary>
		/// Reused delegate for logEvent(String, JSONObject, JSONObject), the overload that takes
		/// two JSON objects.
		/// </summary>
		static Delegate cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for LogEvent(string, JSONObject, JSONObject).
		/// </summary>
		static Delegate GetLogEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Handler ()
		{
			if (cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ == null)
				cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_LogEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_);
			return cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Java calls this for logEvent with two JSON objects. Each object is wrapped separately
		/// and passed on in the same order, so p1 and p2 keep their positions.
		/// </summary>
		static void n_LogEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p2 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.LogEvent (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_;

		/// <summary>
		/// Reused delegate for logEvent(String, JSONObject, JSONObject, boolean).
		/// </summary>
		static Delegate cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the four-argument LogEvent, whose last parameter is a bool.
		/// </summary>
		static Delegate GetLogEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ZHandler ()
		{
			if (cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z == null)
				cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_LogEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z);
			return cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z;
		}

		/// <summary>
		/// Java calls this for the four-argument logEvent. The two JSON objects are wrapped as in
		/// the previous overload, and p3 is forwarded unchanged.
		/// </summary>
		static void n_LogEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, bool p3)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p2 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.LogEvent (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		static IntPtr id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z;

		/// <summary>
		/// Reused delegate for logEvent(String, JSONObject, JSONObject, long, boolean). In the
		/// suffix JZ, J is a long and Z is a boolean, in that order.
		/// </summary>
		static Delegate cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the five-argument LogEvent. Action&lt;IntPtr, IntPtr, IntPtr, IntPtr,
		/// IntPtr, long, bool&gt; follows the JNI argument order exactly.
		/// </summary>
		static Delegate GetLogEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZHandler ()
		{
			if (cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ == null)
				cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, long, bool>) n_LogEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ);
			return cb_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ;
		}

		/// <summary>
		/// Java calls this for the five-argument logEvent. The long p3 and the bool p4 are
		/// primitives and pass straight through, while the string and both JSON objects are
		/// converted.
		/// </summary>
		static void n_LogEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, long p3, bool p4)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p2 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.LogEvent (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		static IntPtr id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ;

		/// <summary>
		/// Reused delegate for Java-to-C# calls of logEventSync(String).
		/// </summary>
		static Delegate cb_logEventSync_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for LogEventSync(string). Its argument shape matches the one-argument
		/// LogEvent.
		/// </summary>
		static Delegate GetLogEventSync_Ljava_lang_String_Handler ()
		{
			if (cb_logEventSync_Ljava_lang_String_ == null)
				cb_logEventSync_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_LogEventSync_Ljava_lang_String_);
			return cb_logEventSync_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this for logEventSync on a managed subclass peer. It copies the event name
		/// and calls the virtual LogEventSync.
		/// </summary>
		static void n_LogEventSync_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.LogEventSync (p0);
		}
#pragma warning restore 0169

		static IntPtr id_logEventSync_Ljava_lang_String_;

		/// <summary>
		/// Reused delegate for logEventSync(String, JSONObject).
		/// </summary>
		static Delegate cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for LogEventSync(string, JSONObject).
		/// </summary>
		static Delegate GetLogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Handler ()
		{
			if (cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_ == null)
				cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_LogEventSync_Ljava_lang_String_Lorg_json_JSONObject_);
			return cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Java calls this for the two-argument logEventSync. It wraps the JSON object without
		/// taking its reference and forwards both arguments.
		/// </summary>
		static void n_LogEventSync_Ljava_lang_String_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.LogEventSync (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_;

		/// <summary>
		/// Reused delegate for logEventSync(String, JSONObject, boolean).
		/// </summary>
		static Delegate cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for LogEventSync(string, JSONObject, bool).
		/// </summary>
		static Delegate GetLogEventSync_Ljava_lang_String_Lorg_json_JSONObject_ZHandler ()
		{
			if (cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Z == null)
				cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_LogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Z);
			return cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Z;
		}

		/// <summary>
		/// Java calls this for the three-argument logEventSync. The conversions are the same as for
		/// the matching LogEvent overload.
		/// </summary>
		static void n_LogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.LogEventSync (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Z;

		/// <summary>
		/// Reused delegate for logEventSync(String, JSONObject, JSONObject).
		/// </summary>
		static Delegate cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for LogEventSync with two JSON objects.
		/// </summary>
		static Delegate GetLogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Handler ()
		{
			if (cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ == null)
				cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_LogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_);
			return cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Java calls this for logEventSync with two JSON objects. Both are wrapped with
		/// DoNotTransfer and passed on in order.
		/// </summary>
		static void n_LogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p2 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.LogEventSync (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_;

		/// <summary>
		/// Reused delegate for logEventSync(String, JSONObject, JSONObject, boolean).
		/// </summary>
		static Delegate cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the four-argument LogEventSync.
		/// </summary>
		static Delegate GetLogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ZHandler ()
		{
			if (cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z == null)
				cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_LogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z);
			return cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z;
		}

		/// <summary>
		/// Java calls this for the four-argument logEventSync. The trailing bool p3 is forwarded as
		/// is.
		/// </summary>
		static void n_LogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, bool p3)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p2 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.LogEventSync (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		static IntPtr id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z;

		/// <summary>
		/// Reused delegate for logEventSync(String, JSONObject, JSONObject, long, boolean). The
		/// suffix JZ again means a long followed by a boolean.
		/// </summary>
		static Delegate cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the five-argument LogEventSync.
		/// </summary>
		static Delegate GetLogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZHandler ()
		{
			if (cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ == null)
				cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, long, bool>) n_LogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ);
			return cb_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ;
		}

		/// <summary>
		/// Java calls this for the five-argument logEventSync. The long and the bool pass straight
		/// through, and the three reference arguments are converted as in the five-argument
		/// LogEvent.
		/// </summary>
		static void n_LogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, long p3, bool p4)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p2 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.LogEventSync (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		static IntPtr id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ;

		/// <summary>
		/// Reused delegate for Java-to-C# calls of logRevenue(double). D is JNI's code for double.
		/// </summary>
		static Delegate cb_logRevenue_D;
#pragma warning disable 0169
		/// <summary>
		/// Connector for LogRevenue(double). The double travels as a plain value in
		/// Action&lt;IntPtr, IntPtr, double&gt;.
		/// </summary>
		static Delegate GetLogRevenue_DHandler ()
		{
			if (cb_logRevenue_D == null)
				cb_logRevenue_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_LogRevenue_D);
			return cb_logRevenue_D;
		}

		/// <summary>
		/// Java calls this for logRevenue(double). Nothing needs converting except the receiver.
		/// </summary>
		static void n_LogRevenue_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LogRevenue (p0);
		}
#pragma warning restore 0169

		static IntPtr id_logRevenue_D;

		static Delegate cb_logRevenue_Ljava_lang_String_ID;
#pragma warning disable 0169
		/// <summary>
		/// Connector for LogRevenue(string, int, double).
		/// </summary>
		static Delegate GetLogRevenue_Ljava_lang_String_IDHandler ()
		{
			if (cb_logRevenue_Ljava_lang_String_ID == null)
				cb_logRevenue_Ljava_lang_String_ID = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, double>) n_LogRevenue_Ljava_lang_String_ID);
			return cb_logRevenue_Ljava_lang_String_ID;
		}

		/// <summary>
		/// Java calls this for the three-argument logRevenue. Only p0 is a reference and is copied
		/// into a .NET string; the int and the double arrive as values.
		/// </summary>
		static void n_LogRevenue_Ljava_lang_String_ID (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, double p2)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.LogRevenue (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_logRevenue_Ljava_lang_String_ID;

		/// <summary>
		/// Reused delegate for logRevenue(String, int, double, String, String).
		/// </summary>
		static Delegate cb_logRevenue_Ljava_lang_String_IDLjava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the five-argument LogRevenue. The delegate type alternates between IntPtr
		/// and value types in the order of the JNI signature.
		/// </summary>
		static Delegate GetLogRevenue_Ljava_lang_String_IDLjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_logRevenue_Ljava_lang_String_IDLjava_lang_String_Ljava_lang_String_ == null)
				cb_logRevenue_Ljava_lang_String_IDLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, double, IntPtr, IntPtr>) n_LogRevenue_Ljava_lang_String_IDLjava_lang_String_Ljava_lang_String_);
			return cb_logRevenue_Ljava_lang_String_IDLjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this for the five-argument logRevenue. It copies all three strings with
		/// DoNotTransfer and keeps the order p0, p1, p2, p3, p4 when calling the managed overload.
		/// </summary>
		static void n_LogRevenue_Ljava_lang_String_IDLjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, double p2, IntPtr native_p3, IntPtr native_p4)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			__this.LogRevenue (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		static IntPtr id_logRevenue_Ljava_lang_String_IDLjava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Reused delegate for logRevenueV2(com.amplitude.api.Revenue).
		/// </summary>
		static Delegate cb_logRevenueV2_Lcom_amplitude_api_Revenue_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for LogRevenueV2(Revenue), a void method with one object argument.
		/// </summary>
		static Delegate GetLogRevenueV2_Lcom_amplitude_api_Revenue_Handler ()
		{
			if (cb_logRevenueV2_Lcom_amplitude_api_Revenue_ == null)
				cb_logRevenueV2_Lcom_amplitude_api_Revenue_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_LogRevenueV2_Lcom_amplitude_api_Revenue_);
			return cb_logRevenueV2_Lcom_amplitude_api_Revenue_;
		}

		/// <summary>
		/// Java calls this for logRevenueV2. The Revenue argument is mapped to its managed wrapper
		/// before the virtual call.
		/// </summary>
		static void n_LogRevenueV2_Lcom_amplitude_api_Revenue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.Revenue p0 = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.LogRevenueV2 (p0);
		}
#pragma warning restore 0169

		static IntPtr id_logRevenueV2_Lcom_amplitude_api_Revenue_;

		/// <summary>
		/// Reused delegate for Java-to-C# calls of regenerateDeviceId.
		/// </summary>
		static Delegate cb_regenerateDeviceId;
#pragma warning disable 0169
		/// <summary>
		/// Connector for RegenerateDeviceId, named in its Register attribute.
		/// </summary>
		static Delegate GetRegenerateDeviceIdHandler ()
		{
			if (cb_regenerateDeviceId == null)
				cb_regenerateDeviceId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_RegenerateDeviceId);
			return cb_regenerateDeviceId;
		}

		/// <summary>
		/// Java calls this for regenerateDeviceId on a managed subclass peer. The managed result
		/// goes back as a new local reference.
		/// </summary>
		static IntPtr n_RegenerateDeviceId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RegenerateDeviceId ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for regenerateDeviceId, which takes no arguments and returns
		/// com/amplitude/api/AmplitudeClient.
		/// </summary>
		static IntPtr id_regenerateDeviceId;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='regenerateDeviceId' and count(parameter)=0]"
		[Register ("regenerateDeviceId", "()Lcom/amplitude/api/AmplitudeClient;", "GetRegenerateDeviceIdHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient RegenerateDeviceId ()
		{
			if (id_regenerateDeviceId == IntPtr.Zero)
				id_regenerateDeviceId = JNIEnv.GetMethodID (class_ref, "regenerateDeviceId", "()Lcom/amplitude/api/AmplitudeClient;");
			try {

				// A subclass instance uses the nonvirtual path on ThresholdClass, so an override
				// can call base.RegenerateDeviceId without re-entering itself.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_regenerateDeviceId), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "regenerateDeviceId", "()Lcom/amplitude/api/AmplitudeClient;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Reused delegate for Java-to-C# calls of setDeviceId(String).
		/// </summary>
		static Delegate cb_setDeviceId_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetDeviceId(string). The delegate returns the client reference that Java
		/// expects back.
		/// </summary>
		static Delegate GetSetDeviceId_Ljava_lang_String_Handler ()
		{
			if (cb_setDeviceId_Ljava_lang_String_ == null)
				cb_setDeviceId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDeviceId_Ljava_lang_String_);
			return cb_setDeviceId_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this for setDeviceId on a managed subclass peer. It copies the string, calls
		/// the virtual SetDeviceId and returns the result as a local reference.
		/// </summary>
		static IntPtr n_SetDeviceId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.SetDeviceId (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setDeviceId_Ljava_lang_String_;

		static Delegate cb_setEventMaxCount_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetEventMaxCount(int).
		/// </summary>
		static Delegate GetSetEventMaxCount_IHandler ()
		{
			if (cb_setEventMaxCount_I == null)
				cb_setEventMaxCount_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetEventMaxCount_I);
			return cb_setEventMaxCount_I;
		}

		/// <summary>
		/// Java calls this for setEventMaxCount. The int passes unchanged, and the returned client
		/// goes back as a local reference.
		/// </summary>
		static IntPtr n_SetEventMaxCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.SetEventMaxCount (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setEventMaxCount_I;

		/// <summary>
		/// Reused delegate for setEventUploadMaxBatchSize(int).
		/// </summary>
		static Delegate cb_setEventUploadMaxBatchSize_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetEventUploadMaxBatchSize(int).
		/// </summary>
		static Delegate GetSetEventUploadMaxBatchSize_IHandler ()
		{
			if (cb_setEventUploadMaxBatchSize_I == null)
				cb_setEventUploadMaxBatchSize_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetEventUploadMaxBatchSize_I);
			return cb_setEventUploadMaxBatchSize_I;
		}

		/// <summary>
		/// Java calls this for setEventUploadMaxBatchSize. The int passes straight through and the
		/// client reference is returned.
		/// </summary>
		static IntPtr n_SetEventUploadMaxBatchSize_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.SetEventUploadMaxBatchSize (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setEventUploadMaxBatchSize_I;

		/// <summary>
		/// Reused delegate for setEventUploadPeriodMillis(int). The parameter is a 32-bit int, not
		/// a long.
		/// </summary>
		static Delegate cb_setEventUploadPeriodMillis_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetEventUploadPeriodMillis(int).
		/// </summary>
		static Delegate GetSetEventUploadPeriodMillis_IHandler ()
		{
			if (cb_setEventUploadPeriodMillis_I == null)
				cb_setEventUploadPeriodMillis_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetEventUploadPeriodMillis_I);
			return cb_setEventUploadPeriodMillis_I;
		}

		/// <summary>
		/// Java calls this for setEventUploadPeriodMillis. The int goes to the managed method as
		/// is, and the result becomes a local reference.
		/// </summary>
		static IntPtr n_SetEventUploadPeriodMillis_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.SetEventUploadPeriodMillis (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setEventUploadPeriodMillis_I;

		/// <summary>
		/// Reused delegate for setEventUploadThreshold(int).
		/// </summary>
		static Delegate cb_setEventUploadThreshold_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetEventUploadThreshold(int).
		/// </summary>
		static Delegate GetSetEventUploadThreshold_IHandler ()
		{
			if (cb_setEventUploadThreshold_I == null)
				cb_setEventUploadThreshold_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetEventUploadThreshold_I);
			return cb_setEventUploadThreshold_I;
		}

		/// <summary>
		/// Java calls this for setEventUploadThreshold. The conversions are the same as for the
		/// other int setters.
		/// </summary>
		static IntPtr n_SetEventUploadThreshold_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.SetEventUploadThreshold (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setEventUploadThreshold_I;

		/// <summary>
		/// Reused delegate for setFlushEventsOnClose(boolean).
		/// </summary>
		static Delegate cb_setFlushEventsOnClose_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetFlushEventsOnClose(bool).
		/// </summary>
		static Delegate GetSetFlushEventsOnClose_ZHandler ()
		{
			if (cb_setFlushEventsOnClose_Z == null)
				cb_setFlushEventsOnClose_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetFlushEventsOnClose_Z);
			return cb_setFlushEventsOnClose_Z;
		}

		/// <summary>
		/// Java calls this for setFlushEventsOnClose. The bool passes through, and the returned
		/// client goes back as a local reference.
		/// </summary>
		static IntPtr n_SetFlushEventsOnClose_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.SetFlushEventsOnClose (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setFlushEventsOnClose_Z;

		/// <summary>
		/// Reused delegate for setGroup(String, java.lang.Object). The second parameter can be any
		/// Java object.
		/// </summary>
		static Delegate cb_setGroup_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetGroup(string, Java.Lang.Object). Action is used because setGroup
		/// returns void.
		/// </summary>
		static Delegate GetSetGroup_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_setGroup_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_setGroup_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetGroup_Ljava_lang_String_Ljava_lang_Object_);
			return cb_setGroup_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java calls this for setGroup on a managed subclass peer.
		/// </summary>
		static void n_SetGroup_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Because the Java parameter type is Object, the argument is requested as
			// Java.Lang.Object. GetObject returns whatever managed wrapper is registered for it or
			// creates a general one.
			global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetGroup (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setGroup_Ljava_lang_String_Ljava_lang_Object_;

		/// <summary>
		/// Reused delegate for setLogLevel(int).
		/// </summary>
		static Delegate cb_setLogLevel_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetLogLevel(int).
		/// </summary>
		static Delegate GetSetLogLevel_IHandler ()
		{
			if (cb_setLogLevel_I == null)
				cb_setLogLevel_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetLogLevel_I);
			return cb_setLogLevel_I;
		}

		/// <summary>
		/// Java calls this for setLogLevel. The int level is forwarded unchanged, and the returned
		/// client goes back as a local reference.
		/// </summary>
		static IntPtr n_SetLogLevel_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.SetLogLevel (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setLogLevel_I;

		/// <summary>
		/// Reused delegate for setMinTimeBetweenSessionsMillis(long). J marks the 64-bit parameter.
		/// </summary>
		static Delegate cb_setMinTimeBetweenSessionsMillis_J;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetMinTimeBetweenSessionsMillis(long).
		/// </summary>
		static Delegate GetSetMinTimeBetweenSessionsMillis_JHandler ()
		{
			if (cb_setMinTimeBetweenSessionsMillis_J == null)
				cb_setMinTimeBetweenSessionsMillis_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_SetMinTimeBetweenSessionsMillis_J);
			return cb_setMinTimeBetweenSessionsMillis_J;
		}

		/// <summary>
		/// Java calls this for setMinTimeBetweenSessionsMillis. The millisecond count arrives as a
		/// C# long with the full 64-bit range.
		/// </summary>
		static IntPtr n_SetMinTimeBetweenSessionsMillis_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.SetMinTimeBetweenSessionsMillis (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setMinTimeBetweenSessionsMillis_J;

		/// <summary>
		/// Reused delegate for setOffline(boolean).
		/// </summary>
		static Delegate cb_setOffline_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetOffline(bool).
		/// </summary>
		static Delegate GetSetOffline_ZHandler ()
		{
			if (cb_setOffline_Z == null)
				cb_setOffline_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetOffline_Z);
			return cb_setOffline_Z;
		}

		/// <summary>
		/// Java calls this for setOffline. It forwards the flag and returns the resulting client as
		/// a local reference.
		/// </summary>
		static IntPtr n_SetOffline_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.SetOffline (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setOffline_Z;

		/// <summary>
		/// Reused delegate for setOptOut(boolean). It pairs with the isOptedOut callback above.
		/// </summary>
		static Delegate cb_setOptOut_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetOptOut(bool).
		/// </summary>
		static Delegate GetSetOptOut_ZHandler ()
		{
			if (cb_setOptOut_Z == null)
				cb_setOptOut_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetOptOut_Z);
			return cb_setOptOut_Z;
		}

		/// <summary>
		/// Java calls this for setOptOut. The flag goes to the virtual SetOptOut, and IsOptedOut
		/// reads the state back from the Java object.
		/// </summary>
		static IntPtr n_SetOptOut_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.SetOptOut (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setOptOut_Z;

		/// <summary>
		/// Reused delegate for setSessionTimeoutMillis(long).
		/// </summary>
		static Delegate cb_setSessionTimeoutMillis_J;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetSessionTimeoutMillis(long).
		/// </summary>
		static Delegate GetSetSessionTimeoutMillis_JHandler ()
		{
			if (cb_setSessionTimeoutMillis_J == null)
				cb_setSessionTimeoutMillis_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_SetSessionTimeoutMillis_J);
			return cb_setSessionTimeoutMillis_J;
		}

		/// <summary>
		/// Java calls this for setSessionTimeoutMillis. The long passes straight through, and the
		/// result goes back as a local reference.
		/// </summary>
		static IntPtr n_SetSessionTimeoutMillis_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.SetSessionTimeoutMillis (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setSessionTimeoutMillis_J;

		/// <summary>
		/// Reused delegate for setUserId(String). It pairs with the getUserId callback above.
		/// </summary>
		static Delegate cb_setUserId_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetUserId(string).
		/// </summary>
		static Delegate GetSetUserId_Ljava_lang_String_Handler ()
		{
			if (cb_setUserId_Ljava_lang_String_ == null)
				cb_setUserId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetUserId_Ljava_lang_String_);
			return cb_setUserId_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this for setUserId. It copies the string with DoNotTransfer, calls the
		/// virtual SetUserId and returns the client reference.
		/// </summary>
		static IntPtr n_SetUserId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.SetUserId (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setUserId_Ljava_lang_String_;

		/// <summary>
		/// Reused delegate for setUserProperties(org.json.JSONObject).
		/// </summary>
		static Delegate cb_setUserProperties_Lorg_json_JSONObject_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetUserProperties(JSONObject). Action is used because the Java method
		/// returns void.
		/// </summary>
		static Delegate GetSetUserProperties_Lorg_json_JSONObject_Handler ()
		{
			if (cb_setUserProperties_Lorg_json_JSONObject_ == null)
				cb_setUserProperties_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUserProperties_Lorg_json_JSONObject_);
			return cb_setUserProperties_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Java calls this for setUserProperties. The JSON object is wrapped without taking its
		/// reference, and then passed to the virtual method.
		/// </summary>
		static void n_SetUserProperties_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p0 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetUserProperties (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setUserProperties_Lorg_json_JSONObject_;

		/// <summary>
		/// Reused delegate for setUserProperties(JSONObject, boolean).
		/// </summary>
		static Delegate cb_setUserProperties_Lorg_json_JSONObject_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetUserProperties(JSONObject, bool).
		/// </summary>
		static Delegate GetSetUserProperties_Lorg_json_JSONObject_ZHandler ()
		{
			if (cb_setUserProperties_Lorg_json_JSONObject_Z == null)
				cb_setUserProperties_Lorg_json_JSONObject_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_SetUserProperties_Lorg_json_JSONObject_Z);
			return cb_setUserProperties_Lorg_json_JSONObject_Z;
		}

		/// <summary>
		/// Java calls this for the two-argument setUserProperties. The JSON object is wrapped and
		/// the bool p1 is forwarded unchanged.
		/// </summary>
		static void n_SetUserProperties_Lorg_json_JSONObject_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p0 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetUserProperties (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setUserProperties_Lorg_json_JSONObject_Z;

		/// <summary>
		/// Reused delegate for trackSessionEvents(boolean).
		/// </summary>
		static Delegate cb_trackSessionEvents_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for TrackSessionEvents(bool).
		/// </summary>
		static Delegate GetTrackSessionEvents_ZHandler ()
		{
			if (cb_trackSessionEvents_Z == null)
				cb_trackSessionEvents_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_TrackSessionEvents_Z);
			return cb_trackSessionEvents_Z;
		}

		/// <summary>
		/// Java calls this for trackSessionEvents. The flag is forwarded, and the resulting client
		/// goes back as a local reference.
		/// </summary>
		static IntPtr n_TrackSessionEvents_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.AmplitudeClient __ret = __this.TrackSessionEvents (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_trackSessionEvents_Z;

		/// <summary>
		/// Reused delegate for truncate(String). Three truncate overloads exist, told apart by the
		/// type suffix in each field name.
		/// </summary>
		static Delegate cb_truncate_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Truncate(string). Both the argument and the result cross JNI as string
		/// references.
		/// </summary>
		static Delegate GetTruncate_Ljava_lang_String_Handler ()
		{
			if (cb_truncate_Ljava_lang_String_ == null)
				cb_truncate_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Truncate_Ljava_lang_String_);
			return cb_truncate_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this for truncate(String). The input is copied in with DoNotTransfer, and the
		/// managed result is copied out into a new Java string owned by the caller.
		/// </summary>
		static IntPtr n_Truncate_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.Truncate (p0);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_truncate_Ljava_lang_String_;

		/// <summary>
		/// Reused delegate for truncate(org.json.JSONArray).
		/// </summary>
		static Delegate cb_truncate_Lorg_json_JSONArray_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Truncate(JSONArray). The C# overload is picked by the static argument type
		/// JSONArray.
		/// </summary>
		static Delegate GetTruncate_Lorg_json_JSONArray_Handler ()
		{
			if (cb_truncate_Lorg_json_JSONArray_ == null)
				cb_truncate_Lorg_json_JSONArray_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Truncate_Lorg_json_JSONArray_);
			return cb_truncate_Lorg_json_JSONArray_;
		}

		/// <summary>
		/// Java calls this for truncate(JSONArray). The array is wrapped, passed to the managed
		/// overload, and the returned array goes back as a new local reference.
		/// </summary>
		static IntPtr n_Truncate_Lorg_json_JSONArray_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONArray p0 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONArray> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONArray __ret = __this.Truncate (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_truncate_Lorg_json_JSONArray_;

		/// <summary>
		/// Reused delegate for truncate(org.json.JSONObject).
		/// </summary>
		static Delegate cb_truncate_Lorg_json_JSONObject_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Truncate(JSONObject).
		/// </summary>
		static Delegate GetTruncate_Lorg_json_JSONObject_Handler ()
		{
			if (cb_truncate_Lorg_json_JSONObject_ == null)
				cb_truncate_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Truncate_Lorg_json_JSONObject_);
			return cb_truncate_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Java calls this for truncate(JSONObject). The object is wrapped with DoNotTransfer, and
		/// the managed result is returned to Java as a new local reference.
		/// </summary>
		static IntPtr n_Truncate_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p0 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject __ret = __this.Truncate (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_truncate_Lorg_json_JSONObject_;

		/// <summary>
		/// Reused delegate for Java-to-C# calls of uploadEvents.
		/// </summary>
		static Delegate cb_uploadEvents;
#pragma warning disable 0169
		/// <summary>
		/// Connector for UploadEvents, a void method with no arguments.
		/// </summary>
		static Delegate GetUploadEventsHandler ()
		{
			if (cb_uploadEvents == null)
				cb_uploadEvents = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UploadEvents);
			return cb_uploadEvents;
		}

		/// <summary>
		/// Java calls this for uploadEvents on a managed subclass peer. It calls the virtual
		/// UploadEvents on the managed object.
		/// </summary>
		static void n_UploadEvents (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UploadEvents ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for uploadEvents with signature ()V, resolved on the first call.
		/// </summary>
		static IntPtr id_uploadEvents;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='uploadEvents' and count(parameter)=0]"
		[Register ("uploadEvents", "()V", "GetUploadEventsHandler")]
		public virtual unsafe void UploadEvents ()
		{
			if (id_uploadEvents == IntPtr.Zero)
				id_uploadEvents = JNIEnv.GetMethodID (class_ref, "uploadEvents", "()V");
			try {

				// A subclass instance goes through the nonvirtual call on ThresholdClass, so an
				// override that calls base.UploadEvents reaches the Java implementation exactly
				// once.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_uploadEvents);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "uploadEvents", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Reused delegate for Java-to-C# calls of useAdvertisingIdForDeviceId.
		/// </summary>
		static Delegate cb_useAdvertisingIdForDeviceId;
#pragma warning disable 0169
		/// <summary>
		/// Connector for UseAdvertisingIdForDeviceId, named in the Register attribute below.
		/// </summary>
		static Delegate GetUseAdvertisingIdForDeviceIdHandler ()
		{
			if (cb_useAdvertisingIdForDeviceId == null)
				cb_useAdvertisingIdForDeviceId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_UseAdvertisingIdForDeviceId);
			return cb_useAdvertisingIdForDeviceId;
		}

		/// <summary>
		/// Java calls this for useAdvertisingIdForDeviceId on a managed subclass peer. The managed
		/// result goes back as a new local reference.
		/// </summary>
		static IntPtr n_UseAdvertisingIdForDeviceId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amplitude.Api.AmplitudeClient __this = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.UseAdvertisingIdForDeviceId ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for useAdvertisingIdForDeviceId, which takes no arguments and returns
		/// com/amplitude/api/AmplitudeClient.
		/// </summary>
		static IntPtr id_useAdvertisingIdForDeviceId;
		/// <summary>
		/// The Register attribute ties the C# method to the Java name, its JNI signature and the
		/// connector. The runtime uses these to route Java calls on subclass peers to
		/// n_UseAdvertisingIdForDeviceId.
		/// </summary>
		[Register ("useAdvertisingIdForDeviceId", "()Lcom/amplitude/api/AmplitudeClient;", "GetUseAdvertisingIdForDeviceIdHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient UseAdvertisingIdForDeviceId ()
		{
			if (id_useAdvertisingIdForDeviceId == IntPtr.Zero)
				id_useAdvertisingIdForDeviceId = JNIEnv.GetMethodID (class_ref, "useAdvertisingIdForDeviceId", "()Lcom/amplitude/api/AmplitudeClient;");
			try {

				// Same dispatch rule as the other builder-style methods. The returned Java client
				// is mapped to its managed wrapper, and the local reference is taken over.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_useAdvertisingIdForDeviceId), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "useAdvertisingIdForDeviceId", "()Lcom/amplitude/api/AmplitudeClient;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
