// Plain stand-in for Java's java.lang.CharSequence as Mono.Android binds it (ICharSequence), written from TextView.TextFormatted's callers in 002.
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/CharSequence", DoNotGenerateAcw = true)]
    public interface ICharSequence : IJavaObject
    {
    }
}
