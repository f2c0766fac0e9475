// Plain stand-in for the Calligraphy component (custom fonts), written from its callers in 002: no font is applied, the wrapper only wraps.
using Android.Content;

namespace Calligraphy
{
    public class CalligraphyContextWrapper : ContextWrapper
    {
        CalligraphyContextWrapper(Context @base) : base(@base) { }

        public static ContextWrapper Wrap(Context @base) => new CalligraphyContextWrapper(@base);
    }
}
