// Plain stand-in for Android's android.content.SharedPreferences (ISharedPreferences), written from its callers in 002: values kept in memory for the process.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/SharedPreferences", DoNotGenerateAcw = true)]
    public interface ISharedPreferences : IJavaObject
    {
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
    }

    /// <summary>An in-memory store; the host or a preference screen's stand-in calls set its values.</summary>
    public sealed class MemorySharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>Host call: sets a value, as the preference screen or an editor would.</summary>
        public void Put(string key, object value)
        {
            lock (values)
                values[key] = value;
        }

        object Get(string key)
        {
            lock (values)
                return values.TryGetValue(key, out var value) ? value : null;
        }

        public string GetString(string key, string defValue) => Get(key) is string value ? value : defValue;

        public bool GetBoolean(string key, bool defValue) => Get(key) is bool value ? value : defValue;
    }
}
