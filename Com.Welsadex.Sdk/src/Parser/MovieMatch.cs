/*
 * Wraps a Java MovieMatch object, a match result with a title, poster, segment, match type and
 * elapsed time, so .NET code can read it and subclass it. Calls from .NET go through each
 * accessor, which looks up a JNI method ID once, caches it in a static field and invokes the Java
 * method on this wrapper's Handle. Calls from Java come in through the static n_ methods, which
 * each Register attribute reaches by naming a handler that builds and caches the delegate. Each n_
 * method finds the managed wrapper for the native pointer and forwards to the virtual member, so a
 * managed override answers Java callers too. The only shared state is the static class reference
 * and these per-method ID and delegate caches.
 */
using Android.Runtime;
using System;
using System.Text;

namespace Com.Welsadex.Sdk.Parser
{
    /// <summary>
    /// This class is the result of matching a movie.
	/// This class contains info about retrieved movies.
	/// </summary>
    [global::Android.Runtime.Register ("com/welsadex/sdk/parser/MovieMatch", DoNotGenerateAcw=true)]
    public class MovieMatch : global::Java.Lang.Object, global::Com.Welsadex.Sdk.Parser.IRecordedMatchResult, global::Com.Welsadex.Sdk.Parser.IMatchResult, global::Java.IO.ISerializable {

        /// <summary>
        /// Global reference to the Java class, filled by JNIEnv.FindClass the first time class_ref
        /// is read and reused after that.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Method ID of the Java no-argument constructor, looked up on the first base-class
        /// construction and reused by later ones.
        /// </summary>
        static IntPtr id_ctor;

        /// <summary>
        /// Each Java method has two caches: a delegate built on first request by its Get...Handler
        /// method, and a method ID looked up on first call from .NET. The getter and setter of the
        /// elapsed time each have their own.
        /// </summary>
        static Delegate cb_getElapstedTimeFromStart;
        static Delegate cb_setElapstedTimeFromStart_J;
        static IntPtr id_getElapstedTimeFromStart;
        static IntPtr id_setElapstedTimeFromStart_J;

        static Delegate cb_getPoster;
        static IntPtr id_getPoster;

        static Delegate cb_getSegment;
        static IntPtr id_getSegment;

        static Delegate cb_getTitle;
        static IntPtr id_getTitle;

        static Delegate cb_getType;
        static IntPtr id_getType;

        static Delegate cb_setPoster_Ljava_lang_String_;
        static IntPtr id_setPoster_Ljava_lang_String_;

        static Delegate cb_setSegment_I;
        static IntPtr id_setSegment_I;

        static Delegate cb_setTitle_Ljava_lang_String_;
        static IntPtr id_setTitle_Ljava_lang_String_;

        static Delegate cb_setType_Lcom_welsadex_sdk_parser_EMatchType_;
        static IntPtr id_setType_Lcom_welsadex_sdk_parser_EMatchType_;

        /// <summary>
        /// Passing java_class_handle by ref makes FindClass resolve the class once and return the
        /// cached reference on every later read.
        /// </summary>
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("com/welsadex/sdk/parser/MovieMatch", ref java_class_handle); }
        }

        /// <summary>
        /// Every accessor compares GetType() with ThresholdType to tell a plain MovieMatch from a
        /// managed subclass, and uses ThresholdClass as the class for nonvirtual calls.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (MovieMatch); }
        }

        /// <summary>
        /// Wraps a Java object that already exists; transfer decides whether the wrapper takes over
        /// the reference or leaves it with the caller.
        /// </summary>
        protected MovieMatch (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        [Register (".ctor", "()V", "")]
        public MovieMatch ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Handle is already set when Java created this peer itself, and returning here keeps a
            // second Java object from being made.
            if (Handle != IntPtr.Zero)
                return;

            // A managed subclass needs a Java object of its own Java type, which is found from
            // GetType(), so that Java calls on it reach the managed overrides.
            if (GetType () != typeof (MovieMatch)) {
                SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "()V");
                return;
            }

            // For the exact base type, the constructor is called through the cached ID on the
            // MovieMatch class.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
            // StartCreateInstance returns a local reference that the wrapper takes over through
            // TransferLocalRef, and FinishCreateInstance then runs the Java constructor on it.
            SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
        }

        /// <summary>
        /// Named in the Register attribute on the getter; the delegate is created once and kept in
        /// a static field so it stays reachable while Java holds it.
        /// </summary>
        static Delegate GetGetElapstedTimeFromStartHandler ()
        {
            if (cb_getElapstedTimeFromStart == null)
                cb_getElapstedTimeFromStart = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetElapstedTimeFromStart);
            return cb_getElapstedTimeFromStart;
        }

        /// <summary>
        /// Java calls this when it reads the elapsed time; DoNotTransfer is used because the caller
        /// still owns native__this.
        /// </summary>
        static long n_GetElapstedTimeFromStart (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MovieMatch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ElapstedTimeFromStart;
        }

        static Delegate GetSetElapstedTimeFromStart_JHandler ()
        {
            if (cb_setElapstedTimeFromStart_J == null)
                cb_setElapstedTimeFromStart_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetElapstedTimeFromStart_J);
            return cb_setElapstedTimeFromStart_J;
        }

        static void n_SetElapstedTimeFromStart_J (IntPtr jnienv, IntPtr native__this, long value)
        {
            var __this = global::Java.Lang.Object.GetObject<MovieMatch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ElapstedTimeFromStart = value;
        }

        /// <summary>
        /// Retrieves the elapsed time since the matching begins.
        /// </summary>
        public virtual unsafe long ElapstedTimeFromStart {
            [Register ("getElapstedTimeFromStart", "()J", "GetGetElapstedTimeFromStartHandler")]
            get {
                if (id_getElapstedTimeFromStart == IntPtr.Zero)
                    id_getElapstedTimeFromStart = JNIEnv.GetMethodID (class_ref, "getElapstedTimeFromStart", "()J");
                // A plain MovieMatch uses a virtual call. A subclass calls the MovieMatch
                // implementation nonvirtually, because a virtual call would come back into its own
                // override and recurse if that override calls base. The nonvirtual method ID is
                // looked up on every call rather than cached.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallLongMethod (Handle, id_getElapstedTimeFromStart);
                return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getElapstedTimeFromStart", "()J"));
            }
            [Register ("setElapstedTimeFromStart", "(J)V", "GetSetElapstedTimeFromStart_JHandler")]
            set {
                if (id_setElapstedTimeFromStart_J == IntPtr.Zero)
                    id_setElapstedTimeFromStart_J = JNIEnv.GetMethodID (class_ref, "setElapstedTimeFromStart", "(J)V");
                // The long goes into a single JValue on the stack, which matches the one J
                // parameter of the (J)V signature.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (value);
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (Handle, id_setElapstedTimeFromStart_J, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setElapstedTimeFromStart", "(J)V"), __args);
            }
        }

        static Delegate GetGetPosterHandler ()
        {
            if (cb_getPoster == null)
                cb_getPoster = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPoster);
            return cb_getPoster;
        }

        /// <summary>
        /// Java calls this when it reads the poster; the result of the managed getter is copied
        /// into a new Java string and returned to Java as a local reference.
        /// </summary>
        static IntPtr n_GetPoster (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MovieMatch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Poster);
        }

        /// <summary>
        /// Retrieves the poster of the matched movie.
        /// </summary>
        public virtual string Poster {
            [Register ("getPoster", "()Ljava/lang/String;", "GetGetPosterHandler")]
            get {
                if (id_getPoster == IntPtr.Zero)
                    id_getPoster = JNIEnv.GetMethodID (class_ref, "getPoster", "()Ljava/lang/String;");
                // TransferLocalRef lets GetString release the local reference it is given once the
                // string has been copied into managed memory.
                if (GetType () == ThresholdType)
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getPoster), JniHandleOwnership.TransferLocalRef);
                return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPoster", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetSegmentHandler ()
        {
            if (cb_getSegment == null)
                cb_getSegment = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSegment);
            return cb_getSegment;
        }

        /// <summary>
        /// Returns the managed Segment, so an override's value is what Java sees.
        /// </summary>
        static int n_GetSegment (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MovieMatch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Segment;
        }

        /// <summary>
        /// Retrieves the current segment in the matched movie.
        /// </summary>
        public virtual int Segment {
            [Register ("getSegment", "()I", "GetGetSegmentHandler")]
            get {
                // Same dispatch as the other getters: the cached ID is used for the exact type,
                // and a nonvirtual call on ThresholdClass is made for a subclass.
                if (id_getSegment == IntPtr.Zero)
                    id_getSegment = JNIEnv.GetMethodID (class_ref, "getSegment", "()I");
                if (GetType () == ThresholdType)
                    return JNIEnv.CallIntMethod (Handle, id_getSegment);
                return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSegment", "()I"));
            }
        }

        static Delegate GetGetTitleHandler ()
        {
            if (cb_getTitle == null)
                cb_getTitle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTitle);
            return cb_getTitle;
        }

        /// <summary>
        /// Java calls this when it reads the title; as with the poster, the managed string is
        /// turned into a new Java string for the caller.
        /// </summary>
        static IntPtr n_GetTitle (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MovieMatch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Title);
        }

        /// <summary>
        /// Retrieves the title of the matched movie.
        /// </summary>
        public virtual string Title {
            [Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler")]
            get {
                if (id_getTitle == IntPtr.Zero)
                    id_getTitle = JNIEnv.GetMethodID (class_ref, "getTitle", "()Ljava/lang/String;");
                if (GetType () == ThresholdType)
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getTitle), JniHandleOwnership.TransferLocalRef);
                return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTitle", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetTypeHandler ()
        {
            if (cb_getType == null)
                cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
            return cb_getType;
        }

        /// <summary>
        /// ToLocalJniHandle hands Java a local reference to the Java object behind the managed
        /// EMatchType.
        /// </summary>
        static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MovieMatch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Type);
        }

        /// <summary>
        /// Retrieves the matching type.
        /// </summary>
        public virtual global::Com.Welsadex.Sdk.Parser.EMatchType Type {
            [Register ("getType", "()Lcom/welsadex/sdk/parser/EMatchType;", "GetGetTypeHandler")]
            get {
                if (id_getType == IntPtr.Zero)
                    id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Lcom/welsadex/sdk/parser/EMatchType;");
                // GetObject gives back the managed EMatchType wrapper for the returned reference
                // and takes over that local reference.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType> (JNIEnv.CallObjectMethod (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
                return global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Lcom/welsadex/sdk/parser/EMatchType;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetSetPoster_Ljava_lang_String_Handler ()
        {
            if (cb_setPoster_Ljava_lang_String_ == null)
                cb_setPoster_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPoster_Ljava_lang_String_);
            return cb_setPoster_Ljava_lang_String_;
        }

        /// <summary>
        /// Java calls this when it sets the poster; the string is copied with DoNotTransfer because
        /// Java still owns native_poster, and the value then goes through the virtual SetPoster.
        /// </summary>
        static void n_SetPoster_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_poster)
        {
            var __this = global::Java.Lang.Object.GetObject<MovieMatch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var poster = JNIEnv.GetString (native_poster, JniHandleOwnership.DoNotTransfer);
            __this.SetPoster (poster);
        }

        /// <summary>
        /// Protected, so the public Poster property stays read-only and only subclasses or Java
        /// code can change the poster.
        /// </summary>
        [Register ("setPoster", "(Ljava/lang/String;)V", "GetSetPoster_Ljava_lang_String_Handler")]
        protected virtual unsafe void SetPoster (string poster)
        {
            if (id_setPoster_Ljava_lang_String_ == IntPtr.Zero)
                id_setPoster_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setPoster", "(Ljava/lang/String;)V");
            // The new Java string is a local reference, and the finally block deletes it even if
            // the Java call throws, so repeated calls do not fill the local reference table.
            IntPtr native_poster = JNIEnv.NewString (poster);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_poster);
                // The same split between virtual and nonvirtual calls as in the getters keeps a
                // subclass override from recursing when it calls base.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (Handle, id_setPoster_Ljava_lang_String_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPoster", "(Ljava/lang/String;)V"), __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_poster);
            }
        }

        static Delegate GetSetSegment_IHandler ()
        {
            if (cb_setSegment_I == null)
                cb_setSegment_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSegment_I);
            return cb_setSegment_I;
        }

        /// <summary>
        /// Receives the int from Java and forwards it to the virtual SetSegment, so a subclass
        /// override sees calls made from Java.
        /// </summary>
        static void n_SetSegment_I (IntPtr jnienv, IntPtr native__this, int segment)
        {
            var __this = global::Java.Lang.Object.GetObject<MovieMatch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetSegment (segment);
        }

        /// <summary>
        /// Protected like the other setters, so Segment can be changed only by subclasses or from
        /// the Java side.
        /// </summary>
        [Register ("setSegment", "(I)V", "GetSetSegment_IHandler")]
        protected virtual unsafe void SetSegment (int segment)
        {
            if (id_setSegment_I == IntPtr.Zero)
                id_setSegment_I = JNIEnv.GetMethodID (class_ref, "setSegment", "(I)V");
            // An int needs no local reference, so unlike the string setters there is nothing to
            // delete afterwards.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (segment);
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, id_setSegment_I, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSegment", "(I)V"), __args);
        }

        static Delegate GetSetTitle_Ljava_lang_String_Handler ()
        {
            if (cb_setTitle_Ljava_lang_String_ == null)
                cb_setTitle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTitle_Ljava_lang_String_);
            return cb_setTitle_Ljava_lang_String_;
        }

        /// <summary>
        /// Java calls this when it sets the title; the Java string is copied without taking
        /// ownership and passed to the virtual SetTitle.
        /// </summary>
        static void n_SetTitle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_title)
        {
            var __this = global::Java.Lang.Object.GetObject<MovieMatch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var title = JNIEnv.GetString (native_title, JniHandleOwnership.DoNotTransfer);
            __this.SetTitle (title);
        }

        [Register ("setTitle", "(Ljava/lang/String;)V", "GetSetTitle_Ljava_lang_String_Handler")]
        protected virtual unsafe void SetTitle (string title)
        {
            if (id_setTitle_Ljava_lang_String_ == IntPtr.Zero)
                id_setTitle_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTitle", "(Ljava/lang/String;)V");
            // The title follows the same pattern as the poster: a local string reference is made
            // for the call and deleted in the finally block.
            IntPtr native_title = JNIEnv.NewString (title);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_title);
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (Handle, id_setTitle_Ljava_lang_String_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTitle", "(Ljava/lang/String;)V"), __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_title);
            }
        }

        static Delegate GetSetType_Lcom_welsadex_sdk_parser_EMatchType_Handler ()
        {
            if (cb_setType_Lcom_welsadex_sdk_parser_EMatchType_ == null)
                cb_setType_Lcom_welsadex_sdk_parser_EMatchType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetType_Lcom_welsadex_sdk_parser_EMatchType_);
            return cb_setType_Lcom_welsadex_sdk_parser_EMatchType_;
        }

        /// <summary>
        /// Java calls this when it sets the match type; the argument is wrapped as an EMatchType
        /// without taking ownership, because the Java caller keeps it.
        /// </summary>
        static void n_SetType_Lcom_welsadex_sdk_parser_EMatchType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_type)
        {
            var __this = global::Java.Lang.Object.GetObject<MovieMatch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var type = global::Java.Lang.Object.GetObject<global::Com.Welsadex.Sdk.Parser.EMatchType> (native_type, JniHandleOwnership.DoNotTransfer);
            __this.SetType (type);
        }

        [Register ("setType", "(Lcom/welsadex/sdk/parser/EMatchType;)V", "GetSetType_Lcom_welsadex_sdk_parser_EMatchType_Handler")]
        protected virtual unsafe void SetType (global::Com.Welsadex.Sdk.Parser.EMatchType type)
        {
            if (id_setType_Lcom_welsadex_sdk_parser_EMatchType_ == IntPtr.Zero)
                id_setType_Lcom_welsadex_sdk_parser_EMatchType_ = JNIEnv.GetMethodID (class_ref, "setType", "(Lcom/welsadex/sdk/parser/EMatchType;)V");
            JValue* __args = stackalloc JValue [1];
            // JValue takes the Java handle of the EMatchType wrapper, so no new reference is
            // created and none needs deleting.
            __args [0] = new JValue (type);
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, id_setType_Lcom_welsadex_sdk_parser_EMatchType_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setType", "(Lcom/welsadex/sdk/parser/EMatchType;)V"), __args);
        }
    }
}
