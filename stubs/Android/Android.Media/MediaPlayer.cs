// Plain stand-in for Android's android.media.MediaPlayer, written from its callers in 002: nothing is heard; a player keeps whether it loops and plays.
using Android.Content;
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

        public void Start() => IsPlaying = true;

        [Register("android/media/MediaPlayer$OnPreparedListener", DoNotGenerateAcw = true)]
        public interface IOnPreparedListener : IJavaObject
        {
            void OnPrepared(MediaPlayer mp);
        }
    }
}
