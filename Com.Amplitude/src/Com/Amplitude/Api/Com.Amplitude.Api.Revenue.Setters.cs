/*
 * Forwards each Revenue builder setter to the Java method of the same name through JNI, and
 * returns the Revenue wrapper for the object Java returns, so calls can be chained. Every setter
 * follows the same path. It caches its Java method id on first use, packs the arguments into a
 * stack-allocated JValue array, makes the call and wraps the returned reference. String arguments
 * are first turned into Java strings, whose local references are deleted in a finally block. A
 * plain Revenue is called virtually, while a managed subclass gets a nonvirtual call against
 * ThresholdClass.
 */
using System;
using Android.Runtime;

namespace Com.Amplitude.Api {

	/// <summary>
	/// The builder setters of com.amplitude.api.Revenue whose cached ids and n_ connectors Com.Amplitude.Api.Revenue.cs
	/// declares. Each returns the Revenue that Java returns.
	/// </summary>
	public partial class Revenue {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/method[@name='setEventProperties' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("setEventProperties", "(Lorg/json/JSONObject;)Lcom/amplitude/api/Revenue;", "GetSetEventProperties_Lorg_json_JSONObject_Handler")]
		public virtual unsafe global::Com.Amplitude.Api.Revenue SetEventProperties (global::Org.Json.JSONObject p0)
		{
			// The id is looked up against class_ref only while the static field is still zero, so
			// later calls skip the JNI lookup; two threads racing here only repeat the same
			// lookup.
			if (id_setEventProperties_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setEventProperties_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setEventProperties", "(Lorg/json/JSONObject;)Lcom/amplitude/api/Revenue;");
			try {
				// There is one slot per Java parameter, and it lives on this stack frame, which is
				// enough because JNI reads the arguments only during the call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.Revenue __ret;
				// ThresholdType is Revenue, so this is true only for an exact Revenue. For a
				// managed subclass the else branch calls the ThresholdClass implementation
				// nonvirtually, so an override that calls base.SetEventProperties reaches Java's
				// code instead of dispatching back into itself; that branch looks up its method id
				// on every call rather than caching it.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallObjectMethod  (Handle, id_setEventProperties_Lorg_json_JSONObject_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEventProperties", "(Lorg/json/JSONObject;)Lcom/amplitude/api/Revenue;"), __args), JniHandleOwnership.TransferLocalRef);
				// GetObject has taken ownership of the local reference Java returned
				// (TransferLocalRef), so there is nothing left here to release.
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/method[@name='setPrice' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("setPrice", "(D)Lcom/amplitude/api/Revenue;", "GetSetPrice_DHandler")]
		public virtual unsafe global::Com.Amplitude.Api.Revenue SetPrice (double p0)
		{
			// For example, revenue.SetPrice(3.99).SetQuantity(2) makes two JNI calls, each
			// resolving its method id only the first time that setter runs.
			if (id_setPrice_D == IntPtr.Zero)
				id_setPrice_D = JNIEnv.GetMethodID (class_ref, "setPrice", "(D)Lcom/amplitude/api/Revenue;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The double is stored as a jdouble, matching the D in the signature
				// "(D)Lcom/amplitude/api/Revenue;".
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.Revenue __ret;
				// This uses the same dispatch choice as the other setters, with the subclass path
				// reaching Java's setPrice directly.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallObjectMethod  (Handle, id_setPrice_D, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPrice", "(D)Lcom/amplitude/api/Revenue;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/method[@name='setProductId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setProductId", "(Ljava/lang/String;)Lcom/amplitude/api/Revenue;", "GetSetProductId_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Amplitude.Api.Revenue SetProductId (string p0)
		{
			if (id_setProductId_Ljava_lang_String_ == IntPtr.Zero)
				id_setProductId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setProductId", "(Ljava/lang/String;)Lcom/amplitude/api/Revenue;");
			// This creates a local reference to a Java string made from p0, which must exist
			// before the call, so it is created outside the try.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Everything that uses native_p0 sits inside this try, so the finally block runs
			// whether the call returns or throws.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				global::Com.Amplitude.Api.Revenue __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallObjectMethod  (Handle, id_setProductId_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setProductId", "(Ljava/lang/String;)Lcom/amplitude/api/Revenue;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Deleting the reference here keeps repeated calls from piling up local references
				// on a thread that stays in native code for a long time.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/method[@name='setQuantity' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setQuantity", "(I)Lcom/amplitude/api/Revenue;", "GetSetQuantity_IHandler")]
		public virtual unsafe global::Com.Amplitude.Api.Revenue SetQuantity (int p0)
		{
			// The id is keyed by the "(I)" signature, so p0 travels as a 32-bit Java int with the
			// same value.
			if (id_setQuantity_I == IntPtr.Zero)
				id_setQuantity_I = JNIEnv.GetMethodID (class_ref, "setQuantity", "(I)Lcom/amplitude/api/Revenue;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.Revenue __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallObjectMethod  (Handle, id_setQuantity_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setQuantity", "(I)Lcom/amplitude/api/Revenue;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/method[@name='setReceipt' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setReceipt", "(Ljava/lang/String;Ljava/lang/String;)Lcom/amplitude/api/Revenue;", "GetSetReceipt_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Amplitude.Api.Revenue SetReceipt (string p0, string p1)
		{
			if (id_setReceipt_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setReceipt_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setReceipt", "(Ljava/lang/String;Ljava/lang/String;)Lcom/amplitude/api/Revenue;");
			// Both receipt strings become Java strings in parameter order, and they fill slots 0
			// and 1 below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// The array needs two slots because setReceipt takes two String parameters.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				// Slot order must follow the Java parameter order, because both slots have the
				// same type and swapped values would still pass the signature check.
				__args [1] = new JValue (native_p1);

				global::Com.Amplitude.Api.Revenue __ret;
				// The choice between a virtual and a nonvirtual call works as in the other
				// setters; both paths receive the same two-slot array.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallObjectMethod  (Handle, id_setReceipt_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setReceipt", "(Ljava/lang/String;Ljava/lang/String;)Lcom/amplitude/api/Revenue;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Each of the two local references needs its own delete; deleting only one would
				// leave the other alive until the thread's frame is popped.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/method[@name='setRevenueProperties' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("setRevenueProperties", "(Lorg/json/JSONObject;)Lcom/amplitude/api/Revenue;", "GetSetRevenueProperties_Lorg_json_JSONObject_Handler")]
		public virtual unsafe global::Com.Amplitude.Api.Revenue SetRevenueProperties (global::Org.Json.JSONObject p0)
		{
			// The JSONObject is passed as a reference to its Java object, so unlike the string
			// setters there is no local reference of this method's own to delete.
			if (id_setRevenueProperties_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setRevenueProperties_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setRevenueProperties", "(Lorg/json/JSONObject;)Lcom/amplitude/api/Revenue;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				global::Com.Amplitude.Api.Revenue __ret;
				// On the subclass path the nonvirtual call goes to ThresholdClass, so Java's
				// setRevenueProperties runs rather than any managed override.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallObjectMethod  (Handle, id_setRevenueProperties_Lorg_json_JSONObject_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRevenueProperties", "(Lorg/json/JSONObject;)Lcom/amplitude/api/Revenue;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/method[@name='setRevenueType' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setRevenueType", "(Ljava/lang/String;)Lcom/amplitude/api/Revenue;", "GetSetRevenueType_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Amplitude.Api.Revenue SetRevenueType (string p0)
		{
			// This caches its method id the same way as SetProductId, which has an identical
			// signature apart from the method name.
			if (id_setRevenueType_Ljava_lang_String_ == IntPtr.Zero)
				id_setRevenueType_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRevenueType", "(Ljava/lang/String;)Lcom/amplitude/api/Revenue;");
			// The revenue type string is turned into a Java string before the try and freed in the
			// finally block below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				global::Com.Amplitude.Api.Revenue __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallObjectMethod  (Handle, id_setRevenueType_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Amplitude.Api.Revenue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRevenueType", "(Ljava/lang/String;)Lcom/amplitude/api/Revenue;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// This releases the one string created above, after the Java call has finished
				// with it.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
