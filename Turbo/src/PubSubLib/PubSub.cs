/*
 * Keeps an in-process publish/subscribe registry keyed by channel name: callers register JObject
 * callbacks and get back a GUID tag, and Publish invokes every callback on that channel. One
 * static dictionary of subscription lists is shared by all members and guarded by a single lock.
 * Publish copies a channel's list under the lock and runs callbacks outside it, so a callback can
 * subscribe or unsubscribe without changing the list being enumerated. Subscriptions are removed
 * singly by tag or together by owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Turbo;

namespace PubSubLib
{
    public static class PubSub
    {
        /// <summary>
        /// Must be set before a SubscribeOnMainThread callback fires, because the wrapper reads it
        /// when a message arrives, not when subscribing.
        /// </summary>
        public static IDispatchToThread MainThreadDispatcher;

        private static ILog TurboLogger { get { return Log.As; } }

        private static Dictionary<string, List<Subscription>> _channels = new Dictionary<string, List<Subscription>>();

        private static readonly object _channelsLock = new object();

        /// <summary>
        /// Caller must hold _channelsLock; channels are created on first subscription and never
        /// removed, even once their lists are empty.
        /// </summary>
        private static List<Subscription> GetOrCreateChannel(string channel)
        {
            List<Subscription> channelList;

            if (!_channels.ContainsKey(channel))
            {
                channelList = new List<Subscription>();
                _channels.Add(channel, channelList);
            }
            else
            {
                channelList = _channels[channel];
            }

            return channelList;
        }

        private static Subscription CreateSubscription(object owner, string channel, Action<JObject> action)
        {
            var subscription = new Subscription(owner, action);

            lock (_channelsLock)
            {
                List<Subscription> channelList = GetOrCreateChannel(channel);

                channelList.Add(subscription);
            }

            return subscription;
        }

        public static string Subscribe(string channel, Action<JObject> action)
        {
            Subscription subscription = CreateSubscription(null, channel, action);

            return subscription.Tag;
        }

        public static string SubscribeOnMainThread(object owner, string channel, Action<JObject> action)
        {
            // The publishing thread only hands the payload to the dispatcher; where the handler
            // runs is up to the dispatcher.
            Action<JObject> act = delegate(JObject obj)
            {
                MainThreadDispatcher.DispatchToThread(action, obj);
            };
            Subscription subscription = CreateSubscription(owner, channel, act);

            return subscription.Tag;
        }

        public static string Subscribe(object owner, string channel, Action<JObject> action)
        {
            Subscription subscription = CreateSubscription(owner, channel, action);

            return subscription.Tag;
        }

        /// <summary>
        /// Tags are not indexed by channel, so every channel is scanned; ToList copies the list so
        /// Remove can run inside the inner loop.
        /// </summary>
        public static void Unsubscribe(string tag)
        {
            lock (_channelsLock)
            foreach (KeyValuePair<string, List<Subscription>> entry in _channels)
            {
                foreach (Subscription subscription in entry.Value.ToList())
                {
                    if (subscription.Tag == tag)
                    {
                        entry.Value.Remove(subscription);
                    }
                }
            }
        }

        /// <summary>
        /// Owners are compared by reference; Subscribe(channel, action) stores a null owner, so
        /// Unsubscribe(null) removes all of those.
        /// </summary>
        public static void Unsubscribe(object owner)
        {
            lock (_channelsLock)
            foreach (KeyValuePair<string, List<Subscription>> entry in _channels)
            {
                foreach (Subscription subscription in entry.Value.ToList())
                {
                    if (subscription.Owner == owner)
                    {
                        entry.Value.Remove(subscription);
                    }
                }
            }
        }

        /// <summary>
        /// A channel that was never subscribed to logs nothing, while one whose list is now empty
        /// still logs.
        /// </summary>
        public static void Publish(string channel, JObject arg = null)
        {
            List<Subscription> snapshot = null;
            lock (_channelsLock)
            {
                if (_channels.ContainsKey(channel))
                {
                    snapshot = _channels[channel].ToList();
                }
            }
            if (snapshot != null)
            {
                TurboLogger.Info("PubSub Event: " + channel);
                TurboLogger.Info("PubSub Data: " + arg);

                foreach (Subscription sub in snapshot)
                {
                    // Catching per subscriber keeps one failing handler from stopping delivery to
                    // the rest.
                    try
                    {
                        sub.Action(arg);
                    }
                    catch(Exception ex)
                    {
                        TurboLogger.Info("PubSub Publish Unhandled Exception: ");
                        TurboLogger.Info("" + ex);
                    }
                }
            }
        }

    }

    public class Subscription
    {
        public Action<JObject> Action {
            get;
            set;
        }

        public string Tag {
            get;
            set;
        }

        public object Owner {
            get;
            set;
        }

        public Subscription(object owner, Action<JObject> action)
        {
            Action = action;
            // Each subscription gets a fresh GUID, so subscribing the same action twice yields two
            // distinct tags.
            Tag = Guid.NewGuid().ToString();
            Owner = owner;
        }

    }
}
