/*
 * Chooses and opens the app's screens, each an Android activity started from
 * DeviceState.currentActivity. LoadView asks which view the stored auth token leads to and opens
 * it. LeaveGame and RejoinGame first change the stored token and shared game state, then navigate.
 * Draft and Gameplay are opened only after their initial game data has been awaited.
 */
using Android.App;
using System;
using System.Threading.Tasks;
using static Turbo.ViewManagerShared;
using Android.Content;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Turbo.Database;

namespace Turbo.Droid
{
    public static class ViewManager
    {
		public static async Task<DelegateView> LoadView()
		{
			// The stored auth token decides the view; Draft and Gameplay load their data here
			// before their screen starts.
			DelegateView currentView = await DelegateWhichView(DatabaseInterface.GetAuthToken());
            switch (currentView)
			{
                 case DelegateView.Onboarding:
					LoadOnboardingView();
					break;
				case DelegateView.Lobby:
					LoadLobbyView();
					break;
				case DelegateView.Draft:
					await LoadDraftView();
					break;
				case DelegateView.Gameplay:
					await StraightToGameplayView();
					break;

			}
            // Returns the chosen view even when it matched no case and nothing was opened.
            return currentView;

		}

		public static async Task LeaveGame()
		{
			// Unlike RejoinGame, this does not go through LoadView; it opens the lobby directly
			// once the socket subscribers, audio sync list and turbo state are reset.
			DatabaseInterface.UpdateAuthToken(null, false);
		    DeviceState._turboMain.webSocket.RemoveChannelSubscriber("GameEntryChannelSubscriber");
		    DeviceState._turboMain.webSocket.RemoveChannelSubscriber("GameTableChannelSubscriber");
            DeviceState._turboMain.audioSyncManager.audioSyncShared.ResetAudioSyncList();
            ApplicationState.TurboState.resetAll();
			LoadLobbyView();
		}

		public static async Task RejoinGame()
		{
            global::Turbo.Database.RejoinGame game = DatabaseInterface.GetRejoinGame();
			// Stores the saved game's token so that the LoadView call below picks the view from
			// it.
			DatabaseInterface.UpdateAuthToken(game.Token, true);
			await LoadView();
		}

		public static async Task ShowUserProfile(JObject user)
		{
			// The profile screen receives the user as compact JSON text under the userJsonStr
			// extra.
			string userJsonStr = user.ToString(Formatting.None);
			Intent intent = new Intent(DeviceState.currentActivity, typeof(Profiles));
			intent.PutExtra("userJsonStr", userJsonStr);
			DeviceState.currentActivity.StartActivity(intent);
		}

		private static void LoadOnboardingView() {
			DeviceState.currentActivity.StartActivity(typeof(Onboarding));
		}

		private static async Task LoadDraftView()
		{
            // Awaited so the draft screen starts only after the initial draft data has loaded.
            await ConnectToAGame.LoadInitialDraftGameData(DeviceState._turboMain.audioSyncManager.audioSyncShared);
			DeviceState.currentActivity.StartActivity(typeof(Draft));
			
		}

		public static async Task StraightToGameplayView()
		{
			// Loads the same draft game data as LoadDraftView before gameplay starts.
			await ConnectToAGame.LoadInitialDraftGameData(DeviceState._turboMain.audioSyncManager.audioSyncShared);
			Intent gamplayActivityIntent = new Intent(DeviceState.currentActivity,typeof(Gameplay));
			// With ClearTop, if a Gameplay activity is already in the task, the activities above
			// it are closed instead of another one being stacked.
			gamplayActivityIntent.AddFlags(ActivityFlags.ClearTop);
			DeviceState.currentActivity.StartActivity(gamplayActivityIntent);
		}

		private static void LoadLobbyView()
		{
            Intent scheduleActivityIntent = new Intent(DeviceState.currentActivity, typeof(Schedule));
            // Same ClearTop rule as for Gameplay, so going to the lobby closes screens stacked
            // above an existing Schedule activity.
            scheduleActivityIntent.AddFlags(ActivityFlags.ClearTop);
            DeviceState.currentActivity.StartActivity(scheduleActivityIntent);

        }

	}
}
