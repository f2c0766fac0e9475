/*
 * Forwards managed calls to the methods of a Java client object through JNI, so that C# code can
 * configure it, log events and revenue, set user and group data, and truncate strings and JSON
 * values. Each method turns its arguments into a JValue buffer, resolves a JNI method id from a
 * signature string, invokes that id on the Java object behind Handle, and wraps any returned
 * reference as a managed AmplitudeClient, JSONObject, JSONArray or string. The methods share only
 * the per-signature id fields, Handle, class_ref, ThresholdType and ThresholdClass, and in this
 * code none of them needs another to have run first. Java strings built from C# arguments are
 * local references, and the method that creates one deletes it in its finally block after the call
 * returns.
 */
using System;
using Android.Runtime;

namespace Com.Amplitude.Api {

	/// <summary>
	/// The methods of com.amplitude.api.AmplitudeClient whose cached ids and n_ connectors AmplitudeClient.cs declares.
	/// Each looks its method id up once and calls Java virtually, or, from a managed subclass, nonvirtually on
	/// ThresholdClass so that an override reached from Java does not recurse.
	/// </summary>
	public partial class AmplitudeClient {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='enableForegroundTracking' and count(parameter)=1 and parameter[1][@type='android.app.Application']]"
		[Register ("enableForegroundTracking", "(Landroid/app/Application;)Lcom/amplitude/api/AmplitudeClient;", "GetEnableForegroundTracking_Landroid_app_Application_Handler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient EnableForegroundTracking (global::Android.App.Application p0)
		{
			// The descriptor reads as one android.app.Application argument returning a
			// com.amplitude.api.AmplitudeClient reference. IntPtr.Zero marks the id as not yet
			// resolved, so class_ref is searched only on the first call, and later calls reuse the
			// stored id for as long as the field stays non-zero.
			if (id_enableForegroundTracking_Landroid_app_Application_ == IntPtr.Zero)
				id_enableForegroundTracking_Landroid_app_Application_ = JNIEnv.GetMethodID (class_ref, "enableForegroundTracking", "(Landroid/app/Application;)Lcom/amplitude/api/AmplitudeClient;");
			try {
				// One JValue slot for each Java parameter, in descriptor order. The buffer lives
				// on this method's stack frame, so nothing has to be released once the call is
				// done.
				JValue* __args = stackalloc JValue [1];
				// The Application wrapper goes across as the Java reference it already holds. No
				// new local reference is created for it, which is why the finally block has
				// nothing to delete.
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// Worked case: for an exact AmplitudeClient instance the test is true and the
				// cached id is called virtually. For a managed subclass the else branch resolves
				// the id again on ThresholdClass on every call, without using the cached field,
				// and invokes it nonvirtually.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_enableForegroundTracking_Landroid_app_Application_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableForegroundTracking", "(Landroid/app/Application;)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// TransferLocalRef hands the returned local reference to GetObject, which becomes
				// responsible for it and yields a managed wrapper. A null Java result yields null
				// here.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='enableLogging' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableLogging", "(Z)Lcom/amplitude/api/AmplitudeClient;", "GetEnableLogging_ZHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient EnableLogging (bool p0)
		{
			// Descriptor (Z)Lcom/amplitude/api/AmplitudeClient; means one Java boolean in and a
			// client reference out. The Z is the reason p0 is stored through the bool JValue
			// constructor.
			if (id_enableLogging_Z == IntPtr.Zero)
				id_enableLogging_Z = JNIEnv.GetMethodID (class_ref, "enableLogging", "(Z)Lcom/amplitude/api/AmplitudeClient;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The C# bool fills the slot as a JNI boolean, so the Java method receives a
				// primitive true or false with no boxing.
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// Both branches pass the same one-slot buffer. Only the way the method is found
				// differs: the cached id on the virtual path, and a fresh lookup on ThresholdClass
				// on the nonvirtual path.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_enableLogging_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableLogging", "(Z)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// The wrapper returned is whatever object Java handed back, so a caller that
				// chains further setters keeps working with that object.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='enableNewDeviceIdPerInstall' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableNewDeviceIdPerInstall", "(Z)Lcom/amplitude/api/AmplitudeClient;", "GetEnableNewDeviceIdPerInstall_ZHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient EnableNewDeviceIdPerInstall (bool p0)
		{
			// The id field pairs with exactly this name and descriptor. Setting it back to
			// IntPtr.Zero would only force another lookup, because zero means unresolved.
			if (id_enableNewDeviceIdPerInstall_Z == IntPtr.Zero)
				id_enableNewDeviceIdPerInstall_Z = JNIEnv.GetMethodID (class_ref, "enableNewDeviceIdPerInstall", "(Z)Lcom/amplitude/api/AmplitudeClient;");
			try {
				JValue* __args = stackalloc JValue [1];
				// Boolean flag for the Java method, carried in the first and only slot.
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// The returned reference from either branch is wrapped the same way, so callers
				// cannot tell which dispatch path ran.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_enableNewDeviceIdPerInstall_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableNewDeviceIdPerInstall", "(Z)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// The result can be null if the Java method returns null. Callers that chain from
				// it should allow for that.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='identify' and count(parameter)=1 and parameter[1][@type='com.amplitude.api.Identify']]"
		[Register ("identify", "(Lcom/amplitude/api/Identify;)V", "GetIdentify_Lcom_amplitude_api_Identify_Handler")]
		public virtual unsafe void Identify (global::Com.Amplitude.Api.Identify p0)
		{
			// The trailing V in (Lcom/amplitude/api/Identify;)V marks a void Java method. That is
			// why this wrapper uses CallVoidMethod and has no result to convert.
			if (id_identify_Lcom_amplitude_api_Identify_ == IntPtr.Zero)
				id_identify_Lcom_amplitude_api_Identify_ = JNIEnv.GetMethodID (class_ref, "identify", "(Lcom/amplitude/api/Identify;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The Identify argument is itself a Java-backed wrapper, so only its existing
				// handle crosses JNI and no local reference is made here.
				__args [0] = new JValue (p0);

				// Neither branch yields a value. The method's only effect is whatever the Java
				// identify call does to the object behind Handle.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_identify_Lcom_amplitude_api_Identify_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "identify", "(Lcom/amplitude/api/Identify;)V"), __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='identify' and count(parameter)=2 and parameter[1][@type='com.amplitude.api.Identify'] and parameter[2][@type='boolean']]"
		[Register ("identify", "(Lcom/amplitude/api/Identify;Z)V", "GetIdentify_Lcom_amplitude_api_Identify_ZHandler")]
		public virtual unsafe void Identify (global::Com.Amplitude.Api.Identify p0, bool p1)
		{
			// This overload has its own id field because JNI resolves a method by name plus full
			// descriptor. The id for (Lcom/amplitude/api/Identify;)V would point at the
			// one-argument method instead.
			if (id_identify_Lcom_amplitude_api_Identify_Z == IntPtr.Zero)
				id_identify_Lcom_amplitude_api_Identify_Z = JNIEnv.GetMethodID (class_ref, "identify", "(Lcom/amplitude/api/Identify;Z)V");
			try {
				// Two slots are needed for the two Java parameters; a buffer sized for fewer would
				// leave Java reading past it.
				JValue* __args = stackalloc JValue [2];
				// Slot 0 takes the Identify handle, matching the first L…; entry in the
				// descriptor.
				__args [0] = new JValue (p0);
				// Slot 1 takes the boolean, matching the Z before the closing parenthesis.
				__args [1] = new JValue (p1);

				// Void dispatch for the two-argument form, with the same subclass rule as the
				// single-argument overload.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_identify_Lcom_amplitude_api_Identify_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "identify", "(Lcom/amplitude/api/Identify;Z)V"), __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='initialize' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register ("initialize", "(Landroid/content/Context;Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;", "GetInitialize_Landroid_content_Context_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient Initialize (global::Android.Content.Context p0, string p1)
		{
			// Descriptor: a Context and a String in, a client reference out. This method, together
			// with the three-argument overload, is among those in this code that must also marshal
			// a string argument.
			if (id_initialize_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
				id_initialize_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "initialize", "(Landroid/content/Context;Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;");
			// The C# string is copied into a new Java string before the try block, so the finally
			// block deletes only a reference that was actually created. Deleting it after the call
			// does not affect a reference Java may have kept, because local references belong to
			// this native frame only.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				// The Context wrapper is passed by its existing handle; only the string argument
				// needs a fresh Java object.
				__args [0] = new JValue (p0);
				// The slot holds native_p1, the Java string handle. The managed string p1 itself
				// never crosses JNI.
				__args [1] = new JValue (native_p1);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// Both branches see the same argument buffer. Only the way the method is resolved
				// changes with the runtime type.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_initialize_Landroid_content_Context_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initialize", "(Landroid/content/Context;Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// The return happens before the finally block runs, so the wrapper is built while
				// native_p1 is still alive, and the string reference is released only afterwards.
				return __ret;
			} finally {
				// This runs whether the Java call returns or throws, so a failing call does not
				// leave the string's local reference in this thread's local reference table.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='initialize' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("initialize", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;", "GetInitialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient Initialize (global::Android.Content.Context p0, string p1, string p2)
		{
			// Three-parameter overload: Context, String and String in, client reference out. Its
			// id is cached separately from the two-parameter form, because JNI tells the two apart
			// only by descriptor.
			if (id_initialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_initialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "initialize", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;");
			// The first string becomes a Java string before the second is created. Both handles
			// then stay alive until the finally block.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The second string argument gets its own local reference, released in the finally
			// block next to the first.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// Three slots, in descriptor order: Context, String, String.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				// Slot 2 holds the second Java string. Swapping slots 1 and 2 would silently
				// exchange the two string arguments on the Java side.
				__args [2] = new JValue (native_p2);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// The dispatch choice depends only on GetType(), not on the arguments, so an
				// instance takes the same path on every call.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_initialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initialize", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// The wrapper is produced before either string reference is deleted, because the
				// return value is evaluated before the finally block runs.
				return __ret;
			} finally {
				// Deletes the first Java string made for this call.
				JNIEnv.DeleteLocalRef (native_p1);
				// Deletes the second one. Each NewString in this method is paired with exactly one
				// DeleteLocalRef.
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logEvent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("logEvent", "(Ljava/lang/String;)V", "GetLogEvent_Ljava_lang_String_Handler")]
		public virtual unsafe void LogEvent (string p0)
		{
			// (Ljava/lang/String;)V: one string in, nothing returned, so this overload needs only
			// a string reference and a void call.
			if (id_logEvent_Ljava_lang_String_ == IntPtr.Zero)
				id_logEvent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "logEvent", "(Ljava/lang/String;)V");
			// The event name becomes a Java string whose local reference is owned by this method
			// until its finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				// The Java string handle, not the managed string, is what the JValue carries.
				__args [0] = new JValue (native_p0);

				// A void call on either branch. The cached id is used only when the instance is
				// exactly ThresholdType.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logEvent_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logEvent", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the event-name string once the Java call has finished with it.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject']]"
		[Register ("logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;)V", "GetLogEvent_Ljava_lang_String_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void LogEvent (string p0, global::Org.Json.JSONObject p1)
		{
			// Descriptor (Ljava/lang/String;Lorg/json/JSONObject;)V: a name plus a JSON object,
			// with no result.
			if (id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;)V");
			// Only the string needs a new Java object; the JSONObject is already Java-backed.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				// The JSONObject goes in by its existing handle, so no local reference has to be
				// deleted for it.
				__args [1] = new JValue (p1);

				// Same two-way dispatch, with a two-slot buffer.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;)V"), __args);
			} finally {
				// Only native_p0 is deleted, because it is the only reference this method created.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject'] and parameter[3][@type='boolean']]"
		[Register ("logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;Z)V", "GetLogEvent_Ljava_lang_String_Lorg_json_JSONObject_ZHandler")]
		public virtual unsafe void LogEvent (string p0, global::Org.Json.JSONObject p1, bool p2)
		{
			// Descriptor (Ljava/lang/String;Lorg/json/JSONObject;Z)V: name, JSON object and a
			// trailing boolean, with a void result.
			if (id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Z == IntPtr.Zero)
				id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Z = JNIEnv.GetMethodID (class_ref, "logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;Z)V");
			// The event name is converted before the try block so the finally block never deletes
			// a handle that was not assigned.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// The boolean fills the third slot, matching the Z that closes the parameter list.
				__args [2] = new JValue (p2);

				// Three arguments flow unchanged into whichever call the runtime type selects.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;Z)V"), __args);
			} finally {
				// Frees the name string. The JSONObject reference belongs to its wrapper and is
				// not released here.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject'] and parameter[3][@type='org.json.JSONObject']]"
		[Register ("logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;)V", "GetLogEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void LogEvent (string p0, global::Org.Json.JSONObject p1, global::Org.Json.JSONObject p2)
		{
			// Descriptor (Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;)V. It is
			// distinct from the String, JSONObject, boolean overload, so the two ids must never be
			// swapped.
			if (id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;)V");
			// The name becomes the only new Java reference in this call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				// First JSONObject argument, passed by handle in slot 1.
				__args [1] = new JValue (p1);
				// Second JSONObject argument in slot 2. Putting the two objects in the wrong slots
				// would hand each one to the other parameter.
				__args [2] = new JValue (p2);

				// Void dispatch, with the cached id on the exact-type path.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;)V"), __args);
			} finally {
				// Releases the name string after the call, even if the call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logEvent' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject'] and parameter[3][@type='org.json.JSONObject'] and parameter[4][@type='boolean']]"
		[Register ("logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;Z)V", "GetLogEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ZHandler")]
		public virtual unsafe void LogEvent (string p0, global::Org.Json.JSONObject p1, global::Org.Json.JSONObject p2, bool p3)
		{
			// Descriptor (Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;Z)V: name,
			// two JSON objects and a boolean.
			if (id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z == IntPtr.Zero)
				id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z = JNIEnv.GetMethodID (class_ref, "logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;Z)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Four slots, one for each Java parameter.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// Slot 3 carries the boolean that the final Z in the descriptor expects.
				__args [3] = new JValue (p3);

				// Same buffer, same dispatch rule as the shorter overloads.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;Z)V"), __args);
			} finally {
				// The name string's local reference is released here.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logEvent' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject'] and parameter[3][@type='org.json.JSONObject'] and parameter[4][@type='long'] and parameter[5][@type='boolean']]"
		[Register ("logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;JZ)V", "GetLogEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZHandler")]
		public virtual unsafe void LogEvent (string p0, global::Org.Json.JSONObject p1, global::Org.Json.JSONObject p2, long p3, bool p4)
		{
			// In the descriptor tail JZ)V, J is a Java long and Z a boolean. That is why p3 is
			// declared long and p4 bool, and the method returns nothing.
			if (id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ == IntPtr.Zero)
				id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ = JNIEnv.GetMethodID (class_ref, "logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;JZ)V");
			// The event name is again the only argument converted into a new Java object.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Five slots: String, JSONObject, JSONObject, long, boolean.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// p3 uses the long JValue constructor, so the whole 64-bit value reaches Java. For
				// example, 1700000000000 passes unchanged, a value an int slot could not hold.
				__args [3] = new JValue (p3);
				// The boolean lands in the last slot, after the long.
				__args [4] = new JValue (p4);

				// Dispatch passes all five arguments in one buffer.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logEvent_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;JZ)V"), __args);
			} finally {
				// Frees the name string created at the start of the method.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logEventSync' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("logEventSync", "(Ljava/lang/String;)V", "GetLogEventSync_Ljava_lang_String_Handler")]
		public virtual unsafe void LogEventSync (string p0)
		{
			// logEventSync is resolved by its own name, so this id is never interchangeable with
			// the logEvent id for the same (Ljava/lang/String;)V descriptor.
			if (id_logEventSync_Ljava_lang_String_ == IntPtr.Zero)
				id_logEventSync_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "logEventSync", "(Ljava/lang/String;)V");
			// The string argument becomes a local Java reference held until the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				// The Java string handle fills the single slot.
				__args [0] = new JValue (native_p0);

				// Void call; the subclass path looks up logEventSync on ThresholdClass on every
				// call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logEventSync_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logEventSync", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Deletes the Java string whether or not the call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logEventSync' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject']]"
		[Register ("logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;)V", "GetLogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void LogEventSync (string p0, global::Org.Json.JSONObject p1)
		{
			// Descriptor (Ljava/lang/String;Lorg/json/JSONObject;)V under the name logEventSync.
			if (id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;)V");
			// A Java string is made for the name; the JSONObject needs no conversion.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				// The JSONObject goes in by its handle in slot 1.
				__args [1] = new JValue (p1);

				// Two-argument void dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;)V"), __args);
			} finally {
				// Only the string made here is released.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logEventSync' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject'] and parameter[3][@type='boolean']]"
		[Register ("logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;Z)V", "GetLogEventSync_Ljava_lang_String_Lorg_json_JSONObject_ZHandler")]
		public virtual unsafe void LogEventSync (string p0, global::Org.Json.JSONObject p1, bool p2)
		{
			// Descriptor (Ljava/lang/String;Lorg/json/JSONObject;Z)V for logEventSync: name, JSON
			// object, boolean.
			if (id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Z == IntPtr.Zero)
				id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Z = JNIEnv.GetMethodID (class_ref, "logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;Z)V");
			// The name string is created outside the try block so the finally block always finds a
			// handle to delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// The boolean matches the closing Z of the parameter list.
				__args [2] = new JValue (p2);

				// Three-slot void call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;Z)V"), __args);
			} finally {
				// Frees the name string after the call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logEventSync' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject'] and parameter[3][@type='org.json.JSONObject']]"
		[Register ("logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;)V", "GetLogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void LogEventSync (string p0, global::Org.Json.JSONObject p1, global::Org.Json.JSONObject p2)
		{
			// Descriptor with two JSONObject parameters after the name. Its id is kept apart from
			// the String, JSONObject, boolean form because the descriptors differ.
			if (id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;)V");
			// The only fresh Java reference in this method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				// First JSON object, slot 1.
				__args [1] = new JValue (p1);
				// Second JSON object, slot 2. The order must follow the descriptor.
				__args [2] = new JValue (p2);

				// Void dispatch over three slots.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;)V"), __args);
			} finally {
				// Releases native_p0 once the call has completed or thrown.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logEventSync' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject'] and parameter[3][@type='org.json.JSONObject'] and parameter[4][@type='boolean']]"
		[Register ("logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;Z)V", "GetLogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_ZHandler")]
		public virtual unsafe void LogEventSync (string p0, global::Org.Json.JSONObject p1, global::Org.Json.JSONObject p2, bool p3)
		{
			// Descriptor (Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;Z)V for
			// logEventSync.
			if (id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z == IntPtr.Zero)
				id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z = JNIEnv.GetMethodID (class_ref, "logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;Z)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Four slots, in the same order as the Java parameters.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// The trailing boolean.
				__args [3] = new JValue (p3);

				// The same buffer is used on the virtual and the nonvirtual path.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;Z)V"), __args);
			} finally {
				// Deletes the name string's local reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logEventSync' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject'] and parameter[3][@type='org.json.JSONObject'] and parameter[4][@type='long'] and parameter[5][@type='boolean']]"
		[Register ("logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;JZ)V", "GetLogEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZHandler")]
		public virtual unsafe void LogEventSync (string p0, global::Org.Json.JSONObject p1, global::Org.Json.JSONObject p2, long p3, bool p4)
		{
			// Descriptor tail JZ)V again means a 64-bit long followed by a boolean, the same
			// layout as the five-parameter logEvent overload.
			if (id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ == IntPtr.Zero)
				id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ = JNIEnv.GetMethodID (class_ref, "logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;JZ)V");
			// Name string converted before the try block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Five slots are needed to match the five Java parameters.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// The long argument keeps its full 64-bit width in this slot.
				__args [3] = new JValue (p3);
				// The boolean follows the long.
				__args [4] = new JValue (p4);

				// Five-argument void dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logEventSync_Ljava_lang_String_Lorg_json_JSONObject_Lorg_json_JSONObject_JZ, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logEventSync", "(Ljava/lang/String;Lorg/json/JSONObject;Lorg/json/JSONObject;JZ)V"), __args);
			} finally {
				// Frees the name string.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logRevenue' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("logRevenue", "(D)V", "GetLogRevenue_DHandler")]
		public virtual unsafe void LogRevenue (double p0)
		{
			// (D)V: a single Java double and no result. The D selects the double JValue
			// constructor for p0.
			if (id_logRevenue_D == IntPtr.Zero)
				id_logRevenue_D = JNIEnv.GetMethodID (class_ref, "logRevenue", "(D)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// p0 goes over as a 64-bit floating value. For example, 9.99 reaches Java as the
				// same double, with no string formatting.
				__args [0] = new JValue (p0);

				// Void call with no strings to clean up, which is why the finally block holds
				// nothing.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logRevenue_D, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logRevenue", "(D)V"), __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logRevenue' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='double']]"
		[Register ("logRevenue", "(Ljava/lang/String;ID)V", "GetLogRevenue_Ljava_lang_String_IDHandler")]
		public virtual unsafe void LogRevenue (string p0, int p1, double p2)
		{
			if (id_logRevenue_Ljava_lang_String_ID == IntPtr.Zero)
				id_logRevenue_Ljava_lang_String_ID = JNIEnv.GetMethodID (class_ref, "logRevenue", "(Ljava/lang/String;ID)V");
			// Only the first argument is a string and needs a Java object.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				// The int argument fills slot 1 through the int JValue constructor, matching I.
				__args [1] = new JValue (p1);
				// The double fills slot 2, matching D.
				__args [2] = new JValue (p2);

				// Three-slot void dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logRevenue_Ljava_lang_String_ID, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logRevenue", "(Ljava/lang/String;ID)V"), __args);
			} finally {
				// Releases the single string this overload created.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logRevenue' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='double'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
		[Register ("logRevenue", "(Ljava/lang/String;IDLjava/lang/String;Ljava/lang/String;)V", "GetLogRevenue_Ljava_lang_String_IDLjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void LogRevenue (string p0, int p1, double p2, string p3, string p4)
		{
			// Descriptor: String, int, double, String, String, returning void. The three strings
			// sit at positions 0, 3 and 4, and the numbers sit between them.
			if (id_logRevenue_Ljava_lang_String_IDLjava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_logRevenue_Ljava_lang_String_IDLjava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "logRevenue", "(Ljava/lang/String;IDLjava/lang/String;Ljava/lang/String;)V");
			// First of three Java strings, for slot 0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Second Java string, for slot 3.
			IntPtr native_p3 = JNIEnv.NewString (p3);
			// Third Java string, for slot 4. All three stay alive until the finally block.
			IntPtr native_p4 = JNIEnv.NewString (p4);
			try {
				// Five slots in descriptor order.
				JValue* __args = stackalloc JValue [5];
				// String handle at index 0.
				__args [0] = new JValue (native_p0);
				// int at index 1.
				__args [1] = new JValue (p1);
				// double at index 2.
				__args [2] = new JValue (p2);
				// Java string handle at index 3.
				__args [3] = new JValue (native_p3);
				// Java string handle at index 4. A slot mismatch would pass a string handle where
				// Java expects a number.
				__args [4] = new JValue (native_p4);

				// Void dispatch over all five slots.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logRevenue_Ljava_lang_String_IDLjava_lang_String_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logRevenue", "(Ljava/lang/String;IDLjava/lang/String;Ljava/lang/String;)V"), __args);
			} finally {
				// Each of the three strings created above is deleted exactly once.
				JNIEnv.DeleteLocalRef (native_p0);
				// Releases the string for slot 3.
				JNIEnv.DeleteLocalRef (native_p3);
				// Releases the string for slot 4.
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='logRevenueV2' and count(parameter)=1 and parameter[1][@type='com.amplitude.api.Revenue']]"
		[Register ("logRevenueV2", "(Lcom/amplitude/api/Revenue;)V", "GetLogRevenueV2_Lcom_amplitude_api_Revenue_Handler")]
		public virtual unsafe void LogRevenueV2 (global::Com.Amplitude.Api.Revenue p0)
		{
			// (Lcom/amplitude/api/Revenue;)V: one Revenue object in, nothing out, and the method
			// is resolved under the name logRevenueV2.
			if (id_logRevenueV2_Lcom_amplitude_api_Revenue_ == IntPtr.Zero)
				id_logRevenueV2_Lcom_amplitude_api_Revenue_ = JNIEnv.GetMethodID (class_ref, "logRevenueV2", "(Lcom/amplitude/api/Revenue;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The Revenue wrapper is passed by its existing handle, so nothing needs freeing
				// afterwards.
				__args [0] = new JValue (p0);

				// Void dispatch with a single object argument.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_logRevenueV2_Lcom_amplitude_api_Revenue_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logRevenueV2", "(Lcom/amplitude/api/Revenue;)V"), __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setDeviceId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setDeviceId", "(Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;", "GetSetDeviceId_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient SetDeviceId (string p0)
		{
			// Descriptor: one String in, a client reference out. The returned wrapper lets calls
			// be chained.
			if (id_setDeviceId_Ljava_lang_String_ == IntPtr.Zero)
				id_setDeviceId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDeviceId", "(Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;");
			// The string becomes a local Java reference for the duration of the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				// The Java string handle fills the only slot.
				__args [0] = new JValue (native_p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// The result from either branch is wrapped through GetObject with ownership
				// transferred.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_setDeviceId_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDeviceId", "(Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// The wrapper is built before the finally block deletes the argument string.
				return __ret;
			} finally {
				// Releases the argument string; the returned reference is owned by the wrapper,
				// not deleted here.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setEventMaxCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setEventMaxCount", "(I)Lcom/amplitude/api/AmplitudeClient;", "GetSetEventMaxCount_IHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient SetEventMaxCount (int p0)
		{
			// (I)L…AmplitudeClient;: one Java int in, a client reference out.
			if (id_setEventMaxCount_I == IntPtr.Zero)
				id_setEventMaxCount_I = JNIEnv.GetMethodID (class_ref, "setEventMaxCount", "(I)Lcom/amplitude/api/AmplitudeClient;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// Same wrapping of the returned reference on both paths.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_setEventMaxCount_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEventMaxCount", "(I)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// The returned wrapper may be null if Java returns null.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setEventUploadMaxBatchSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setEventUploadMaxBatchSize", "(I)Lcom/amplitude/api/AmplitudeClient;", "GetSetEventUploadMaxBatchSize_IHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient SetEventUploadMaxBatchSize (int p0)
		{
			// Another (I) setter returning the client. Its id field is separate because the method
			// name differs.
			if (id_setEventUploadMaxBatchSize_I == IntPtr.Zero)
				id_setEventUploadMaxBatchSize_I = JNIEnv.GetMethodID (class_ref, "setEventUploadMaxBatchSize", "(I)Lcom/amplitude/api/AmplitudeClient;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The 32-bit int argument, stored as a JNI int.
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// Dispatch and wrapping as in the other int setters.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_setEventUploadMaxBatchSize_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEventUploadMaxBatchSize", "(I)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// The returned object allows further chained setter calls.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setEventUploadPeriodMillis' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setEventUploadPeriodMillis", "(I)Lcom/amplitude/api/AmplitudeClient;", "GetSetEventUploadPeriodMillis_IHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient SetEventUploadPeriodMillis (int p0)
		{
			// The period is a Java int, so the largest value this wrapper can pass is 2147483647,
			// about 24.8 days in milliseconds. For example, 30000 for thirty seconds fits easily.
			if (id_setEventUploadPeriodMillis_I == IntPtr.Zero)
				id_setEventUploadPeriodMillis_I = JNIEnv.GetMethodID (class_ref, "setEventUploadPeriodMillis", "(I)Lcom/amplitude/api/AmplitudeClient;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The int travels unchanged; negative values are not rejected on the managed side.
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// Same result handling as the other setters.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_setEventUploadPeriodMillis_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEventUploadPeriodMillis", "(I)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// Returns the wrapped client reference.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setEventUploadThreshold' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setEventUploadThreshold", "(I)Lcom/amplitude/api/AmplitudeClient;", "GetSetEventUploadThreshold_IHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient SetEventUploadThreshold (int p0)
		{
			// (I) setter returning the client, resolved under setEventUploadThreshold.
			if (id_setEventUploadThreshold_I == IntPtr.Zero)
				id_setEventUploadThreshold_I = JNIEnv.GetMethodID (class_ref, "setEventUploadThreshold", "(I)Lcom/amplitude/api/AmplitudeClient;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The int argument in the single slot.
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// Virtual or nonvirtual call, chosen by the runtime type.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_setEventUploadThreshold_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEventUploadThreshold", "(I)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// The wrapped result is returned for chaining.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setFlushEventsOnClose' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setFlushEventsOnClose", "(Z)Lcom/amplitude/api/AmplitudeClient;", "GetSetFlushEventsOnClose_ZHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient SetFlushEventsOnClose (bool p0)
		{
			// (Z) setter returning the client.
			if (id_setFlushEventsOnClose_Z == IntPtr.Zero)
				id_setFlushEventsOnClose_Z = JNIEnv.GetMethodID (class_ref, "setFlushEventsOnClose", "(Z)Lcom/amplitude/api/AmplitudeClient;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The boolean argument as a JNI boolean.
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// The returned client reference is wrapped on either path.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_setFlushEventsOnClose_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFlushEventsOnClose", "(Z)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// Returns the wrapper built by GetObject.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setGroup' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[Register ("setGroup", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetSetGroup_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public virtual unsafe void SetGroup (string p0, global::Java.Lang.Object p1)
		{
			// Descriptor (Ljava/lang/String;Ljava/lang/Object;)V: a string and any Java object,
			// with no result.
			if (id_setGroup_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
				id_setGroup_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "setGroup", "(Ljava/lang/String;Ljava/lang/Object;)V");
			// The first argument is the only one converted into a new Java string.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				// p1 can be any Java.Lang.Object wrapper; its existing handle goes into slot 1.
				__args [1] = new JValue (p1);

				// Two-argument void dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setGroup_Ljava_lang_String_Ljava_lang_Object_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGroup", "(Ljava/lang/String;Ljava/lang/Object;)V"), __args);
			} finally {
				// Releases the string made for the first argument.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setLogLevel' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setLogLevel", "(I)Lcom/amplitude/api/AmplitudeClient;", "GetSetLogLevel_IHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient SetLogLevel (int p0)
		{
			// (I) setter returning the client. The level is a plain Java int with no managed enum
			// around it.
			if (id_setLogLevel_I == IntPtr.Zero)
				id_setLogLevel_I = JNIEnv.GetMethodID (class_ref, "setLogLevel", "(I)Lcom/amplitude/api/AmplitudeClient;");
			try {
				JValue* __args = stackalloc JValue [1];
				// Passes the level as a 32-bit int.
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// Same dispatch and wrapping as the other setters.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_setLogLevel_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLogLevel", "(I)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// Returns the wrapped client.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setMinTimeBetweenSessionsMillis' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setMinTimeBetweenSessionsMillis", "(J)Lcom/amplitude/api/AmplitudeClient;", "GetSetMinTimeBetweenSessionsMillis_JHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient SetMinTimeBetweenSessionsMillis (long p0)
		{
			// (J) means a Java long. A value larger than an int can hold, such as 3000000000,
			// still reaches Java intact.
			if (id_setMinTimeBetweenSessionsMillis_J == IntPtr.Zero)
				id_setMinTimeBetweenSessionsMillis_J = JNIEnv.GetMethodID (class_ref, "setMinTimeBetweenSessionsMillis", "(J)Lcom/amplitude/api/AmplitudeClient;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The long JValue constructor keeps all 64 bits of p0.
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// Dispatch is unchanged by the argument type.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_setMinTimeBetweenSessionsMillis_J, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMinTimeBetweenSessionsMillis", "(J)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// Returns the wrapped client.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setOffline' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setOffline", "(Z)Lcom/amplitude/api/AmplitudeClient;", "GetSetOffline_ZHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient SetOffline (bool p0)
		{
			// (Z) setter returning the client, under setOffline.
			if (id_setOffline_Z == IntPtr.Zero)
				id_setOffline_Z = JNIEnv.GetMethodID (class_ref, "setOffline", "(Z)Lcom/amplitude/api/AmplitudeClient;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The boolean argument.
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// Returns a wrapped client reference on both paths.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_setOffline_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOffline", "(Z)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// The wrapper, or null when Java returns null.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setOptOut' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setOptOut", "(Z)Lcom/amplitude/api/AmplitudeClient;", "GetSetOptOut_ZHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient SetOptOut (bool p0)
		{
			// (Z) setter returning the client, under setOptOut.
			if (id_setOptOut_Z == IntPtr.Zero)
				id_setOptOut_Z = JNIEnv.GetMethodID (class_ref, "setOptOut", "(Z)Lcom/amplitude/api/AmplitudeClient;");
			try {
				JValue* __args = stackalloc JValue [1];
				// Boolean argument in the only slot.
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// Same dispatch and wrapping.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_setOptOut_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOptOut", "(Z)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// Returns the wrapped result.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setSessionTimeoutMillis' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setSessionTimeoutMillis", "(J)Lcom/amplitude/api/AmplitudeClient;", "GetSetSessionTimeoutMillis_JHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient SetSessionTimeoutMillis (long p0)
		{
			// (J) setter returning the client. For example, 1800000 for thirty minutes travels as
			// a 64-bit long, as the descriptor requires.
			if (id_setSessionTimeoutMillis_J == IntPtr.Zero)
				id_setSessionTimeoutMillis_J = JNIEnv.GetMethodID (class_ref, "setSessionTimeoutMillis", "(J)Lcom/amplitude/api/AmplitudeClient;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The long argument at full width.
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// Dispatch and wrapping as in setMinTimeBetweenSessionsMillis.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_setSessionTimeoutMillis_J, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSessionTimeoutMillis", "(J)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// Returns the wrapped client.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setUserId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setUserId", "(Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;", "GetSetUserId_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient SetUserId (string p0)
		{
			// String in, client reference out, under setUserId.
			if (id_setUserId_Ljava_lang_String_ == IntPtr.Zero)
				id_setUserId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setUserId", "(Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;");
			// The argument string becomes a local Java reference owned by this method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot carries the Java string handle.
				__args [0] = new JValue (native_p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// The returned reference is handed to GetObject with TransferLocalRef.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_setUserId_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setUserId", "(Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// The return value is computed before the finally block runs.
				return __ret;
			} finally {
				// Deletes the argument string; the returned object's reference stays with its
				// wrapper.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setUserProperties' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("setUserProperties", "(Lorg/json/JSONObject;)V", "GetSetUserProperties_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void SetUserProperties (global::Org.Json.JSONObject p0)
		{
			// (Lorg/json/JSONObject;)V: one JSON object, no result.
			if (id_setUserProperties_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setUserProperties_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setUserProperties", "(Lorg/json/JSONObject;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The JSONObject's existing handle, so no cleanup is needed for it.
				__args [0] = new JValue (p0);

				// Void call on either path.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setUserProperties_Lorg_json_JSONObject_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setUserProperties", "(Lorg/json/JSONObject;)V"), __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='setUserProperties' and count(parameter)=2 and parameter[1][@type='org.json.JSONObject'] and parameter[2][@type='boolean']]"
		[Register ("setUserProperties", "(Lorg/json/JSONObject;Z)V", "GetSetUserProperties_Lorg_json_JSONObject_ZHandler")]
		public virtual unsafe void SetUserProperties (global::Org.Json.JSONObject p0, bool p1)
		{
			// JSONObject plus boolean, void. The Z gives it a separate id from the one-argument
			// form.
			if (id_setUserProperties_Lorg_json_JSONObject_Z == IntPtr.Zero)
				id_setUserProperties_Lorg_json_JSONObject_Z = JNIEnv.GetMethodID (class_ref, "setUserProperties", "(Lorg/json/JSONObject;Z)V");
			try {
				JValue* __args = stackalloc JValue [2];
				// JSON object in slot 0.
				__args [0] = new JValue (p0);
				// Boolean in slot 1.
				__args [1] = new JValue (p1);

				// Two-slot void dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setUserProperties_Lorg_json_JSONObject_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setUserProperties", "(Lorg/json/JSONObject;Z)V"), __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='trackSessionEvents' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("trackSessionEvents", "(Z)Lcom/amplitude/api/AmplitudeClient;", "GetTrackSessionEvents_ZHandler")]
		public virtual unsafe global::Com.Amplitude.Api.AmplitudeClient TrackSessionEvents (bool p0)
		{
			// (Z) method returning the client, under trackSessionEvents.
			if (id_trackSessionEvents_Z == IntPtr.Zero)
				id_trackSessionEvents_Z = JNIEnv.GetMethodID (class_ref, "trackSessionEvents", "(Z)Lcom/amplitude/api/AmplitudeClient;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The boolean argument.
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.AmplitudeClient __ret;
				// The returned reference is wrapped on both paths.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallObjectMethod  (Handle, id_trackSessionEvents_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.AmplitudeClient> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "trackSessionEvents", "(Z)Lcom/amplitude/api/AmplitudeClient;"), __args), JniHandleOwnership.TransferLocalRef);
				// Returns the wrapped client.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='truncate' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("truncate", "(Ljava/lang/String;)Ljava/lang/String;", "GetTruncate_Ljava_lang_String_Handler")]
		public virtual unsafe string Truncate (string p0)
		{
			// (Ljava/lang/String;)Ljava/lang/String;: a string in and a string out, so both
			// directions need conversion.
			if (id_truncate_Ljava_lang_String_ == IntPtr.Zero)
				id_truncate_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "truncate", "(Ljava/lang/String;)Ljava/lang/String;");
			// The input string becomes a Java string, released in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				// The Java handle of the input fills the only slot.
				__args [0] = new JValue (native_p0);

				string __ret;
				// JNIEnv.GetString copies the returned Java string into a managed string and,
				// through TransferLocalRef, takes over the returned local reference. A null Java
				// result yields null.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_truncate_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "truncate", "(Ljava/lang/String;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
				// The managed copy is complete before the finally block deletes the input string.
				return __ret;
			} finally {
				// Only the input string created here is deleted; the returned reference was handed
				// to GetString.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='truncate' and count(parameter)=1 and parameter[1][@type='org.json.JSONArray']]"
		[Register ("truncate", "(Lorg/json/JSONArray;)Lorg/json/JSONArray;", "GetTruncate_Lorg_json_JSONArray_Handler")]
		public virtual unsafe global::Org.Json.JSONArray Truncate (global::Org.Json.JSONArray p0)
		{
			// JSONArray in, JSONArray out. The overload is chosen by C# argument type and resolved
			// in Java by its full descriptor.
			if (id_truncate_Lorg_json_JSONArray_ == IntPtr.Zero)
				id_truncate_Lorg_json_JSONArray_ = JNIEnv.GetMethodID (class_ref, "truncate", "(Lorg/json/JSONArray;)Lorg/json/JSONArray;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The array is passed by its existing handle.
				__args [0] = new JValue (p0);

				global::Org.Json.JSONArray __ret;
				// GetObject wraps the returned array reference as a managed JSONArray on either
				// path.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Org.Json.JSONArray> (JNIEnv.CallObjectMethod  (Handle, id_truncate_Lorg_json_JSONArray_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Org.Json.JSONArray> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "truncate", "(Lorg/json/JSONArray;)Lorg/json/JSONArray;"), __args), JniHandleOwnership.TransferLocalRef);
				// Returns the wrapped array, which is null if Java returned null.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='AmplitudeClient']/method[@name='truncate' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("truncate", "(Lorg/json/JSONObject;)Lorg/json/JSONObject;", "GetTruncate_Lorg_json_JSONObject_Handler")]
		public virtual unsafe global::Org.Json.JSONObject Truncate (global::Org.Json.JSONObject p0)
		{
			// JSONObject in, JSONObject out, the third truncate overload, with its own cached id.
			if (id_truncate_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_truncate_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "truncate", "(Lorg/json/JSONObject;)Lorg/json/JSONObject;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The JSON object goes in by handle, so there is no local reference to free.
				__args [0] = new JValue (p0);

				global::Org.Json.JSONObject __ret;
				// The returned reference is wrapped as a managed JSONObject, with ownership
				// transferred to GetObject.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_truncate_Lorg_json_JSONObject_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "truncate", "(Lorg/json/JSONObject;)Lorg/json/JSONObject;"), __args), JniHandleOwnership.TransferLocalRef);
				// Returns the wrapped object, or null if Java returned null.
				return __ret;
			} finally {
			}
		}
	}
}
