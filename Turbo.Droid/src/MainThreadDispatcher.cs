/*
 * Runs JSON callbacks on Android's main thread by posting them to a Handler bound to the main
 * Looper. DispatchToThread returns at once, and the action runs later on that thread.
 */
using System;
using Newtonsoft.Json.Linq;
using PubSubLib;
using Android.OS;

namespace Turbo.Droid
{
    public class MainThreadDispatcher : IDispatchToThread
    {
        Handler mainLooper;

        public MainThreadDispatcher()
        {
            mainLooper = new Handler(Looper.MainLooper);
        }

        public void DispatchToThread(Action<JObject> action, JObject obj)
        {
            mainLooper.Post(() => {
                action.Invoke(obj);
            });
        }
    }
}
