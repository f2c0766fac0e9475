// Plain stand-in for Android's Android.Runtime.ResourceIdManager, written from the Resource designer classes that call it.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// On Android this gives library resource ids the values the app was packaged with; here nothing is packaged,
        /// so the designer constants already are the ids and there is nothing to update.
        /// </summary>
        public static void UpdateIdValues() { }
    }
}
