// Plain stand-in for Android's android.app.Activity as Mono.Android binds it, written from the bindings in 001 and the callers in 002; AndroidHost runs its lifecycle.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1
    }

    /// <summary>
    /// An activity keeps its window (the content view is the child of its decor view), its intent and whether it
    /// has finished. AndroidHost runs its lifecycle on the main looper; the base lifecycle methods tell the
    /// application's registered lifecycle callbacks, as Android's do, and the activity's fragments follow it.
    /// </summary>
    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : ContextWrapper
    {
        internal enum LifeState { Initialized, Created, Started, Resumed, Paused, Stopped, Destroyed }

        Window window;
        FragmentManager fragmentManager;

        public Activity() { }

        public Intent Intent { get; set; }

        public Window Window => window ??= new Window(this);

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager(this);

        public bool IsFinishing { get; private set; }

        /// <summary>Finishing because the host clears it from the stack (ClearTop).</summary>
        internal void MarkFinishing() => IsFinishing = true;

        /// <summary>Where the lifecycle has brought it.</summary>
        internal LifeState State { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) => Tell(c => c.OnActivityCreated(this, savedInstanceState));

        protected virtual void OnStart() => Tell(c => c.OnActivityStarted(this));

        protected virtual void OnRestart() { }

        protected virtual void OnResume() => Tell(c => c.OnActivityResumed(this));

        protected virtual void OnPause() => Tell(c => c.OnActivityPaused(this));

        protected virtual void OnStop() => Tell(c => c.OnActivityStopped(this));

        protected virtual void OnDestroy() => Tell(c => c.OnActivityDestroyed(this));

        static void Tell(Action<Application.IActivityLifecycleCallbacks> call)
        {
            if (Application.Context is Application application)
                foreach (var callback in new List<Application.IActivityLifecycleCallbacks>(application.ActivityLifecycleCallbacks))
                    call(callback);
        }

        internal void PerformCreate(Context baseContext)
        {
            if (baseContext != null)
                AttachBaseContext(baseContext);
            State = LifeState.Created;
            OnCreate(null);
            fragmentManager?.DispatchState();
        }

        internal void PerformStart(bool restart)
        {
            if (restart)
                OnRestart();
            OnStart();
            State = LifeState.Started;
            fragmentManager?.DispatchState();
        }

        internal void PerformResume()
        {
            OnResume();
            State = LifeState.Resumed;
            fragmentManager?.DispatchState();
        }

        internal void PerformPause()
        {
            State = LifeState.Paused;
            fragmentManager?.DispatchState();
            OnPause();
        }

        internal void PerformStop()
        {
            State = LifeState.Stopped;
            fragmentManager?.DispatchState();
            OnStop();
        }

        internal void PerformDestroy()
        {
            State = LifeState.Destroyed;
            fragmentManager?.DispatchState();
            OnDestroy();
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }

        public virtual void OnBackPressed() => Finish();

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        /// <summary>The activity is finishing from now; the host runs the rest of its lifecycle when the main looper next runs.</summary>
        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            AndroidHost.Finish(this);
        }

        /// <summary>Inflates the layout into the window's decor view (through the layout's merge, if it has one).</summary>
        public virtual void SetContentView(int layoutResID)
        {
            var decor = (ViewGroup) Window.DecorView;
            decor.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, decor, true);
        }

        public virtual void SetContentView(View view) => Window.SetContentView(view);

        public bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);

        public View FindViewById(int id) => Window.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Window.FindViewById<T>(id);

        /// <summary>Runs when the main looper is next pumped.</summary>
        public void RunOnUiThread(Action action) => Looper.MainLooper.Enqueue(this, action, action, 0);
    }
}
