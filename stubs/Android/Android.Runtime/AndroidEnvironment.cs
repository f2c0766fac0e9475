// Plain stand-in for Mono.Android's Android.Runtime.AndroidEnvironment, written from what the HockeyApp stand-in needs: the
// event for an exception that the app's code doesn't catch on the main thread.
using System;

namespace Android.Runtime
{
    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception exception) { Exception = exception; }

        public Exception Exception { get; }
    }

    public static class AndroidEnvironment
    {
        /// <summary>Raised on the main thread, before the exception ends the app, for an exception that escapes work run by the main looper.</summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        internal static void RaiseUnhandled(Exception exception) => UnhandledExceptionRaiser?.Invoke(null, new RaiseThrowableEventArgs(exception));
    }
}
