/*
 * Static accessors that each return a fixed token string: one identifying the app and one for each
 * of three tracked events, covering launch, activation and draft completion.
 */
namespace Turbo
{
    public class AdjustConstants
    {
        public static string APIToken()
        {
            return "YOUR_ADJUST_APP_TOKEN";
        }

        public static string ActivateTurbo()
        {
            return "YOUR_ADJUST_EVENT_TOKEN_ACTIVATE";
        }

        public static string AppLaunch()
        {
            return "YOUR_ADJUST_EVENT_TOKEN_APP_LAUNCH";
        }

        public static string DraftComplete()
        {
            return "YOUR_ADJUST_EVENT_TOKEN_DRAFT_COMPLETE";
        }
    }
}
