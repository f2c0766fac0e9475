/*
 * Contract for running an action with its JObject argument on a thread the implementation picks.
 */
using System;
using System.Collections.Concurrent;

using Newtonsoft.Json.Linq;

namespace PubSubLib
{
    public interface IDispatchToThread
    {
        void DispatchToThread(Action<JObject> action, JObject obj);

    }
}
