// Plain stand-in for Android's android.app.Fragment, DialogFragment, Dialog, FragmentManager and FragmentTransaction, written from their callers in 002: a committed transaction runs on the main looper, and an added fragment follows its activity's lifecycle.
using System;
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

        /// <summary>The activity the fragment was added to, once added.</summary>
        public Activity Activity { get; internal set; }

        public string Tag { get; internal set; }

        /// <summary>The view OnCreateView made, from when the fragment is created until its view is destroyed.</summary>
        public View View { get; internal set; }

        public bool IsResumed { get; internal set; }

        /// <summary>Whether it is added to an activity.</summary>
        public bool IsAdded => Activity != null;

        /// <summary>How far the lifecycle has brought it: 0 not created, 1 created (with its view), 2 started, 3 resumed.</summary>
        internal int State;

        internal ViewGroup Container;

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

        /// <summary>Runs the lifecycle up or down to the state (-1: destroyed and detached).</summary>
        internal void MoveTo(int target)
        {
            while (State < target && Activity != null)
            {
                if (State == 0)
                {
                    OnCreate(null);
                    PerformCreateView();
                }
                else if (State == 1)
                    OnStart();
                else
                {
                    OnResume();
                    IsResumed = true;
                }
                State++;
            }
            while (State > Math.Max(target, 0))
            {
                if (State == 3)
                {
                    IsResumed = false;
                    OnPause();
                }
                else if (State == 2)
                    OnStop();
                else
                {
                    OnDestroyView();
                    View = null;
                }
                State--;
            }
            if (target < 0)
                Activity = null;
        }

        internal virtual void PerformCreateView() => View = OnCreateView(LayoutInflater.From(Activity), Container, null);
    }

    /// <summary>Its dialog is made after OnCreate, holds the view of OnCreateView, shows on start and goes on dismiss.</summary>
    [Register("android/app/DialogFragment", DoNotGenerateAcw = true)]
    public class DialogFragment : Fragment
    {
        public DialogFragment() { }

        /// <summary>The dialog OnCreateDialog made, once the fragment is created.</summary>
        public Dialog Dialog { get; private set; }

        public bool Cancelable { get; set; } = true;

        public DialogFragmentStyle Style { get; private set; }

        public int Theme { get; private set; }

        public void SetStyle(DialogFragmentStyle style, int theme)
        {
            Style = style;
            Theme = theme;
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        internal override void PerformCreateView()
        {
            Dialog = OnCreateDialog(null);
            base.PerformCreateView();
            if (View != null)
                Dialog.SetContentView(View);
        }

        public override void OnStart() => Dialog?.Show();

        public override void OnStop() => Dialog?.Hide();

        public override void OnDestroyView() => Dialog?.Dismiss();

        /// <summary>Adds the fragment to the transaction under the tag and commits it; the commit's id is returned.</summary>
        public int Show(FragmentTransaction transaction, string tag)
        {
            transaction.Add(this, tag);
            return transaction.Commit();
        }

        /// <summary>The dialog goes at once; the fragment is removed when the main looper next runs.</summary>
        public void Dismiss()
        {
            Dialog?.Dismiss();
            Activity?.FragmentManager.BeginTransaction().Remove(this).Commit();
        }

        public void DismissAllowingStateLoss() => Dismiss();
    }

    /// <summary>A dialog shows its window over its activity until dismissed (the host lists the texts of those showing).</summary>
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

        public void Show()
        {
            IsShowing = true;
            AndroidHost.DialogShown(this);
        }

        public void Hide() => IsShowing = false;

        /// <summary>Raised once the dialog is dismissed, however it goes.</summary>
        public event EventHandler DismissEvent;

        public void Dismiss()
        {
            IsShowing = false;
            AndroidHost.DialogDismissed(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Keeps the fragments added to an activity and brings each to its activity's state.</summary>
    [Register("android/app/FragmentManager", DoNotGenerateAcw = true)]
    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity activity;
        readonly List<Fragment> fragments = new List<Fragment>();
        int commits;

        internal FragmentManager(Activity activity) { this.activity = activity; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        /// <summary>The fragment state that the activity's state allows.</summary>
        int Target => activity.State switch
        {
            Activity.LifeState.Initialized => 0,
            Activity.LifeState.Created or Activity.LifeState.Stopped => 1,
            Activity.LifeState.Started or Activity.LifeState.Paused => 2,
            Activity.LifeState.Resumed => 3,
            _ => -1
        };

        internal void Run(List<(Fragment fragment, string tag, bool remove)> ops)
        {
            foreach (var (fragment, tag, remove) in ops)
            {
                if (remove)
                {
                    if (fragments.Remove(fragment))
                        fragment.MoveTo(-1);
                }
                else if (activity.State != Activity.LifeState.Destroyed && !fragments.Contains(fragment))
                {
                    fragment.Activity = activity;
                    fragment.Tag = tag;
                    fragments.Add(fragment);
                    fragment.MoveTo(Target);
                }
            }
        }

        /// <summary>A fragment of a layout: added, created and given its view at once; its view is returned.</summary>
        internal View AddFromLayout(Fragment fragment, string tag, ViewGroup container)
        {
            fragment.Activity = activity;
            fragment.Tag = tag;
            fragment.Container = container;
            fragments.Add(fragment);
            fragment.MoveTo(Math.Max(1, Target));
            return fragment.View;
        }

        /// <summary>Brings every fragment to the activity's state (from the activity's lifecycle).</summary>
        internal void DispatchState()
        {
            var target = Target;
            foreach (var fragment in fragments.ToArray())
                fragment.MoveTo(target);
            if (target < 0)
                fragments.Clear();
        }

        internal int NextCommit() => commits++;
    }

    /// <summary>Its adds and removes run when the main looper next runs after the commit.</summary>
    [Register("android/app/FragmentTransaction", DoNotGenerateAcw = true)]
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<(Fragment fragment, string tag, bool remove)> ops = new List<(Fragment, string, bool)>();

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Add(Fragment fragment, string tag)
        {
            ops.Add((fragment, tag, false));
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            ops.Add((fragment, null, true));
            return this;
        }

        public int Commit()
        {
            var run = new List<(Fragment, string, bool)>(ops);
            ops.Clear();
            Looper.MainLooper.Enqueue(manager, null, () => manager.Run(run), 0);
            return manager.NextCommit();
        }
    }
}
