// Plain stand-in for the Plugin.CurrentActivity component, written from its callers in 002: it keeps the activity it is told is current.
namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Android.App.Activity Activity { get; set; }
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();

        sealed class CurrentActivityImplementation : ICurrentActivity
        {
            public Android.App.Activity Activity { get; set; }
        }
    }
}
