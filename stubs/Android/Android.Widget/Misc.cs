// Plain stand-in for Android's android.widget Toast, VideoView and ProgressBar, written from their callers in 002 and the widget names its layouts use: a toast goes to the log; a video view keeps its video, and a video that does not loop ends at once (its Completion is queued on the main looper).
using System;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    [Register("android/widget/Toast", DoNotGenerateAcw = true)]
    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text) { this.text = text; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        /// <summary>Written to the log under the tag Toast.</summary>
        public void Show() => Log.Info("Toast", text);
    }

    [Register("android/widget/VideoView", DoNotGenerateAcw = true)]
    public class VideoView : View
    {
        public VideoView(Context context) : base(context) { }

        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Android.Net.Uri VideoUri { get; private set; }

        public bool IsPlaying { get; private set; }

        public event EventHandler Completion;

        public void SetVideoURI(Android.Net.Uri uri) => VideoUri = uri;

        MediaPlayer.IOnPreparedListener prepared;

        public void SetOnPreparedListener(MediaPlayer.IOnPreparedListener l) => prepared = l;

        public void Start()
        {
            var player = new MediaPlayer();
            prepared?.OnPrepared(player);
            IsPlaying = true;
            if (!player.Looping)
                Looper.MainLooper.Enqueue(this, null, () =>
                {
                    IsPlaying = false;
                    Completion?.Invoke(this, EventArgs.Empty);
                }, 0);
        }

        public void Pause()
        {
            IsPlaying = false;
            Looper.MainLooper.Remove(this, null);
        }

        public void SeekTo(int msec) { }
    }

    /// <summary>A progress bar of a layout; it shows nothing.</summary>
    [Register("android/widget/ProgressBar", DoNotGenerateAcw = true)]
    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
