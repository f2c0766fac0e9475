using System;
using Android.Runtime;

namespace Com.Amplitude.Api {

	/// <summary>
	/// Binds com.amplitude.api.Identify, the batch of user property operations that AmplitudeClient.Identify sends.
	/// Only what the project names is bound: the type, its wrapping constructor and its public no-argument one.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amplitude.api']/class[@name='Identify']"
	[global::Android.Runtime.Register ("com/amplitude/api/Identify", DoNotGenerateAcw=true)]
	public partial class Identify : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/amplitude/api/Identify", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Identify); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer decides whether this wrapper takes ownership
		/// of the passed reference.
		/// </summary>
		protected Identify (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amplitude.api']/class[@name='Identify']/constructor[@name='Identify' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public Identify () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created as its own Java class, so that Java reaches its overrides.
				if (GetType () != typeof (Identify)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}
	}
}
