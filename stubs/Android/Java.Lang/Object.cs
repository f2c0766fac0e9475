// Plain stand-in for Java's java.lang.Object as Mono.Android binds it (Java.Lang.Object), written from the bindings in 001 and 004.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>
    /// The managed peer of a Java object. A peer registers under its handle, so a handle that belongs to a live
    /// managed object gives that object back (this is how an n_ callback finds the override to run).
    /// </summary>
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject
    {
        static readonly Dictionary<IntPtr, WeakReference<IJavaObject>> peers = new Dictionary<IntPtr, WeakReference<IJavaObject>>();

        /// <summary>A managed object made from C# gets its Java object at once, of the Java class of its type.</summary>
        public Object()
        {
            SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V"), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, "()V");
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Object");

        protected virtual Type ThresholdType => typeof(Object);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            if (value != IntPtr.Zero)
                RegisterPeer(value, this);
        }

        /// <summary>
        /// The registered peer of the handle if it is a T, else a new peer made through the (IntPtr,
        /// JniHandleOwnership) constructor of T, or of its Invoker type when T is an interface or abstract class.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (peers)
                if (peers.TryGetValue(handle, out var weak) && weak.TryGetTarget(out var peer) && peer is T known)
                    return known;
            var type = typeof(T);
            if (type.IsInterface || type.IsAbstract)
                type = type.Assembly.GetType(type.FullName + "Invoker")
                    ?? throw new NotSupportedException("No invoker type for " + typeof(T).FullName);
            try
            {
                return (T) Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, new object[] { handle, transfer }, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            GetObject<T>(handle, transfer);

        internal static void RegisterPeer(IntPtr handle, IJavaObject peer)
        {
            lock (peers)
                peers[handle] = new WeakReference<IJavaObject>(peer);
        }

        internal static void UnregisterPeer(IntPtr handle, IJavaObject peer)
        {
            lock (peers)
                if (peers.TryGetValue(handle, out var weak) && weak.TryGetTarget(out var known) && known == peer)
                    peers.Remove(handle);
        }

        /// <summary>An int handed to Java is boxed as a java.lang.Integer.</summary>
        public static implicit operator Object(int value) => new Integer(value);

        public static explicit operator int(Object value) =>
            value is Integer integer ? integer.IntValue() : throw new InvalidCastException("Not a java.lang.Integer");

        public void Dispose()
        {
            Dispose(true);
            UnregisterPeer(Handle, this);
            Handle = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }
}
