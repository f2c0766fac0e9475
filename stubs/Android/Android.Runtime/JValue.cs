// Plain stand-in for Android's Android.Runtime.JValue, written from the argument buffers of the bindings in 001 and 004.
using System;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    /// <summary>One JNI argument; the call log keeps copies, read back through Z, I, J, D and L.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] readonly bool z;
        [FieldOffset(0)] readonly int i;
        [FieldOffset(0)] readonly long j;
        [FieldOffset(0)] readonly double d;
        [FieldOffset(0)] readonly IntPtr l;

        public JValue(bool value) : this() { z = value; }
        public JValue(int value) : this() { i = value; }
        public JValue(long value) : this() { j = value; }
        public JValue(double value) : this() { d = value; }
        public JValue(IntPtr value) : this() { l = value; }
        /// <summary>A peer goes to Java as its handle, null as the null handle.</summary>
        public JValue(IJavaObject value) : this(value == null ? IntPtr.Zero : value.Handle) { }

        public bool Z => z;
        public int I => i;
        public long J => j;
        public double D => d;
        public IntPtr L => l;
    }
}
