// Plain stand-in for Android's android.view.View, written from its callers in 002: it keeps what is set on it, draws nothing, and raises its events through stand-in calls such as PerformClick.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;
using Java.Lang;

namespace Android.Views
{
    [Register("android/view/View", DoNotGenerateAcw = true)]
    public class View : Java.Lang.Object
    {
        ViewPropertyAnimator animator;
        float x, y;

        public View(Context context) { Context = context; }

        /// <summary>Reads android:id, android:visibility and a drawable android:background of the layout.</summary>
        public View(Context context, IAttributeSet attrs) : this(context) { ReadAttributes(attrs); }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { ReadAttributes(attrs); }

        void ReadAttributes(IAttributeSet attrs)
        {
            if (attrs?.GetAttributeValue(Android.Views.LayoutInflater.AndroidNs.NamespaceName, "id") is { } id)
                Id = Android.Views.LayoutInflater.ResolveId(id);
            if (attrs?.GetAttributeValue(Android.Views.LayoutInflater.AndroidNs.NamespaceName, "visibility") is { } visibility)
                Visibility = Android.Views.LayoutInflater.VisibilityOf(visibility);
            if (attrs?.GetAttributeValue(Android.Views.LayoutInflater.AndroidNs.NamespaceName, "background") is { } background && background.StartsWith("@drawable/"))
                SetBackgroundResource(ResourceTable.IdOf("drawable", background.Substring("@drawable/".Length)));
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; }

        public Resources Resources => Context != null ? Context.Resources : Resources.System;

        public virtual int Id { get; set; } = -1;

        public Java.Lang.Object Tag { get; set; }

        public virtual ViewStates Visibility { get; set; } = ViewStates.Visible;

        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }

        public IViewParent Parent { get; internal set; }

        public virtual bool Enabled { get; set; } = true;

        public float Alpha { get; set; } = 1;

        public float ScaleX { get; set; } = 1;

        public float ScaleY { get; set; } = 1;

        public float Rotation { get; set; }

        public float PivotX { get; set; }

        public float PivotY { get; set; }

        public bool Focusable { get; set; }

        public int ScrollX { get; set; }

        public int ScrollY { get; set; }

        public virtual void ScrollTo(int x, int y)
        {
            ScrollX = x;
            ScrollY = y;
        }

        public float TranslationX { get; set; }

        public float TranslationY { get; set; }

        public virtual Drawable Background { get; set; }

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Right { get; private set; }

        public int Bottom { get; private set; }

        public int Width => Right - Left;

        public int Height => Bottom - Top;

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        /// <summary>The measured height with no state bits (none is set, since nothing is measured too small).</summary>
        public int MeasuredHeightAndState => MeasuredHeight;

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public int MinimumHeight { get; private set; }

        public int MinimumWidth { get; private set; }

        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();

        public event EventHandler Click;

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<DragEventArgs> Drag;

        /// <summary>Stand-in call, as a tap would: raises Click. True when a handler took it.</summary>
        public bool PerformClick()
        {
            var handlers = Click;
            handlers?.Invoke(this, EventArgs.Empty);
            return handlers != null;
        }

        /// <summary>As the system hands a touch to the view: raises Touch. True when a handler took it.</summary>
        public bool DispatchTouchEvent(MotionEvent e)
        {
            var handlers = Touch;
            if (handlers == null)
                return false;
            var args = new TouchEventArgs(true, e);
            handlers(this, args);
            return args.Handled;
        }

        /// <summary>As the system hands a drag event to the view: raises Drag. True when a handler took it.</summary>
        public bool DispatchDragEvent(DragEvent e)
        {
            var handlers = Drag;
            if (handlers == null)
                return false;
            var args = new DragEventArgs(true, e);
            handlers(this, args);
            return args.Handled;
        }

        public virtual float GetX() => x + TranslationX;

        /// <summary>
        /// Android's setX sets TranslationX to the value minus Left; this stub moves the stored
        /// position and keeps TranslationX, so SetX(50) with TranslationX 10 stores a base x of 40
        /// while Left stays unchanged.
        /// </summary>
        public virtual void SetX(float value) => x = value - TranslationX;

        public virtual float GetY() => y + TranslationY;

        public virtual void SetY(float value) => y = value - TranslationY;

        /// <summary>The drawable resource set as background (0 when none or when a colour or drawable was set since).</summary>
        public int BackgroundResource { get; private set; }

        public void SetBackgroundResource(int resid)
        {
            BackgroundResource = resid;
            Background = resid != 0 && ResourceTable.Configured ? Resources.GetDrawable(resid, null) : null;
        }

        public virtual void SetBackgroundColor(Color color)
        {
            BackgroundResource = 0;
            Background = new ColorDrawable(color);
        }

        public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

        public void SetMinimumWidth(int minWidth) => MinimumWidth = minWidth;

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public virtual void SetLayerType(LayerType layerType, Paint paint) { }

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        public View FindViewById(int id) => FindViewTraversal(id);

        internal virtual View FindViewTraversal(int id) => id == Id ? this : null;

        /// <summary>Runs when the main looper is next pumped.</summary>
        public bool Post(Action action)
        {
            Looper.MainLooper.Enqueue(this, action, action, 0);
            return true;
        }

        public bool Post(IRunnable action)
        {
            Looper.MainLooper.Enqueue(this, action, action.Run, 0);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Looper.MainLooper.Enqueue(this, action, action, delayMillis);
            return true;
        }

        public ViewPropertyAnimator Animate() => animator ??= new ViewPropertyAnimator(this);

        public Android.Views.Animations.Animation Animation { get; private set; }

        /// <summary>The animation ends at once: its AnimationEnd is queued on the main looper.</summary>
        public void StartAnimation(Android.Views.Animations.Animation animation)
        {
            Animation = animation;
            animation.Finish(this);
        }

        public void ClearAnimation() => Animation = null;

        /// <summary>Nothing is drawn: OnDraw is never called.</summary>
        public void Invalidate() { }

        public void PostInvalidateDelayed(long delayMilliseconds) { }

        static int lastGeneratedId = 0;

        /// <summary>An id for a view made in code, from a range that the app's resource ids (0x7f......) never use.</summary>
        public static int GenerateViewId() => System.Threading.Interlocked.Increment(ref lastGeneratedId);

        public bool DrawingCacheEnabled { get; set; }

        public DrawingCacheQuality DrawingCacheQuality { get; set; }

        public virtual bool ClipToOutline { get; set; }

        /// <summary>
        /// Empty here, while Android schedules a new measure and layout pass; this stub never runs
        /// one.
        /// </summary>
        public virtual void RequestLayout() { }

        /// <summary>
        /// Android's default OnMeasure takes the suggested minimum size when a spec's mode is
        /// unspecified; this stub ignores the mode and takes the spec's size even then.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        /// <summary>Takes the size each measure spec offers (its low 30 bits; the top two hold the mode).</summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) =>
            SetMeasuredDimension(widthMeasureSpec & 0x3fffffff, heightMeasureSpec & 0x3fffffff);

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        /// <summary>
        /// Unlike Android, no OnLayout or OnSizeChanged is called; the stored position is reset to
        /// the new left and top, so any earlier SetX or SetY is lost.
        /// </summary>
        public void Layout(int l, int t, int r, int b)
        {
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            x = l;
            y = t;
        }

        protected virtual void OnDraw(Canvas canvas) { }

        protected virtual void DispatchDraw(Canvas canvas) { }

        /// <summary>
        /// Android adds the window's own position on screen; here the screen location always equals
        /// the window location.
        /// </summary>
        public void GetLocationOnScreen(int[] location) => GetLocationInWindow(location);

        /// <summary>
        /// Android subtracts each ancestor's scroll offset; this stub sums GetX and GetY up the
        /// parent chain and ignores ScrollX and ScrollY.
        /// </summary>
        public void GetLocationInWindow(int[] location)
        {
            float left = 0, top = 0;
            for (View v = this; v != null; v = v.Parent as View)
            {
                left += v.GetX();
                top += v.GetY();
            }
            location[0] = (int) left;
            location[1] = (int) top;
        }

        public void GetHitRect(Rect outRect) => outRect.Set((int) GetX(), (int) GetY(), (int) GetX() + Width, (int) GetY() + Height);

        /// <summary>
        /// Android clips the rect to each ancestor and checks their visibility; this stub clips
        /// nothing and checks only this view's own visibility and size.
        /// </summary>
        public bool GetGlobalVisibleRect(Rect r)
        {
            var location = new int[2];
            GetLocationOnScreen(location);
            r.Set(location[0], location[1], location[0] + Width, location[1] + Height);
            return Visibility == ViewStates.Visible && Width > 0 && Height > 0;
        }

        /// <summary>Starts a drag over this view's window; the host moves and drops it (AndroidHost.DragTo, AndroidHost.Drop).</summary>
        public bool StartDrag(ClipData data, DragShadowBuilder shadowBuilder, Java.Lang.Object myLocalState, int flags) =>
            StartDragAndDrop(data, shadowBuilder, myLocalState, flags);

        public bool StartDragAndDrop(ClipData data, DragShadowBuilder shadowBuilder, Java.Lang.Object myLocalState, int flags) =>
            Android.App.AndroidHost.StartDrag(this, myLocalState);

        [Register("android/view/View$DragShadowBuilder", DoNotGenerateAcw = true)]
        public class DragShadowBuilder : Java.Lang.Object
        {
            public DragShadowBuilder(View view) { View = view; }

            public View View { get; }

            public virtual void OnProvideShadowMetrics(Point outShadowSize, Point outShadowTouchPoint) { }

            public virtual void OnDrawShadow(Canvas canvas) { }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        public class DragEventArgs : EventArgs
        {
            public DragEventArgs(bool handled, DragEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public DragEvent Event { get; }
        }
    }
}
