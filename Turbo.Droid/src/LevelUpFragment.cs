/*
 * Shows the level-up dialog over whatever activity is in front. ShowLevelUp creates the fragment
 * and stores the message on it, then shows it through that activity's fragment manager.
 * OnCreateView fills each label from the LevelUpShared getters. The frame-unlocked line is hidden
 * when the level unlocks nothing.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;

namespace Turbo.Droid
{
    /// <summary>
    /// The level-up screen over the front activity, for an xp_award message that carries level_up
    /// data ("updateNewLevel"). Its content is LevelUpShared's.
    /// </summary>
    public class LevelUpFragment : DialogFragment
    {
        /// <summary>
        /// Set only by ShowLevelUp, before Show, so it is in place when OnCreateView runs.
        /// </summary>
        JObject levelUpMsg;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.LevelUpLayout, container, false);
            view.FindViewById<TextView>(Resource.Id.oldLevelLabel).Text = LevelUpShared.GetOldLevel(levelUpMsg);
            view.FindViewById<TextView>(Resource.Id.nextLevelLabel).Text = LevelUpShared.GetNextLevel(levelUpMsg);
            view.FindViewById<TextView>(Resource.Id.level).Text = LevelUpShared.GetLevel(levelUpMsg);
            // Each line is a localized prefix, the value and a localized unit, joined by single
            // spaces. A total of 250 gives "<message> 250 <xp>".
            view.FindViewById<TextView>(Resource.Id.xpEarnedMessage).Text = GetString(Resource.String.level_up_message_xp) + " " + LevelUpShared.GetTotalXp(levelUpMsg) + " " + GetString(Resource.String.level_up_xp);
            view.FindViewById<TextView>(Resource.Id.coinsEarnedMessage).Text = GetString(Resource.String.level_up_message_earnings) + " " + LevelUpShared.GetTotalSoftCurrency(levelUpMsg) + " " + GetString(Resource.String.level_up_coins);

            // Only a level that unlocks a frame names it.
            string unlock = LevelUpShared.GetLevelUpUnlock(levelUpMsg);
            TextView frameUnlocked = view.FindViewById<TextView>(Resource.Id.frameUnlockedMessage);
            frameUnlocked.Text = GetString(Resource.String.level_up_message_unlock) + " " + unlock;
            // Gone rather than Invisible, so a hidden line leaves no gap in the dialog. The text
            // is still set beforehand.
            frameUnlocked.Visibility = unlock.Length > 0 ? ViewStates.Visible : ViewStates.Gone;
            return view;
        }

        public static void ShowLevelUp(JObject levelUpMsg)
        {
            // The message is assigned in the initializer, before the transaction, because
            // OnCreateView reads it only once the dialog is shown.
            var levelUp = new LevelUpFragment { levelUpMsg = levelUpMsg };
            // TurboMain routes "updateNewLevel" here. DeviceState.currentActivity makes the dialog
            // appear over the screen in front, not over TurboMain.
            levelUp.Show(DeviceState.currentActivity.FragmentManager.BeginTransaction(), "levelUpDialog");
        }
    }
}
