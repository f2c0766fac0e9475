// Plain stand-in for Android's android.media.MediaPlayer, written from its callers in 002: nothing is heard; a player keeps whether it loops and plays, and a one-shot playback of the blank placeholder sound completes when the main looper next runs.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Media
{
    [Register("android/media/MediaPlayer", DoNotGenerateAcw = true)]
    public class MediaPlayer : Java.Lang.Object
    {
        public MediaPlayer() { }

        public bool Looping { get; set; }

        public bool IsPlaying { get; private set; }

        /// <summary>The raw resource it plays.</summary>
        public int ResourceId { get; private set; }

        public static MediaPlayer Create(Context context, int resid) => new MediaPlayer { ResourceId = resid };

        public event EventHandler Completion;

        public void Start()
        {
            IsPlaying = true;
            if (!Looping)
                new Handler().Post(() =>
                {
                    IsPlaying = false;
                    Completion?.Invoke(this, EventArgs.Empty);
                });
        }

        public void Release() => IsPlaying = false;

        [Register("android/media/MediaPlayer$OnPreparedListener", DoNotGenerateAcw = true)]
        public interface IOnPreparedListener : IJavaObject
        {
            void OnPrepared(MediaPlayer mp);
        }
    }
}
