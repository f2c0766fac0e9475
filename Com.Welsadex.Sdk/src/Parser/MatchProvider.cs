/*
 * Wraps a Java object of the parser's match-provider class so that managed code can read its match
 * results and pass a result back to it. It also lets a managed subclass override those members for
 * callers on the Java side. On first use, each property or method caches a JNI method ID in a
 * static field. When the object is exactly this type, the member calls Java virtually; when it is
 * a managed subclass, it calls this class's Java implementation non-virtually. For calls coming
 * from Java, each member has a static n_ callback and a handler that builds and caches its
 * delegate. All members reach the Java class through the shared class_ref lookup.
 */
using Android.Runtime;
using Java.Interop;
using Java.IO;
using System;

namespace Com.Welsadex.Sdk.Parser {
    /// <summary>
    /// Binds the Java class com/welsadex/sdk/parser/MatchProvider. DoNotGenerateAcw means no Java
    /// callable wrapper is emitted for this type itself, so the Java class must already exist at
    /// runtime.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/welsadex/sdk/parser/MatchProvider", DoNotGenerateAcw=true)]
    public class MatchProvider : global::Java.Lang.Object, global::Java.IO.ISerializable {

        /// <summary>
        /// Holds the class reference that JNIEnv.FindClass fills in on the first read of class_ref.
        /// Later reads reuse it, so the class is looked up by name only once per process.
        /// </summary>
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/welsadex/sdk/parser/MatchProvider", ref java_class_handle);
            }
        }

        /// <summary>
        /// Every member compares GetType() against ThresholdType to tell an exact MatchProvider
        /// from a managed subclass, and uses ThresholdClass as the class for non-virtual calls.
        /// Both must keep naming this class for that test to mean anything.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (MatchProvider); }
        }

        /// <summary>
        /// Wraps a Java reference that already exists instead of creating a Java object; transfer
        /// decides whether this wrapper takes over that reference or leaves it with the caller.
        /// </summary>
        protected MatchProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Constructor method ID, looked up lazily and used only when the exact MatchProvider type
        /// is being constructed; a subclass goes through the type-based path instead.
        /// </summary>
        static IntPtr id_ctor_Ljava_lang_String_;
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe MatchProvider (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means the base constructor already attached a Java object, so
			// creating another one would orphan it; the constructor returns without touching Java.
			if (Handle != IntPtr.Zero)
				return;

			// The Java string is a local reference that the finally block deletes, whether
			// construction succeeds or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// For a managed subclass, creation is keyed on the runtime type rather than this
				// class's constructor ID, so the Java object built is the one registered for the
				// subclass. Using id_ctor here would build a plain MatchProvider whose calls could
				// never reach the subclass overrides.
				if (GetType () != typeof (MatchProvider)) {
					// Creation is split in two so that the handle is attached before the Java
					// constructor body runs. Any callback the Java constructor makes into an
					// overridden member can then find this managed object.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor with the same one-string signature on the object
					// whose handle was just set.
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", __args);
					return;
				}

				// The lookup is not locked; two threads racing on first use each fetch the same ID
				// and store the same value.
				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				// TransferLocalRef hands the local reference returned by creation to this wrapper,
				// so nothing else should delete it.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
			} finally {
				// By this point the Java constructor has either finished or failed, so the string
				// argument is no longer needed and its local reference is released.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// The delegate is kept in a static field so it stays referenced for as long as Java may
		/// call it. GetGetAdMatchHandler, named in the Register attribute below, creates it on
		/// first request.
		/// </summary>
		static Delegate cb_getAdMatch;
		static IntPtr id_getAdMatch;

		static Delegate GetGetAdMatchHandler ()
		{
			if (cb_getAdMatch == null)
				cb_getAdMatch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAdMatch);
			return cb_getAdMatch;
		}

		/// <summary>
		/// Entry point when Java calls getAdMatch on an object backed by a managed subclass. It
		/// finds the existing wrapper without taking ownership of native__this, reads the managed
		/// AdMatch, and returns a local reference to the result for Java.
		/// </summary>
		static IntPtr n_GetAdMatch (IntPtr jnienv, IntPtr native__this)
		{
			Com.Welsadex.Sdk.Parser.MatchProvider __this = global::Java.Lang.Object.GetObject<Com.Welsadex.Sdk.Parser.MatchProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AdMatch);
		}

		/// <summary>
		/// The exact-type branch calls Java virtually. The subclass branch calls this class's Java
		/// getAdMatch non-virtually, because a virtual call would route back through n_GetAdMatch
		/// into the managed override and recurse. The subclass branch looks up its method ID on
		/// every call instead of caching it.
		/// </summary>
		public virtual unsafe global::Com.Welsadex.Sdk.Parser.AdMatch AdMatch {
			[Register ("getAdMatch", "()Lcom/welsadex/sdk/parser/AdMatch;", "GetGetAdMatchHandler")]
			get {
				if (id_getAdMatch == IntPtr.Zero)
					id_getAdMatch = JNIEnv.GetMethodID (class_ref, "getAdMatch", "()Lcom/welsadex/sdk/parser/AdMatch;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.AdMatch> (JNIEnv.CallObjectMethod (Handle, id_getAdMatch), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.AdMatch> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAdMatch", "()Lcom/welsadex/sdk/parser/AdMatch;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same arrangement as AdMatch, for the DVRMatch result: a cached delegate for calls from
		/// Java and a cached method ID for calls into Java.
		/// </summary>
		static Delegate cb_getDvrMatch;
		static IntPtr id_getDvrMatch;

		static Delegate GetGetDvrMatchHandler ()
		{
			if (cb_getDvrMatch == null)
				cb_getDvrMatch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDvrMatch);
			return cb_getDvrMatch;
		}

		static IntPtr n_GetDvrMatch (IntPtr jnienv, IntPtr native__this)
		{
			// The wrapper for this object already exists, so DoNotTransfer leaves the Java
			// reference with the caller.
			Com.Welsadex.Sdk.Parser.MatchProvider __this = global::Java.Lang.Object.GetObject<Com.Welsadex.Sdk.Parser.MatchProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DvrMatch);
		}

		public virtual unsafe global::Com.Welsadex.Sdk.Parser.DVRMatch DvrMatch {
			[Register ("getDvrMatch", "()Lcom/welsadex/sdk/parser/DVRMatch;", "GetGetDvrMatchHandler")]
			get {
				if (id_getDvrMatch == IntPtr.Zero)
					id_getDvrMatch = JNIEnv.GetMethodID (class_ref, "getDvrMatch", "()Lcom/welsadex/sdk/parser/DVRMatch;");
				try {

					// Exact type calls virtually; a subclass calls the Java implementation
					// non-virtually, so a managed override of DvrMatch that reads base.DvrMatch
					// does not loop back into itself.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.DVRMatch> (JNIEnv.CallObjectMethod (Handle, id_getDvrMatch), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.DVRMatch> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDvrMatch", "()Lcom/welsadex/sdk/parser/DVRMatch;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getId;
		static IntPtr id_getId;

		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetId);
			return cb_getId;
		}

		/// <summary>
		/// The id is a Java int, so the managed value crosses back directly and no reference has to
		/// be created or freed.
		/// </summary>
		static int n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			Com.Welsadex.Sdk.Parser.MatchProvider __this = global::Java.Lang.Object.GetObject<Com.Welsadex.Sdk.Parser.MatchProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Id;
		}

		public virtual unsafe int Id {
			[Register ("getId", "()I", "GetGetIdHandler")]
			get {
				if (id_getId == IntPtr.Zero)
					id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()I");
				try {

					// With a primitive result there is no wrapper to build, so both branches
					// return the int from the JNI call unchanged.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getId);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getId", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate and method ID for LastResultType, which Java returns as an object of its
		/// EMatchType class rather than as a managed enum.
		/// </summary>
		static Delegate cb_getLastResultType;
		static IntPtr id_getLastResultType;

		static Delegate GetGetLastResultTypeHandler ()
		{
			if (cb_getLastResultType == null)
				cb_getLastResultType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLastResultType);
			return cb_getLastResultType;
		}

		static IntPtr n_GetLastResultType (IntPtr jnienv, IntPtr native__this)
		{
			Com.Welsadex.Sdk.Parser.MatchProvider __this = global::Java.Lang.Object.GetObject<Com.Welsadex.Sdk.Parser.MatchProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LastResultType);
		}

		public virtual unsafe global::Com.Welsadex.Sdk.Parser.EMatchType LastResultType {
			[Register ("getLastResultType", "()Lcom/welsadex/sdk/parser/EMatchType;", "GetGetLastResultTypeHandler")]
			get {
				if (id_getLastResultType == IntPtr.Zero)
					id_getLastResultType = JNIEnv.GetMethodID (class_ref, "getLastResultType", "()Lcom/welsadex/sdk/parser/EMatchType;");
				try {

					// The result arrives as a Java object reference and is wrapped as EMatchType,
					// so comparisons on it are comparisons between Java objects, not between
					// numbers.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType> (JNIEnv.CallObjectMethod (Handle, id_getLastResultType), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLastResultType", "()Lcom/welsadex/sdk/parser/EMatchType;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same pattern as AdMatch, for the movie result.
		/// </summary>
		static Delegate cb_getMovieMatch;
		static IntPtr id_getMovieMatch;

		static Delegate GetGetMovieMatchHandler ()
		{
			if (cb_getMovieMatch == null)
				cb_getMovieMatch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMovieMatch);
			return cb_getMovieMatch;
		}

		static IntPtr n_GetMovieMatch (IntPtr jnienv, IntPtr native__this)
		{
			Com.Welsadex.Sdk.Parser.MatchProvider __this = global::Java.Lang.Object.GetObject<Com.Welsadex.Sdk.Parser.MatchProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MovieMatch);
		}

		public virtual unsafe global::Com.Welsadex.Sdk.Parser.MovieMatch MovieMatch {
			[Register ("getMovieMatch", "()Lcom/welsadex/sdk/parser/MovieMatch;", "GetGetMovieMatchHandler")]
			get {
				if (id_getMovieMatch == IntPtr.Zero)
					id_getMovieMatch = JNIEnv.GetMethodID (class_ref, "getMovieMatch", "()Lcom/welsadex/sdk/parser/MovieMatch;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.MovieMatch> (JNIEnv.CallObjectMethod (Handle, id_getMovieMatch), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.MovieMatch> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMovieMatch", "()Lcom/welsadex/sdk/parser/MovieMatch;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same pattern as AdMatch, for the music result.
		/// </summary>
		static Delegate cb_getMusicMatch;
		static IntPtr id_getMusicMatch;

		static Delegate GetGetMusicMatchHandler ()
		{
			if (cb_getMusicMatch == null)
				cb_getMusicMatch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMusicMatch);
			return cb_getMusicMatch;
		}

		static IntPtr n_GetMusicMatch (IntPtr jnienv, IntPtr native__this)
		{
			Com.Welsadex.Sdk.Parser.MatchProvider __this = global::Java.Lang.Object.GetObject<Com.Welsadex.Sdk.Parser.MatchProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MusicMatch);
		}

		public virtual unsafe global::Com.Welsadex.Sdk.Parser.MusicMatch MusicMatch {
			[Register ("getMusicMatch", "()Lcom/welsadex/sdk/parser/MusicMatch;", "GetGetMusicMatchHandler")]
			get {
				if (id_getMusicMatch == IntPtr.Zero)
					id_getMusicMatch = JNIEnv.GetMethodID (class_ref, "getMusicMatch", "()Lcom/welsadex/sdk/parser/MusicMatch;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.MusicMatch> (JNIEnv.CallObjectMethod (Handle, id_getMusicMatch), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.MusicMatch> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMusicMatch", "()Lcom/welsadex/sdk/parser/MusicMatch;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate and method ID for RawJson, whose result is converted between Java and managed
		/// strings instead of being wrapped as an object.
		/// </summary>
		static Delegate cb_getRawJson;
		static IntPtr id_getRawJson;

		static Delegate GetGetRawJsonHandler ()
		{
			if (cb_getRawJson == null)
				cb_getRawJson = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRawJson);
			return cb_getRawJson;
		}

		static IntPtr n_GetRawJson (IntPtr jnienv, IntPtr native__this)
		{
			Com.Welsadex.Sdk.Parser.MatchProvider __this = global::Java.Lang.Object.GetObject<Com.Welsadex.Sdk.Parser.MatchProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java expects a Java string, so the managed string is copied into a new Java string
			// rather than passed as an object handle.
			return JNIEnv.NewString (__this.RawJson);
		}

		public virtual unsafe string RawJson {
			[Register ("getRawJson", "()Ljava/lang/String;", "GetGetRawJsonHandler")]
			get {
				if (id_getRawJson == IntPtr.Zero)
					id_getRawJson = JNIEnv.GetMethodID (class_ref, "getRawJson", "()Ljava/lang/String;");
				try {

					// GetString converts the returned Java string into a managed string and, under
					// TransferLocalRef, also releases the local reference.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getRawJson), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRawJson", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same pattern as AdMatch, for the live-TV result.
		/// </summary>
		static Delegate cb_getTvLiveMatch;
		static IntPtr id_getTvLiveMatch;

		static Delegate GetGetTvLiveMatchHandler ()
		{
			if (cb_getTvLiveMatch == null)
				cb_getTvLiveMatch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTvLiveMatch);
			return cb_getTvLiveMatch;
		}

		static IntPtr n_GetTvLiveMatch (IntPtr jnienv, IntPtr native__this)
		{
			Com.Welsadex.Sdk.Parser.MatchProvider __this = global::Java.Lang.Object.GetObject<Com.Welsadex.Sdk.Parser.MatchProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TvLiveMatch);
		}

		public virtual unsafe global::Com.Welsadex.Sdk.Parser.TvLiveMatch TvLiveMatch {
			[Register ("getTvLiveMatch", "()Lcom/welsadex/sdk/parser/TvLiveMatch;", "GetGetTvLiveMatchHandler")]
			get {
				if (id_getTvLiveMatch == IntPtr.Zero)
					id_getTvLiveMatch = JNIEnv.GetMethodID (class_ref, "getTvLiveMatch", "()Lcom/welsadex/sdk/parser/TvLiveMatch;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.TvLiveMatch> (JNIEnv.CallObjectMethod (Handle, id_getTvLiveMatch), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.TvLiveMatch> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTvLiveMatch", "()Lcom/welsadex/sdk/parser/TvLiveMatch;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same pattern as AdMatch, for the TV-series result.
		/// </summary>
		static Delegate cb_getTvSeriesMatch;
		static IntPtr id_getTvSeriesMatch;

		static Delegate GetGetTvSeriesMatchHandler ()
		{
			if (cb_getTvSeriesMatch == null)
				cb_getTvSeriesMatch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTvSeriesMatch);
			return cb_getTvSeriesMatch;
		}

		static IntPtr n_GetTvSeriesMatch (IntPtr jnienv, IntPtr native__this)
		{
			Com.Welsadex.Sdk.Parser.MatchProvider __this = global::Java.Lang.Object.GetObject<Com.Welsadex.Sdk.Parser.MatchProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TvSeriesMatch);
		}

		public virtual unsafe global::Com.Welsadex.Sdk.Parser.TvSeriesMatch TvSeriesMatch {
			[Register ("getTvSeriesMatch", "()Lcom/welsadex/sdk/parser/TvSeriesMatch;", "GetGetTvSeriesMatchHandler")]
			get {
				if (id_getTvSeriesMatch == IntPtr.Zero)
					id_getTvSeriesMatch = JNIEnv.GetMethodID (class_ref, "getTvSeriesMatch", "()Lcom/welsadex/sdk/parser/TvSeriesMatch;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.TvSeriesMatch> (JNIEnv.CallObjectMethod (Handle, id_getTvSeriesMatch), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.TvSeriesMatch> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTvSeriesMatch", "()Lcom/welsadex/sdk/parser/TvSeriesMatch;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate and method ID for ModifyResult, the only member here that takes an argument and
		/// returns nothing.
		/// </summary>
		static Delegate cb_modifyResult_Lcom_welsadex_sdk_parser_IMatchResult_;
		static IntPtr id_modifyResult_Lcom_welsadex_sdk_parser_IMatchResult_;

		static Delegate GetModifyResult_Lcom_welsadex_sdk_parser_IMatchResult_Handler ()
		{
			if (cb_modifyResult_Lcom_welsadex_sdk_parser_IMatchResult_ == null)
				cb_modifyResult_Lcom_welsadex_sdk_parser_IMatchResult_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ModifyResult_Lcom_welsadex_sdk_parser_IMatchResult_);
			return cb_modifyResult_Lcom_welsadex_sdk_parser_IMatchResult_;
		}

		/// <summary>
		/// Java calls this with the IMatchResult reference it passed to modifyResult. Both wrappers
		/// are resolved with DoNotTransfer because Java still owns these references for the length
		/// of the call.
		/// </summary>
		static void n_ModifyResult_Lcom_welsadex_sdk_parser_IMatchResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Welsadex.Sdk.Parser.MatchProvider __this = global::Java.Lang.Object.GetObject<Com.Welsadex.Sdk.Parser.MatchProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Welsadex.Sdk.Parser.IMatchResult p0 = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.IMatchResult> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ModifyResult (p0);
		}

		[Register ("modifyResult", "(Lcom/welsadex/sdk/parser/IMatchResult;)V", "GetModifyResult_Lcom_welsadex_sdk_parser_IMatchResult_Handler")]
		public virtual unsafe void ModifyResult (global::Com.Welsadex.Sdk.Parser.IMatchResult p0)
		{
			if (id_modifyResult_Lcom_welsadex_sdk_parser_IMatchResult_ == IntPtr.Zero)
				id_modifyResult_Lcom_welsadex_sdk_parser_IMatchResult_ = JNIEnv.GetMethodID (class_ref, "modifyResult", "(Lcom/welsadex/sdk/parser/IMatchResult;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The argument is passed to Java through its JValue; the array is stack-allocated
				// for one argument to match the single-parameter signature.
				__args [0] = new JValue (p0);

				// The same exact-type test as the getters: a managed subclass reaches this class's
				// Java modifyResult non-virtually, so its own override is not re-entered from
				// Java.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_modifyResult_Lcom_welsadex_sdk_parser_IMatchResult_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "modifyResult", "(Lcom/welsadex/sdk/parser/IMatchResult;)V"), __args);
			} finally {
			}
		}

	}
}
