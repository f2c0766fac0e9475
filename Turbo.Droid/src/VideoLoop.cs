/*
 * Switches a MediaPlayer to looping as soon as it is prepared, so playback repeats.
 */
using System;
using Android.Media;
using Android.Runtime;

namespace Turbo.Droid {
    public class VideoLoop : Java.Lang.Object, MediaPlayer.IOnPreparedListener {
        public void OnPrepared(MediaPlayer mp) {
            mp.Looping = true;
        }
    }
}
