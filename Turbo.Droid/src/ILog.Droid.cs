/*
 * Implements ILog by forwarding each level to Android's Log under the tag fixed at construction.
 * Warning maps to Log.Warn.
 */
using Android.Util;

using System;
using Java.Lang;


namespace Turbo.Droid
{
    using Log = Android.Util.Log;

    public class DroidLogger : ILog
    {
        readonly string tag;

        public DroidLogger(string tag)
        {
            this.tag = tag;
        }

        public void Info(string msg)
        {
            Log.Info(tag, msg);
        }

        public void Debug(string msg)
        {
            Log.Debug(tag, msg);
        }

        public void Warning(string msg)
        {
            Log.Warn(tag, msg);
        }

        public void Error(string msg, System.Exception e)
        {
            // The .NET exception is wrapped as a Java Throwable, so logcat prints its stack trace
            // with the message.
            Log.Error(tag, Throwable.FromException(e), msg);
        }

        public void Verbose(string msg)
        {
            Log.Verbose(tag, msg);
        }
    }	
}
