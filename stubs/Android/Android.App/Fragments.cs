// Plain stand-in for Android's android.app.Fragment, DialogFragment, Dialog, FragmentManager and FragmentTransaction, written from their callers in 002.
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum DialogFragmentStyle
    {
        Normal = 0,
        NoTitle = 1,
        NoFrame = 2,
        NoInput = 3
    }

    [Register("android/app/Fragment", DoNotGenerateAcw = true)]
    public class Fragment : Java.Lang.Object
    {
        public Fragment() { }

        public Bundle Arguments { get; set; }

        /// <summary>The activity the fragment was shown in, once shown.</summary>
        public Activity Activity { get; internal set; }

        public string Tag { get; internal set; }

        /// <summary>The view OnCreateView made, once the fragment's lifecycle has made it.</summary>
        public View View { get; internal set; }

        public bool IsResumed { get; internal set; }

        public Resources Resources => Activity != null ? Activity.Resources : Resources.System;

        public string GetString(int resId) => Resources.GetString(resId);

        public void StartActivity(Intent intent) => Activity.StartActivity(intent);

        public virtual void OnCreate(Bundle savedInstanceState) { }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnStart() { }

        public virtual void OnResume() { }

        public virtual void OnPause() { }

        public virtual void OnStop() { }

        public virtual void OnDestroyView() { }
    }

    [Register("android/app/DialogFragment", DoNotGenerateAcw = true)]
    public class DialogFragment : Fragment
    {
        Dialog dialog;

        public DialogFragment() { }

        public Dialog Dialog => dialog ??= new Dialog(Activity);

        public bool Cancelable { get; set; } = true;

        public DialogFragmentStyle Style { get; private set; }

        public int Theme { get; private set; }

        public void SetStyle(DialogFragmentStyle style, int theme)
        {
            Style = style;
            Theme = theme;
        }

        /// <summary>Adds the fragment to the transaction under the tag; the commit's id is returned.</summary>
        public int Show(FragmentTransaction transaction, string tag)
        {
            transaction.Add(this, tag);
            return transaction.Commit();
        }

        public void Dismiss() => Activity?.FragmentManager.Remove(this);

        public void DismissAllowingStateLoss() => Dismiss();
    }

    [Register("android/app/Dialog", DoNotGenerateAcw = true)]
    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context)
        {
            Context = context;
            Window = new Window(context);
        }

        public Context Context { get; }

        public Window Window { get; }

        public bool IsShowing { get; private set; }

        public void SetContentView(View view) => Window.SetContentView(view);

        public void Show() => IsShowing = true;

        public void Dismiss() => IsShowing = false;
    }

    /// <summary>Keeps the fragments added to an activity; the stand-in's lifecycle does not run theirs yet.</summary>
    [Register("android/app/FragmentManager", DoNotGenerateAcw = true)]
    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity activity;
        readonly List<Fragment> fragments = new List<Fragment>();
        int commits;

        internal FragmentManager(Activity activity) { this.activity = activity; }

        /// <summary>The fragments added and not removed, oldest first.</summary>
        public IReadOnlyList<Fragment> Fragments => fragments;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal void Add(Fragment fragment, string tag)
        {
            fragment.Activity = activity;
            fragment.Tag = tag;
            fragments.Add(fragment);
        }

        internal void Remove(Fragment fragment) => fragments.Remove(fragment);

        internal int NextCommit() => commits++;
    }

    [Register("android/app/FragmentTransaction", DoNotGenerateAcw = true)]
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<(Fragment fragment, string tag)> added = new List<(Fragment, string)>();

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Add(Fragment fragment, string tag)
        {
            added.Add((fragment, tag));
            return this;
        }

        public int Commit()
        {
            foreach (var (fragment, tag) in added)
                manager.Add(fragment, tag);
            added.Clear();
            return manager.NextCommit();
        }
    }
}
