/*
 * Runs tests that need no game server. TemporaryHome gives a test a new HOME and is also used by
 * the other test classes; the localizer test starts the application on the host, and the database
 * test calls DatabaseInterface directly.
 */
using System;
using System.IO;
using Turbo;
using Turbo.Database;
using Xunit;

namespace Turbo.Tests
{
    public class DroidRulesTests
    {
        /// <summary>Points HOME at a new folder; the app's SQLite file lives in its Documents (SpecialFolder.Personal).</summary>
        internal static string TemporaryHome()
        {
            // The "N" format is 32 hex digits without dashes, so every call makes a folder of its
            // own under the temp path.
            var home = Path.Combine(Path.GetTempPath(), "turbo-home-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            // HOME is set for the whole process, so it stays in force for whatever runs next in
            // the same process.
            Environment.SetEnvironmentVariable("HOME", home);
            return home;
        }

        [Fact]
        public void Localizer_GivesEveryStringKeyItsString()
        {
            TemporaryHome();
            AndroidHost.Launcher.ConfigureHost();
            Android.App.AndroidHost.StartApplication(typeof(Turbo.Droid.MainApplication));

            foreach (StringKey key in Enum.GetValues(typeof(StringKey)))
            {
                // Every StringKey value must resolve to some text other than its own name.
                Assert.NotEqual(key.ToString(), Turbo.Droid.AndroidLocalizer.StringForKey(key));
            }
            // The days-ago string is a format whose placeholder gets the count, so 5 gives "5 days
            // ago".
            Assert.Equal("5 days ago", string.Format(Turbo.Droid.AndroidLocalizer.StringForKey(StringKey.profile_last_active_days_ago), 5));
            // A 422 body whose errors include remaining_turbos maps to the no-turbos message.
            Assert.Equal("You have no turbos left.", ErrorHandling.ReturnErrorMessage(Newtonsoft.Json.Linq.JObject.Parse("{\"statusCode\":422,\"body\":{\"errors\":{\"remaining_turbos\":[\"x\"]}}}")));
        }

        [Fact]
        public void Database_KeepsTheAuthTokenAndTheDebugRecord()
        {
            TemporaryHome();
            var state = TestState.Fresh();
            // The database is created under the new HOME, after the state has been reset.
            DatabaseInterface.createDatabase();

            Assert.Null(DatabaseInterface.GetAuthToken());
            DatabaseInterface.UpdateAuthToken("entry-token", true);
            Assert.Equal("entry-token", DatabaseInterface.GetAuthToken());
            // Passing null clears the token, and the state's access_token along with it, as
            // checked below.
            DatabaseInterface.UpdateAuthToken(null);
            DatabaseInterface.SetDebug("http://127.0.0.1", "5080", 4, wnba: true);
            // The second SetDebug replaces the first: port 5081, delay 2, and wnba false because
            // it is not passed.
            DatabaseInterface.SetDebug("http://127.0.0.1", "5081", 2);

            Assert.Null(DatabaseInterface.GetAuthToken());
            Assert.Null(state.access_token);
            var debug = DatabaseInterface.GetDebug();
            Assert.Equal(("5081", 2, false), (debug.Port, debug.TimeDelay, debug.Wnba));
        }
    }
}
