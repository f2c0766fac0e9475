// Plain stand-in for Android's android.preference PreferenceFragment, PreferenceManager and Preference, written from their callers in 002: preference XML is not read; a preference is made for each key asked for, and the values live in one in-memory store.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Preferences
{
    [Register("android/preference/PreferenceFragment", DoNotGenerateAcw = true)]
    public abstract class PreferenceFragment : Android.App.Fragment
    {
        readonly Dictionary<string, Preference> preferences = new Dictionary<string, Preference>();

        protected PreferenceFragment() { }

        public PreferenceManager PreferenceManager { get; } = new PreferenceManager();

        /// <summary>The preferences XML resource given (not read yet).</summary>
        public int PreferencesResource { get; private set; }

        public void AddPreferencesFromResource(int preferencesResId) => PreferencesResource = preferencesResId;

        /// <summary>The list the preferences would be shown in (empty: preferences are not shown).</summary>
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState) =>
            new Android.Widget.ListView(inflater.Context);

        public Preference FindPreference(string key)
        {
            if (!preferences.TryGetValue(key, out var preference))
                preferences[key] = preference = new Preference(key);
            return preference;
        }
    }

    [Register("android/preference/PreferenceManager", DoNotGenerateAcw = true)]
    public class PreferenceManager : Java.Lang.Object
    {
        static readonly MemorySharedPreferences defaults = new MemorySharedPreferences();

        internal PreferenceManager() { }

        /// <summary>The app's default preferences: one store for the process.</summary>
        public ISharedPreferences SharedPreferences => defaults;

        /// <summary>The same store, as the host (a tester editing the preference screen) reaches it.</summary>
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => defaults;
    }

    [Register("android/preference/Preference", DoNotGenerateAcw = true)]
    public class Preference : Java.Lang.Object
    {
        internal Preference(string key) { Key = key; }

        public string Key { get; }

        public string Summary { get; set; }

        public event EventHandler<PreferenceChangeEventArgs> PreferenceChange;

        public event EventHandler<PreferenceClickEventArgs> PreferenceClick;

        /// <summary>Stand-in call, as a tap would: raises PreferenceClick.</summary>
        public void PerformClick() => PreferenceClick?.Invoke(this, new PreferenceClickEventArgs(true, this));

        public class PreferenceChangeEventArgs : EventArgs
        {
            public PreferenceChangeEventArgs(bool handled, Preference preference, Java.Lang.Object newValue)
            {
                Handled = handled;
                Preference = preference;
                NewValue = newValue;
            }

            public bool Handled { get; set; }

            public Preference Preference { get; }

            public Java.Lang.Object NewValue { get; }
        }

        public class PreferenceClickEventArgs : EventArgs
        {
            public PreferenceClickEventArgs(bool handled, Preference preference)
            {
                Handled = handled;
                Preference = preference;
            }

            public bool Handled { get; set; }

            public Preference Preference { get; }
        }
    }
}
