// Plain stand-in for the support library's android.support.v7.widget.RecyclerView with its Adapter, ViewHolder, LayoutManager, OnScrollListener, ItemDecoration and State, written from their callers in 002: a recycler view makes, binds and places a holder for every item of its adapter when the main looper next runs, as a layout pass would.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
    [Register("android/support/v7/widget/RecyclerView", DoNotGenerateAcw = true)]
    public class RecyclerView : ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public const int TouchSlopPaging = 1;

        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        Adapter adapter;
        LayoutManager layoutManager;
        bool layoutQueued;

        public RecyclerView(Context context) : base(context) { }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public void SetAdapter(Adapter adapter)
        {
            this.adapter?.Detach(this);
            this.adapter = adapter;
            adapter?.Attach(this);
            RequestLayout();
        }

        public Adapter GetAdapter() => adapter;

        public void SetLayoutManager(LayoutManager layout)
        {
            layoutManager = layout;
            if (layout != null)
                layout.RecyclerView = this;
        }

        public LayoutManager GetLayoutManager() => layoutManager;

        public void AddOnScrollListener(OnScrollListener listener) => scrollListeners.Add(listener);

        public void AddItemDecoration(ItemDecoration decor) => decorations.Add(decor);

        /// <summary>
        /// Ignored: no views are cached here, since every item is made anew on each layout pass.
        /// </summary>
        public void SetItemViewCacheSize(int size) { }

        public void SetScrollingTouchSlop(int slopConstant) { }

        /// <summary>The adapter position of the first item scrolled to.</summary>
        internal int FirstPosition { get; private set; }

        /// <summary>
        /// Only records the position for FindFirstVisibleItemPosition; no view moves, while Android
        /// scrolls the item into view.
        /// </summary>
        public void ScrollToPosition(int position) => FirstPosition = position;

        /// <summary>
        /// Jumps as ScrollToPosition does, with no animation and no OnScrollStateChanged call, both
        /// of which Android gives.
        /// </summary>
        public void SmoothScrollToPosition(int position) => FirstPosition = position;

        /// <summary>
        /// Nothing scrolls and no scroll listener is called, unlike Android.
        /// </summary>
        public void SmoothScrollBy(int dx, int dy) { }

        public ViewHolder GetChildViewHolder(View child) => holders.Find(h => h.ItemView == child);

        public int GetChildAdapterPosition(View child) => GetChildViewHolder(child)?.AdapterPosition ?? -1;

        public ViewHolder FindViewHolderForAdapterPosition(int position) => holders.Find(h => h.AdapterPosition == position);

        public override void RequestLayout()
        {
            if (layoutQueued)
                return;
            layoutQueued = true;
            Looper.MainLooper.Enqueue(this, null, LayoutChildren, 0);
        }

        /// <summary>
        /// Android creates holders only for the items it shows and recycles them; here every item
        /// gets a new holder on each pass, and item decorations add no offsets.
        /// </summary>
        void LayoutChildren()
        {
            layoutQueued = false;
            foreach (var holder in holders)
                holder.Position = -1;
            holders.Clear();
            RemoveAllViews();
            bool vertical = (layoutManager as LinearLayoutManager)?.Orientation == LinearLayoutManager.Vertical;
            int offset = 0;
            for (int i = 0; adapter != null && i < adapter.ItemCount; i++)
            {
                var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
                holder.Position = i;
                adapter.OnBindViewHolder(holder, i);
                holders.Add(holder);
                AddView(holder.ItemView);
                // One after the other along the layout manager's orientation, each at the size its layout params
                // give (0 for wrap_content or match_parent: nothing is measured).
                int width = Math.Max(0, holder.ItemView.LayoutParameters?.Width ?? 0), height = Math.Max(0, holder.ItemView.LayoutParameters?.Height ?? 0);
                if (vertical)
                    holder.ItemView.Layout(0, offset, width, offset += height);
                else
                    holder.ItemView.Layout(offset, 0, offset += width, height);
            }
        }

        [Register("android/support/v7/widget/RecyclerView$Adapter", DoNotGenerateAcw = true)]
        public abstract class Adapter : Java.Lang.Object
        {
            readonly List<RecyclerView> views = new List<RecyclerView>();

            protected Adapter() { }

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual int GetItemViewType(int position) => 0;

            public virtual long GetItemId(int position) => -1;

            internal void Attach(RecyclerView view) => views.Add(view);

            internal void Detach(RecyclerView view) => views.Remove(view);

            /// <summary>Each change lays the recycler views out again when the main looper next runs.</summary>
            public void NotifyDataSetChanged() => views.ForEach(v => v.RequestLayout());

            /// <summary>
            /// Every notify call lays out and rebinds all items; Android rebinds only the items
            /// named.
            /// </summary>
            public void NotifyItemChanged(int position) => NotifyDataSetChanged();

            public void NotifyItemInserted(int position) => NotifyDataSetChanged();

            public void NotifyItemRemoved(int position) => NotifyDataSetChanged();

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => NotifyDataSetChanged();
        }

        [Register("android/support/v7/widget/RecyclerView$ViewHolder", DoNotGenerateAcw = true)]
        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }

            public View ItemView { get; }

            internal int Position { get; set; } = -1;

            /// <summary>The item's position in the adapter, -1 (NO_POSITION) while the holder is not bound.</summary>
            public int AdapterPosition => Position;
        }

        [Register("android/support/v7/widget/RecyclerView$LayoutManager", DoNotGenerateAcw = true)]
        public abstract class LayoutManager : Java.Lang.Object
        {
            protected LayoutManager() { }

            internal RecyclerView RecyclerView { get; set; }
        }

        [Register("android/support/v7/widget/RecyclerView$OnScrollListener", DoNotGenerateAcw = true)]
        public abstract class OnScrollListener : Java.Lang.Object
        {
            protected OnScrollListener() { }

            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }

            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
        }

        [Register("android/support/v7/widget/RecyclerView$ItemDecoration", DoNotGenerateAcw = true)]
        public abstract class ItemDecoration : Java.Lang.Object
        {
            protected ItemDecoration() { }

            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state) { }
        }

        [Register("android/support/v7/widget/RecyclerView$State", DoNotGenerateAcw = true)]
        public class State : Java.Lang.Object
        {
            public State() { }
        }
    }

    /// <summary>Every item is laid out, so the first visible one is the one scrolled to.</summary>
    [Register("android/support/v7/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        /// <summary>
        /// reverseLayout is ignored: items always run from the start.
        /// </summary>
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; }

        public int Orientation { get; }

        public int FindFirstCompletelyVisibleItemPosition() => FindFirstVisibleItemPosition();

        public int FindFirstVisibleItemPosition() =>
            RecyclerView?.GetAdapter() is { ItemCount: > 0 } adapter ? Math.Min(RecyclerView.FirstPosition, adapter.ItemCount - 1) : -1;
    }

    [Register("android/support/v7/widget/SnapHelper", DoNotGenerateAcw = true)]
    public abstract class SnapHelper : Java.Lang.Object
    {
        protected SnapHelper() { }

        /// <summary>
        /// Does nothing: no snapping happens.
        /// </summary>
        public void AttachToRecyclerView(RecyclerView recyclerView) { }
    }

    [Register("android/support/v7/widget/LinearSnapHelper", DoNotGenerateAcw = true)]
    public class LinearSnapHelper : SnapHelper
    {
        public LinearSnapHelper() { }
    }

    [Register("android/support/v7/widget/PagerSnapHelper", DoNotGenerateAcw = true)]
    public class PagerSnapHelper : SnapHelper
    {
        public PagerSnapHelper() { }
    }

    [Register("android/support/v7/widget/DividerItemDecoration", DoNotGenerateAcw = true)]
    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        /// <summary>
        /// Draws no divider; the orientation and SetDrawable are ignored.
        /// </summary>
        public DividerItemDecoration(Context context, int orientation) { }

        public void SetDrawable(Android.Graphics.Drawables.Drawable drawable) { }
    }
}
