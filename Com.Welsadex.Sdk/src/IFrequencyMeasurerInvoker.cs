/*
 * Wraps a Java object implementing the FrequencyMeasurer interface so .NET code can call it as
 * IFrequencyMeasurer, and routes Java calls to dataAudio into managed implementations. The
 * constructor checks the handle against the interface, then keeps the object's concrete class as a
 * global reference. The per-instance method ID lookup uses that reference, and Dispose releases
 * it.
 */
using System;
using Android.Runtime;

namespace Com.Welsadex.Sdk
{
	[global::Android.Runtime.Register ("com/welsadex/sdk/FrequencyMeasurer", DoNotGenerateAcw=true)]
	internal class IFrequencyMeasurerInvoker : global::Java.Lang.Object, IFrequencyMeasurer {
		/// <summary>
		/// Interface class, resolved once at type initialization and used by Validate for the
		/// instance-of check.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/welsadex/sdk/FrequencyMeasurer");

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IFrequencyMeasurerInvoker); }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class, owned by this instance; method
		/// IDs are resolved against it.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Welsadex.Sdk.IFrequencyMeasurer? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.IFrequencyMeasurer> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle that does not implement the interface is
		/// rejected with InvalidCastException before any wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.welsadex.sdk.FrequencyMeasurer"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global reference once and zeroes it, so a repeated Dispose does not
			// delete it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IFrequencyMeasurerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference; it is promoted to a global one so it
			// outlives this call, then the local is deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		private static Delegate cb_dataAudio_arrayBIII;
		static Delegate GetDataAudio_arrayBIIIHandler ()
		{
			if (cb_dataAudio_arrayBIII == null)
				cb_dataAudio_arrayBIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) n_DataAudio_arrayBIII);
			return cb_dataAudio_arrayBIII;
		}

		static void n_DataAudio_arrayBIII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3)
		{
			global::Com.Welsadex.Sdk.IFrequencyMeasurer __this = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.IFrequencyMeasurer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.DataAudio (p0, p1, p2, p3);
			// GetArray gave the implementation a managed copy, so its changes are copied back into
			// the Java array.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		/// <summary>
		/// Per instance, unlike the static IDs elsewhere, because it comes from this object's own
		/// class_ref.
		/// </summary>
		IntPtr id_dataAudio_arrayBIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/class[@name='FrequencyMeasurer']/method[@name='dataAudio' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		public unsafe void DataAudio (byte[]? p0, int p1, int p2, int p3)
		{
			if (id_dataAudio_arrayBIII == IntPtr.Zero)
				id_dataAudio_arrayBIII = JNIEnv.GetMethodID (class_ref, "dataAudio", "([BIII)V");
			IntPtr native_p0 = JNIEnv.NewArray (p0!);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			JNIEnv.CallVoidMethod (Handle, id_dataAudio_arrayBIII, __args);
			// Copies the Java array back so changes made by the Java method appear in p0, then
			// frees the local array reference.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
