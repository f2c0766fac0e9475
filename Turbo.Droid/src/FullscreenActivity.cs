/*
 * Base class for activities that count themselves in DeviceState.stackCount from OnCreate to
 * OnDestroy and register as DeviceState.currentActivity each time they resume.
 */
using Android.OS;

namespace Turbo.Droid
{
   public abstract class FullscreenActivity : BaseActivity
    {

        protected override void OnCreate(Bundle savedInstanceState)
        {
            DeviceState.stackCount++;
            base.OnCreate(savedInstanceState);
        }

        protected override void OnResume()
        {
            base.OnResume();
            DeviceState.currentActivity = this;
        }

        protected override void OnDestroy()
        {
            DeviceState.stackCount--;
            base.OnDestroy();
        }
    }
}
