using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;

namespace Turbo.Droid
{
    /// <summary>
    /// Tells the player why the app listens, then asks for the microphone. Started by the screen
    /// named in the "CallingActivity" extra, to which it returns when done.
    /// </summary>
    [Activity(Label = "AudioSync", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AudioSyncActivity : FullscreenActivity
    {
        const int RecordAudioRequestCode = 1;
        string callingActivity;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.AudioSyncLayout);

            callingActivity = Intent.GetStringExtra("CallingActivity");

            FindViewById<TextView>(Resource.Id.audioTxt).Text = AndroidLocalizer.StringForKey(StringKey.audio_sync_permission);

            FindViewById<TextView>(Resource.Id.soundsGood).Click += (sender, e) =>
            {
                ActivityCompat.RequestPermissions(this, new[] { Android.Manifest.Permission.RecordAudio }, RecordAudioRequestCode);
            };

            FindViewById<TextView>(Resource.Id.notNowBtn).Click += (sender, e) =>
            {
                Finish();
            };
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            if (requestCode != RecordAudioRequestCode)
            {
                return;
            }

            bool granted = grantResults.Length > 0 && grantResults[0] == Permission.Granted;
            Log.As.Info("AudioSync: microphone " + (granted ? "granted" : "denied") + " from " + callingActivity);
            if (granted)
            {
                // Listening started before the permission was there, so it is started again on
                // the activity the sync manager was set up with.
                DeviceState._turboMain.audioSyncManager.StartAxe(DeviceState._turboMain);
            }
            Finish();
        }
    }
}
