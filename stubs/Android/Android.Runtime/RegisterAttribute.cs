// Plain stand-in for Android's Android.Runtime.RegisterAttribute, written from the bindings in 001 and 004.
using System;

namespace Android.Runtime
{
    /// <summary>
    /// Names the Java class, method (with its JNI signature) or field a managed member binds; Connector names the
    /// static method that returns the n_ delegate Java calls for an override (JNIEnv.GetNativeCallback reads it).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property
        | AttributeTargets.Constructor | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }

        public RegisterAttribute(string name, string signature, string connector) : this(name)
        {
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }
}
