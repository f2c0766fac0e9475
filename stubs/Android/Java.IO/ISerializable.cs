// Plain stand-in for Java's java.io.Serializable as Mono.Android binds it, written from the classes in 001 that implement it.
using Android.Runtime;

namespace Java.IO
{
    [Register("java/io/Serializable", DoNotGenerateAcw = true)]
    public interface ISerializable : IJavaObject
    {
    }
}
