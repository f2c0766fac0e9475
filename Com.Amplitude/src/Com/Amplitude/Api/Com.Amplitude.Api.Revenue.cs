/*
 * Wraps the Java class com/amplitude/api/Revenue so managed code can read and write its fields and
 * call its methods through JNI. The Java class handle is found on first use through class_ref, and
 * each field and method ID is looked up once and then kept in a static field. The protected
 * properties read and write Java fields directly, and they release every local reference they
 * create. The static n_ methods are entry points that Java invokes; each finds the managed wrapper
 * for the Java object and forwards to the matching managed member. ThresholdType and
 * ThresholdClass let a managed subclass reach the Java Revenue implementation without recursing
 * into its own override.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Amplitude.Api {
	[global::Android.Runtime.Register ("com/amplitude/api/Revenue", DoNotGenerateAcw=true)]
	public partial class Revenue : global::Java.Lang.Object {
		/// <summary>
		/// JNI field ID for "price", zero until the Price property first runs and then shared by
		/// its getter and setter; the other _jfieldId fields follow the same rule for their own
		/// fields.
		/// </summary>
		static IntPtr price_jfieldId;

		static IntPtr productId_jfieldId;

		static IntPtr properties_jfieldId;

		static IntPtr quantity_jfieldId;

		static IntPtr receipt_jfieldId;

		static IntPtr receiptSig_jfieldId;

		static IntPtr revenueType_jfieldId;

			/// <summary>
			/// Java class reference that JNIEnv.FindClass fills in through the ref argument on the
			/// first class_ref read, so later reads reuse it instead of searching again.
			/// </summary>
			internal static IntPtr java_class_handle;
	internal static IntPtr class_ref {
		get {
			return JNIEnv.FindClass ("com/amplitude/api/Revenue", ref java_class_handle);
		}
	}

		/// <summary>
		/// Tells the base wrapper which Java class this binding stands for; IsValidRevenue and
		/// ToJSONObject use it as the target of their nonvirtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The virtual-call members compare GetType() with this type to tell a plain Revenue from a
		/// managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Revenue); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer decides whether this wrapper takes
		/// over the given reference or leaves it with the caller.
		/// </summary>
		protected Revenue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/constructor[@name='Revenue' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public Revenue () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already attached means the Java object exists, so a second Java
			// instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// For a managed subclass the Java object is created from GetType(), so its Java
				// type matches the subclass rather than plain Revenue.
				if (GetType () != typeof (Revenue)) {
					// StartCreateInstance allocates the object and returns a local reference that
					// SetHandle takes over, and FinishCreateInstance then runs the "()V"
					// constructor. Setting the handle between the two steps ties the Java object
					// to this wrapper before the constructor body runs.
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The no-argument constructor ID is looked up once and then kept in id_ctor.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/field[@name='price']"
		[Register ("price")]
		protected global::Java.Lang.Double Price {
			get {
				if (price_jfieldId == IntPtr.Zero)
					price_jfieldId = JNIEnv.GetFieldID (class_ref, "price", "Ljava/lang/Double;");
				// GetObjectField returns a local reference. Because GetObject is given
				// TransferLocalRef, the returned Double wrapper owns that reference, and a null
				// Java field comes back as null.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, price_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (price_jfieldId == IntPtr.Zero)
					price_jfieldId = JNIEnv.GetFieldID (class_ref, "price", "Ljava/lang/Double;");
				// ToLocalJniHandle makes a local reference that this setter owns, or zero for
				// null. The finally block frees it even if SetField throws, and the Java field
				// keeps its own reference to the object.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, price_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/field[@name='productId']"
		[Register ("productId")]
		protected string ProductId {
			get {
				if (productId_jfieldId == IntPtr.Zero)
					productId_jfieldId = JNIEnv.GetFieldID (class_ref, "productId", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, productId_jfieldId);
				// GetString copies the Java string into a managed string and frees the local
				// reference because of TransferLocalRef; a null field gives null.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (productId_jfieldId == IntPtr.Zero)
					productId_jfieldId = JNIEnv.GetFieldID (class_ref, "productId", "Ljava/lang/String;");
				// NewString makes a Java string local reference from value, or zero for null,
				// which stores Java null. The reference is freed once SetField has stored it.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, productId_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/field[@name='properties']"
		[Register ("properties")]
		protected global::Org.Json.JSONObject Properties {
			get {
				if (properties_jfieldId == IntPtr.Zero)
					properties_jfieldId = JNIEnv.GetFieldID (class_ref, "properties", "Lorg/json/JSONObject;");
				// Works like Price, but for a JSONObject field: the returned wrapper owns the
				// local reference.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, properties_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (properties_jfieldId == IntPtr.Zero)
					properties_jfieldId = JNIEnv.GetFieldID (class_ref, "properties", "Lorg/json/JSONObject;");
				// The temporary reference to the JSONObject is freed after the store; the Java
				// field keeps the object alive.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, properties_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/field[@name='quantity']"
		[Register ("quantity")]
		protected int Quantity {
			// quantity is a primitive int (signature "I"), so values pass straight through with no
			// references to create or free.
			get {
				if (quantity_jfieldId == IntPtr.Zero)
					quantity_jfieldId = JNIEnv.GetFieldID (class_ref, "quantity", "I");
				return JNIEnv.GetIntField (Handle, quantity_jfieldId);
			}
			set {
				if (quantity_jfieldId == IntPtr.Zero)
					quantity_jfieldId = JNIEnv.GetFieldID (class_ref, "quantity", "I");
				try {
					JNIEnv.SetField (Handle, quantity_jfieldId, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/field[@name='receipt']"
		[Register ("receipt")]
		protected string Receipt {
			get {
				if (receipt_jfieldId == IntPtr.Zero)
					receipt_jfieldId = JNIEnv.GetFieldID (class_ref, "receipt", "Ljava/lang/String;");
				// Reads a string field with the same copy-and-free steps as ProductId.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, receipt_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (receipt_jfieldId == IntPtr.Zero)
					receipt_jfieldId = JNIEnv.GetFieldID (class_ref, "receipt", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, receipt_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/field[@name='receiptSig']"
		[Register ("receiptSig")]
		protected string ReceiptSig {
			get {
				if (receiptSig_jfieldId == IntPtr.Zero)
					receiptSig_jfieldId = JNIEnv.GetFieldID (class_ref, "receiptSig", "Ljava/lang/String;");
				// Same string read as ProductId, for the "receiptSig" field.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, receiptSig_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (receiptSig_jfieldId == IntPtr.Zero)
					receiptSig_jfieldId = JNIEnv.GetFieldID (class_ref, "receiptSig", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, receiptSig_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/field[@name='revenueType']"
		[Register ("revenueType")]
		protected string RevenueType {
			get {
				if (revenueType_jfieldId == IntPtr.Zero)
					revenueType_jfieldId = JNIEnv.GetFieldID (class_ref, "revenueType", "Ljava/lang/String;");
				// Same string read as ProductId, for the "revenueType" field.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, revenueType_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (revenueType_jfieldId == IntPtr.Zero)
					revenueType_jfieldId = JNIEnv.GetFieldID (class_ref, "revenueType", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, revenueType_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Delegate that GetIsValidRevenueHandler creates on first request and then reuses; the
		/// getter's Register attribute names that handler for Java to bind.
		/// </summary>
		static Delegate cb_isValidRevenue;
#pragma warning disable 0169
		static Delegate GetIsValidRevenueHandler ()
		{
			// CreateDelegate wraps n_IsValidRevenue so that a managed exception is handled at the
			// JNI boundary instead of unwinding through native frames.
			if (cb_isValidRevenue == null)
				cb_isValidRevenue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsValidRevenue);
			return cb_isValidRevenue;
		}

		/// <summary>
		/// Java calls this for a managed subclass. It looks up the existing wrapper for the Java
		/// object with DoNotTransfer, because the caller still owns that reference, then reads the
		/// virtual property so that any managed override runs.
		/// </summary>
		static bool n_IsValidRevenue (IntPtr jnienv, IntPtr native__this)
		{
			Revenue __this = global::Java.Lang.Object.GetObject<Revenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsValidRevenue;
		}
#pragma warning restore 0169

		static IntPtr id_isValidRevenue;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/method[@name='isValidRevenue' and count(parameter)=0]"
		protected virtual unsafe bool IsValidRevenue {
			// Binds Java's isValidRevenue()Z to this getter and names the handler used when a
			// subclass overrides it.
			[Register ("isValidRevenue", "()Z", "GetIsValidRevenueHandler")]
			get {
				if (id_isValidRevenue == IntPtr.Zero)
					id_isValidRevenue = JNIEnv.GetMethodID (class_ref, "isValidRevenue", "()Z");
				try {

					// An exact Revenue gets a normal virtual call. A subclass instead gets a
					// nonvirtual call on ThresholdClass, which runs Java's own Revenue code; a
					// virtual call would go back through the subclass's Java peer into the managed
					// override, which would recurse.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isValidRevenue);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isValidRevenue", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_setEventProperties_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetSetEventProperties_Lorg_json_JSONObject_Handler ()
		{
			if (cb_setEventProperties_Lorg_json_JSONObject_ == null)
				cb_setEventProperties_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetEventProperties_Lorg_json_JSONObject_);
			return cb_setEventProperties_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Wraps the JSONObject argument without taking ownership and calls the managed
		/// SetEventProperties. The Revenue it returns goes back to Java as a new local reference,
		/// or zero for null.
		/// </summary>
		static IntPtr n_SetEventProperties_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Revenue __this = global::Java.Lang.Object.GetObject<Revenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p0 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.Revenue __ret = __this.SetEventProperties (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setEventProperties_Lorg_json_JSONObject_;

		static Delegate cb_setPrice_D;
#pragma warning disable 0169
		static Delegate GetSetPrice_DHandler ()
		{
			if (cb_setPrice_D == null)
				cb_setPrice_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetPrice_D);
			return cb_setPrice_D;
		}

		/// <summary>
		/// The price arrives as a primitive double, so it goes to SetPrice with no conversion.
		/// </summary>
		static IntPtr n_SetPrice_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			Revenue __this = global::Java.Lang.Object.GetObject<Revenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.Revenue __ret = __this.SetPrice (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setPrice_D;

		static Delegate cb_setProductId_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetProductId_Ljava_lang_String_Handler ()
		{
			if (cb_setProductId_Ljava_lang_String_ == null)
				cb_setProductId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetProductId_Ljava_lang_String_);
			return cb_setProductId_Ljava_lang_String_;
		}

		static IntPtr n_SetProductId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Revenue __this = global::Java.Lang.Object.GetObject<Revenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// With DoNotTransfer, GetString copies the text but leaves the caller's reference
			// alive.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.Revenue __ret = __this.SetProductId (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setProductId_Ljava_lang_String_;

		static Delegate cb_setQuantity_I;
#pragma warning disable 0169
		static Delegate GetSetQuantity_IHandler ()
		{
			if (cb_setQuantity_I == null)
				cb_setQuantity_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetQuantity_I);
			return cb_setQuantity_I;
		}

		/// <summary>
		/// The quantity arrives as a primitive int and goes to SetQuantity unchanged.
		/// </summary>
		static IntPtr n_SetQuantity_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Revenue __this = global::Java.Lang.Object.GetObject<Revenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.Revenue __ret = __this.SetQuantity (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setQuantity_I;

		static Delegate cb_setReceipt_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetReceipt_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setReceipt_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setReceipt_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetReceipt_Ljava_lang_String_Ljava_lang_String_);
			return cb_setReceipt_Ljava_lang_String_Ljava_lang_String_;
		}

		static IntPtr n_SetReceipt_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Revenue __this = global::Java.Lang.Object.GetObject<Revenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both Java strings are copied in argument order, p0 and then p1, before SetReceipt
			// receives them.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.Revenue __ret = __this.SetReceipt (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setReceipt_Ljava_lang_String_Ljava_lang_String_;

		static Delegate cb_setRevenueProperties_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetSetRevenueProperties_Lorg_json_JSONObject_Handler ()
		{
			if (cb_setRevenueProperties_Lorg_json_JSONObject_ == null)
				cb_setRevenueProperties_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetRevenueProperties_Lorg_json_JSONObject_);
			return cb_setRevenueProperties_Lorg_json_JSONObject_;
		}

		static IntPtr n_SetRevenueProperties_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Revenue __this = global::Java.Lang.Object.GetObject<Revenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same argument handling as the SetEventProperties entry point, forwarded to
			// SetRevenueProperties.
			global::Org.Json.JSONObject p0 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.Revenue __ret = __this.SetRevenueProperties (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setRevenueProperties_Lorg_json_JSONObject_;

		static Delegate cb_setRevenueType_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetRevenueType_Ljava_lang_String_Handler ()
		{
			if (cb_setRevenueType_Ljava_lang_String_ == null)
				cb_setRevenueType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetRevenueType_Ljava_lang_String_);
			return cb_setRevenueType_Ljava_lang_String_;
		}

		static IntPtr n_SetRevenueType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Revenue __this = global::Java.Lang.Object.GetObject<Revenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string is copied without taking ownership and then passed to SetRevenueType.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Amplitude.Api.Revenue __ret = __this.SetRevenueType (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_setRevenueType_Ljava_lang_String_;

		static Delegate cb_toJSONObject;
#pragma warning disable 0169
		static Delegate GetToJSONObjectHandler ()
		{
			if (cb_toJSONObject == null)
				cb_toJSONObject = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToJSONObject);
			return cb_toJSONObject;
		}

		static IntPtr n_ToJSONObject (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards to the virtual ToJSONObject so that a managed override produces the JSON.
			// The result goes back to Java as a local reference.
			Revenue __this = global::Java.Lang.Object.GetObject<Revenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject __ret = __this.ToJSONObject ();
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_toJSONObject;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amplitude.api']/class[@name='Revenue']/method[@name='toJSONObject' and count(parameter)=0]"
		[Register ("toJSONObject", "()Lorg/json/JSONObject;", "GetToJSONObjectHandler")]
		protected virtual unsafe global::Org.Json.JSONObject ToJSONObject ()
		{
			// The method ID is looked up once and then kept in id_toJSONObject for the
			// virtual-call path.
			if (id_toJSONObject == IntPtr.Zero)
				id_toJSONObject = JNIEnv.GetMethodID (class_ref, "toJSONObject", "()Lorg/json/JSONObject;");
			try {

				// Uses the same virtual or nonvirtual choice as IsValidRevenue. The returned local
				// reference passes to the JSONObject wrapper through TransferLocalRef, and a Java
				// null gives null.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_toJSONObject), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toJSONObject", "()Lorg/json/JSONObject;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
