/*
 * Creates a MediaPlayer for a raw resource on each call and hands it to StartAndRelease, which
 * starts playback and frees the player once it finishes.
 */
using Android.App;
using Android.Media;

namespace Turbo.Droid
{
    /// <summary>
    /// Plays one-shot game sounds. Each call replaces the single shared player reference; the
    /// previous player is not stopped, and each player is released when its playback completes.
    /// </summary>
    public class Sounds
    {
        /// <summary>
        /// Holds only the most recently created player; release depends on each player's own
        /// Completion handler, not on this field.
        /// </summary>
        static MediaPlayer _mediaPlayer;

        public Sounds()
        {
        }

        internal static void PlaySlotSound()
        {
            // MediaPlayer.Create returns null when the player cannot be created, in which case no
            // sound plays.
            _mediaPlayer = MediaPlayer.Create(Application.Context, Resource.Raw.slot);
            if (_mediaPlayer != null)
                StartAndRelease(_mediaPlayer);
        }

        internal static void PlayCelebrateSound()
        {
            _mediaPlayer = MediaPlayer.Create(Application.Context, Resource.Raw.cheering);
            if (_mediaPlayer != null)
                StartAndRelease(_mediaPlayer);
        }

        internal static void PlayScoreSound()
        {
            _mediaPlayer = MediaPlayer.Create(Application.Context, Resource.Raw.rafale);
            if (_mediaPlayer != null)
                StartAndRelease(_mediaPlayer);
        }

        internal static void PlayActivateSound()
        {
            _mediaPlayer = MediaPlayer.Create(Application.Context, Resource.Raw.boostActivate);
            if (_mediaPlayer != null)
                StartAndRelease(_mediaPlayer);
        }
        internal static void PlayNoTurbosSound()
        {
            _mediaPlayer = MediaPlayer.Create(Application.Context, Resource.Raw.boostCantActivate);
            if (_mediaPlayer != null)
                StartAndRelease(_mediaPlayer);
        }

        private static void StartAndRelease(MediaPlayer player)
        {
            // The handler is attached before Start so that completion is not missed. It releases
            // the captured player rather than the shared field, which may already point at a newer
            // player.
            player.Completion += (sender, e) => player.Release();
            player.Start();
        }
    }
}
