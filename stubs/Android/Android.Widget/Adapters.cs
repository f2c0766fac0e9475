// Plain stand-in for Android's android.widget adapters (BaseAdapter, BaseAdapter<T>), AdapterView, AbsListView and ListView, written from their callers in 002: a list view makes a child for each item of its adapter when the main looper next runs, as a layout pass would.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/Adapter", DoNotGenerateAcw = true)]
    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    [Register("android/widget/ListAdapter", DoNotGenerateAcw = true)]
    public interface IListAdapter : IAdapter
    {
    }

    [Register("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        readonly List<Action> observers = new List<Action>();

        protected BaseAdapter() { }

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged()
        {
            foreach (var observer in observers.ToArray())
                observer();
        }

        internal void Observe(Action changed) => observers.Add(changed);

        internal void StopObserving(Action changed) => observers.Remove(changed);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }

        public abstract T this[int position] { get; }

        /// <summary>Items that are not Java objects have no Java peer to give.</summary>
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    [Register("android/widget/AdapterView", DoNotGenerateAcw = true)]
    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>Every item has a child, so the first one shown is the first item.</summary>
        public int FirstVisiblePosition => 0;

        public event EventHandler<ItemClickEventArgs> ItemClick;

        /// <summary>Stand-in call, as a tap on a row would: raises ItemClick. True when a handler took it.</summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            var handlers = ItemClick;
            handlers?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return handlers != null;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }

    [Register("android/widget/AbsListView", DoNotGenerateAcw = true)]
    public abstract class AbsListView : AdapterView
    {
        protected AbsListView(Context context) : base(context) { }

        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public void SmoothScrollToPosition(int position) { }

        [Register("android/widget/AbsListView$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h) { }
        }
    }

    /// <summary>
    /// Its children are the header views, a view for each adapter item (made through GetView) and the footer views.
    /// They are made again when the main looper next runs after the adapter is set or tells of a change.
    /// </summary>
    [Register("android/widget/ListView", DoNotGenerateAcw = true)]
    public class ListView : AbsListView
    {
        readonly List<View> headers = new List<View>();
        readonly List<View> footers = new List<View>();
        IListAdapter adapter;
        bool layoutQueued;

        public ListView(Context context) : base(context) { }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public IListAdapter Adapter
        {
            get => adapter;
            set
            {
                (adapter as BaseAdapter)?.StopObserving(RequestLayout);
                adapter = value;
                (adapter as BaseAdapter)?.Observe(RequestLayout);
                RequestLayout();
            }
        }

        public void AddHeaderView(View v)
        {
            headers.Add(v);
            RequestLayout();
        }

        public void AddFooterView(View v)
        {
            footers.Add(v);
            RequestLayout();
        }

        public override void RequestLayout()
        {
            if (layoutQueued)
                return;
            layoutQueued = true;
            Looper.MainLooper.Enqueue(this, null, LayoutChildren, 0);
        }

        void LayoutChildren()
        {
            layoutQueued = false;
            var old = new List<View>();
            for (int i = headers.Count; i < ChildCount - footers.Count; i++)
                old.Add(GetChildAt(i));
            RemoveAllViews();
            foreach (var header in headers)
                AddView(header);
            for (int i = 0; adapter != null && i < adapter.Count; i++)
            {
                var child = adapter.GetView(i, i < old.Count ? old[i] : null, this);
                if (child.Parent != null)
                    ((ViewGroup) child.Parent).RemoveView(child);
                AddView(child);
            }
            foreach (var footer in footers)
                AddView(footer);
        }
    }
}
