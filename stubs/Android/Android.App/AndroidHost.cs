// Plain stand-in for the part of Android that runs an app (the activity manager and the app's main thread): where the app's resources are, its Application, the back stack of its activities and their lifecycle on the main looper, and what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// Host calls (for the launcher and the tests). An activity is made when it is started and its lifecycle runs on
    /// the main looper: the front one is paused, the new one created, started and resumed, then the one below
    /// stopped. ActivityFlags.ClearTop with an instance of the same type in the stack finishes that instance and all
    /// above it, and the new instance takes its place (an activity of the standard launch mode is made again, as on
    /// Android); ActivityFlags.ReorderToFront brings the running instance of the type to the top instead. Finish
    /// pauses the activity, brings the one below back (restart, start, resume), then stops and destroys it.
    /// Everything here is called on the thread that pumps the main looper, except StartActivity and Finish, which may
    /// come from any thread.
    /// </summary>
    public static class AndroidHost
    {
        static readonly object gate = new object();
        static readonly List<Activity> stack = new List<Activity>();
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly List<Intent> sent = new List<Intent>();
        static readonly object owner = new object();
        static Activity lastFront;
        static int generation;

        /// <summary>The app's Resources folder (layout/, values/, ...).</summary>
        public static string ResourcesDir { get; private set; }

        /// <summary>The app's Assets folder.</summary>
        public static string AssetsDir { get; private set; }

        /// <summary>The app's generated Resource class.</summary>
        public static Type ResourceClass { get; private set; }

        /// <summary>Says where the app's resources and assets are and which class holds its resource ids.</summary>
        public static void Configure(string resourcesDir, string assetsDir, Type resourceClass)
        {
            ResourcesDir = resourcesDir;
            AssetsDir = assetsDir;
            ResourceClass = resourceClass;
            if (assetsDir != null)
                AssetManager.Root = assetsDir;
            ResourceTable.Configure(resourcesDir, resourceClass);
        }

        /// <summary>The app's Application, once started.</summary>
        public static Application Application { get; private set; }

        /// <summary>Makes the [Application] class through its (IntPtr, JniHandleOwnership) constructor, makes it Application.Context and runs its OnCreate.</summary>
        public static Application StartApplication(Type applicationType)
        {
            var application = (Application) Invoke(() => Activator.CreateInstance(applicationType,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null));
            Application = application;
            Application.Context = application;
            application.OnCreate();
            return application;
        }

        /// <summary>The activities of the back stack, bottom first (not those finishing).</summary>
        public static IReadOnlyList<Activity> Activities { get { lock (gate) return stack.ToArray(); } }

        /// <summary>The activity at the top of the stack.</summary>
        public static Activity FrontActivity { get { lock (gate) return stack.LastOrDefault(); } }

        /// <summary>Raised on the looper when an activity has come to the front (after its OnResume).</summary>
        public static event Action<Activity> FrontActivityChanged;

        /// <summary>
        /// Starts the activity an explicit intent names: it is made now (through its parameterless constructor, given
        /// the intent) and returned; its lifecycle runs when the main looper next runs. An intent that names no
        /// activity (a view or share intent for another app) starts nothing: it is kept in SentIntents, and null.
        /// </summary>
        public static Activity StartActivity(Intent intent)
        {
            var type = intent?.ComponentType;
            if (type == null || !typeof(Activity).IsAssignableFrom(type))
            {
                lock (gate)
                    sent.Add(intent);
                return null;
            }
            var activity = (Activity) Invoke(() => Activator.CreateInstance(type));
            activity.Intent = intent;
            int at = generation;
            Looper.MainLooper.Enqueue(owner, null, () => { if (at == generation) Launch(activity, intent); }, 0);
            return activity;
        }

        /// <summary>The intents for other apps (the browser, the share sheet) that the app started, oldest first.</summary>
        public static IReadOnlyList<Intent> SentIntents { get { lock (gate) return sent.ToArray(); } }

        /// <summary>
        /// The user picks an app in a chooser the app started: the chooser's IntentSender, if it has one, sends its
        /// intent as a broadcast to the receiver class it names, on the main looper.
        /// </summary>
        public static void PickChooserTarget(Intent chooser)
        {
            var intent = chooser.ChooserSender?.Intent;
            if (intent?.ComponentType == null || !typeof(BroadcastReceiver).IsAssignableFrom(intent.ComponentType))
                return;
            int at = generation;
            Looper.MainLooper.Enqueue(owner, null, () =>
            {
                if (at == generation)
                    ((BroadcastReceiver) Invoke(() => Activator.CreateInstance(intent.ComponentType))).OnReceive(Application, intent);
            }, 0);
        }

        /// <summary>Starts the activity type with an explicit intent from the application.</summary>
        public static Activity StartActivity(Type activityType) => StartActivity(new Intent(Application, activityType));

        /// <summary>An activity that another app's screen (a sign-in dialog) answers: its OnActivityResult runs when the main looper next runs.</summary>
        public static void ReturnResult(Activity activity, int requestCode, Result resultCode, Intent data) =>
            Looper.MainLooper.Enqueue(owner, null, () => activity.PerformActivityResult(requestCode, resultCode, data), 0);

        static void Launch(Activity activity, Intent intent)
        {
            if (activity.IsFinishing)
                return;
            var dying = new List<Activity>();
            lock (gate)
            {
                if ((intent.Flags & ActivityFlags.ClearTop) != 0)
                {
                    int i = stack.FindLastIndex(a => a.GetType() == activity.GetType());
                    if (i >= 0)
                    {
                        dying.AddRange(stack.GetRange(i, stack.Count - i));
                        stack.RemoveRange(i, stack.Count - i);
                    }
                }
                if ((intent.Flags & ActivityFlags.ReorderToFront) != 0)
                {
                    // The running instance of that type comes to the top instead of a new one.
                    int i = stack.FindLastIndex(a => a.GetType() == activity.GetType());
                    if (i >= 0)
                    {
                        activity = stack[i];
                        stack.RemoveAt(i);
                    }
                }
                stack.Add(activity);
            }
            foreach (var a in dying)
                a.MarkFinishing();
            Settle(dying);
        }

        /// <summary>From Activity.Finish: the rest of the activity's lifecycle runs when the main looper next runs.</summary>
        internal static void Finish(Activity activity)
        {
            int at = generation;
            Looper.MainLooper.Enqueue(owner, null, () =>
            {
                if (at != generation)
                    return;
                bool removed;
                lock (gate)
                    removed = stack.Remove(activity);
                if (removed)
                    Settle(new List<Activity> { activity });
            }, 0);
        }

        /// <summary>
        /// Brings each activity to where the stack puts it: the one resumed but no longer on top is paused, the top
        /// one is created (unless it finished in OnCreate), started and resumed, those leaving are stopped and
        /// destroyed, those under the top stopped.
        /// </summary>
        static void Settle(List<Activity> dying)
        {
            Activity top;
            lock (gate)
                top = stack.LastOrDefault();
            foreach (var a in Activities.Concat(dying).ToArray())
                if (a != top && a.State == Activity.LifeState.Resumed)
                    a.PerformPause();
            while (top != null)
            {
                if (top.State == Activity.LifeState.Initialized)
                {
                    top.PerformCreate(Application);
                    if (top.IsFinishing)
                    {
                        // Finish in OnCreate: destroyed without starting; the one below comes back.
                        dying.Add(top);
                        lock (gate)
                        {
                            stack.Remove(top);
                            top = stack.LastOrDefault();
                        }
                        continue;
                    }
                }
                if (top.State == Activity.LifeState.Created || top.State == Activity.LifeState.Stopped)
                    top.PerformStart(top.State == Activity.LifeState.Stopped);
                if (top.State == Activity.LifeState.Started || top.State == Activity.LifeState.Paused)
                {
                    top.PerformResume();
                    // The window's layout pass after the activity comes to the front.
                    var window = top.Window.DecorView;
                    Looper.MainLooper.Enqueue(owner, null, () =>
                    {
                        foreach (var view in Tree(window).ToArray())
                            view.ViewTreeObserver.DispatchOnGlobalLayout();
                    }, 0);
                }
                break;
            }
            foreach (var a in dying)
            {
                if (a.State == Activity.LifeState.Initialized)
                    continue;
                if (a.State == Activity.LifeState.Started || a.State == Activity.LifeState.Paused)
                    a.PerformStop();
                if (a.State != Activity.LifeState.Destroyed)
                    a.PerformDestroy();
                lock (gate)
                    dialogs.RemoveAll(d => LayoutInflater.ActivityOf(d.Context) == a);
            }
            foreach (var a in Activities)
                if (a != top && (a.State == Activity.LifeState.Started || a.State == Activity.LifeState.Paused))
                    a.PerformStop();
            if (top != null && top != lastFront && top.State == Activity.LifeState.Resumed)
            {
                lastFront = top;
                FrontActivityChanged?.Invoke(top);
            }
        }

        internal static void DialogShown(Dialog dialog)
        {
            lock (gate)
                if (!dialogs.Contains(dialog))
                    dialogs.Add(dialog);
        }

        internal static void DialogDismissed(Dialog dialog)
        {
            lock (gate)
                dialogs.Remove(dialog);
        }

        /// <summary>The dialogs showing over the front activity, oldest first.</summary>
        public static IReadOnlyList<Dialog> Dialogs
        {
            get
            {
                var front = FrontActivity;
                lock (gate)
                    return dialogs.Where(d => d.IsShowing && LayoutInflater.ActivityOf(d.Context) == front).ToArray();
            }
        }

        static List<View> dragTargets;
        static Java.Lang.Object dragState;

        /// <summary>
        /// From View.StartDragAndDrop: a drag starts over the view's window (one at a time). When the main looper next
        /// runs, each view of that window with a Drag handler gets Started; those that take it get the rest.
        /// </summary>
        internal static bool StartDrag(View source, Java.Lang.Object localState)
        {
            if (dragTargets != null)
                return false;
            var root = source;
            while (root.Parent is View parent)
                root = parent;
            var targets = dragTargets = new List<View>();
            dragState = localState;
            Looper.MainLooper.Enqueue(owner, null, () =>
            {
                foreach (var view in Tree(root).ToArray())
                    if (view.DispatchDragEvent(new DragEvent(DragAction.Started, 0, 0, localState)))
                        targets.Add(view);
            }, 0);
            return true;
        }

        static IEnumerable<View> Tree(View view)
        {
            yield return view;
            if (view is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++)
                    foreach (var child in Tree(group.GetChildAt(i)))
                        yield return child;
        }

        /// <summary>Host call, as the finger would: moves the drag to (x, y) of the window; the views that took it get Location there, in their own coordinates.</summary>
        public static void DragTo(float x, float y) => DispatchDrag(DragAction.Location, x, y);

        /// <summary>Host call: lets go of the drag at (x, y) of the window: the views that took it get Drop, then Ended, and the drag is over.</summary>
        public static void Drop(float x, float y)
        {
            DispatchDrag(DragAction.Drop, x, y);
            var targets = dragTargets;
            dragTargets = null;
            foreach (var view in targets ?? new List<View>())
                view.DispatchDragEvent(new DragEvent(DragAction.Ended, 0, 0, dragState));
        }

        static void DispatchDrag(DragAction action, float x, float y)
        {
            var location = new int[2];
            foreach (var view in dragTargets?.ToArray() ?? new View[0])
            {
                view.GetLocationInWindow(location);
                view.DispatchDragEvent(new DragEvent(action, x - location[0], y - location[1], dragState));
            }
        }

        /// <summary>
        /// The resource id name ("-" for none) and text of each text view (buttons too) that the front activity and
        /// the dialogs over it show: the view and all its parents visible. In tree order, the activity first.
        /// </summary>
        public static IReadOnlyList<(string Id, string Text)> VisibleTexts()
        {
            var texts = new List<(string, string)>();
            var front = FrontActivity;
            if (front == null)
                return texts;
            Collect(front.Window.DecorView, texts);
            foreach (var dialog in Dialogs)
                Collect(dialog.Window.DecorView, texts);
            return texts;
        }

        /// <summary>VisibleTexts as lines "id: text" (a line break in a text written as \n).</summary>
        public static string DescribeVisibleTexts() =>
            string.Join(Environment.NewLine, VisibleTexts().Select(t => t.Id + ": " + t.Text.Replace("\r", "").Replace("\n", "\\n")));

        static void Collect(View view, List<(string, string)> texts)
        {
            if (view.Visibility != ViewStates.Visible)
                return;
            if (view is TextView text)
                texts.Add((IdName(view.Id), text.Text));
            if (view is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++)
                    Collect(group.GetChildAt(i), texts);
        }

        /// <summary>The Resource.Id field name of the id, "-" for none, the number for an id made in code.</summary>
        public static string IdName(int id) =>
            id == -1 || id == 0 ? "-" : ResourceTable.NameOf(id, "id") ?? id.ToString();

        /// <summary>
        /// For a test that starts the app again: forgets the stack (no lifecycle runs), the dialogs, the work waiting
        /// on the main looper, the intents recorded and the Application.
        /// </summary>
        public static void Reset()
        {
            lock (gate)
            {
                generation++;
                stack.Clear();
                dialogs.Clear();
                sent.Clear();
                lastFront = null;
                dragTargets = null;
            }
            Looper.MainLooper.Clear();
            FrontActivityChanged = null;
            Application = null;
            Application.Context = null;
        }

        static object Invoke(Func<object> make)
        {
            try
            {
                return make();
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
