// Plain stand-in for Java's java.lang.Integer as Mono.Android binds it, written from the int conversions of Java.Lang.Object that 002 uses (View.Tag holding a position).
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Integer", DoNotGenerateAcw = true)]
    public sealed class Integer : Object
    {
        readonly int value;

        public Integer(int value) { this.value = value; }

        public int IntValue() => value;

        public override string ToString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
