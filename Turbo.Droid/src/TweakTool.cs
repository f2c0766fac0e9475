/*
 * Lets the player nudge the audio delay in 0.5 steps before joining a game, keeping the running
 * total within ±10. Clicks change a per-screen offset. Update enables or disables the step buttons
 * and refreshes the shown time, and it also runs on every gametableGameDataUpdate message.
 * Starting the game folds the offset into a static total, saves that total with the current audio
 * sync details, adds the offset to the app's audio delay and connects to gameplay.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using System;
using Android.Runtime;
using Android.Text;
using Android.Content;
using Java.Lang;
using Turbo.AWS;
using Newtonsoft.Json.Linq;
using PubSubLib;
using Newtonsoft.Json;
using Android.Text.Style;
using Android.Support.V7.Widget;

namespace Turbo.Droid 
{
	[Activity(Label = "TweakTool", Theme = "@style/Theme.Translucent.NoTitleBar.Fullscreen", ScreenOrientation = ScreenOrientation.Landscape)]
	public class TweakTool : FullscreenActivity
	{
		TurboState t = ApplicationState.TurboState;
		/// <summary>
		/// Static, so the total carries across instances of this screen for the life of the
		/// process; offset starts at zero in each new instance.
		/// </summary>
		private static double aggregatedOffset = 0;
		double offset = 0;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.testscreen);
			EmphasizePlusAndMinusInMessage();


			ImageView ministerwheelback = FindViewById<ImageView>(Resource.Id.ministerwheelback);
			ministerwheelback.Click += (a, c) =>
			{
				// The click guard allows a step while the total is above −10. Update, however,
				// disables this button once the next step would reach −10, so the buttons keep the
				// total between −9.5 and 9.5.
				if (aggregatedOffset + offset > -10) // -10 is min audio offset value
				{
					offset = offset - .5;
				}
				Update();
			};

			ImageView ministerwheelfwd = FindViewById<ImageView>(Resource.Id.ministerwheelfwd);
			ministerwheelfwd.Click += (a, c) =>
			{
				if (aggregatedOffset + offset < 10) // 10 is max audio offset value
				{
					offset = offset + .5;
				}
				Update();
			};

			ImageView exit = FindViewById<ImageView>(Resource.Id.exit);
			exit.Click += (a, c) =>
			{
				Finish();
			};

			TextView startGame = FindViewById<TextView>(Resource.Id.startgame);
			startGame.Click += (a, c) =>
			{
				SetManualTime();
				Finish();
			};

			Update();

			PubSub.SubscribeOnMainThread(this, "gametableGameDataUpdate", (JObject obj) =>
			{
				Update();
			});
		}

		private void EmphasizePlusAndMinusInMessage()
		{
			string message = AndroidLocalizer.StringForKey(StringKey.tweak_tool_message);
			TextView messagetext = FindViewById<TextView>(Resource.Id.messagetext);
			messagetext.TextFormatted = Emphasize(message, new string[] { "-", "+" }, 28);
		}

		private SpannableString Emphasize(string sentence, string[] wordsInOrderOfAppearance, int emphasisSize)
		{
			SpannableString result = new SpannableString(sentence);
			for (int i = 0; i < wordsInOrderOfAppearance.Length; i++)
			{
				string word = wordsInOrderOfAppearance[i];
				// Each word is searched from the start of the sentence, so only its first
				// occurrence is styled, whatever the array order.
				int start = sentence.IndexOf(word, System.StringComparison.Ordinal);
				int end = start + word.Length;
				AbsoluteSizeSpan bigTextSpan = new AbsoluteSizeSpan(emphasisSize, true);
				float yOffset = 3;
				// 3sp converted to pixels, applied together with a 28dip size to the same
				// character range.
				float shift = yOffset * this.Resources.DisplayMetrics.ScaledDensity;
				BaselineOffsetSpan spanConfig2 = new BaselineOffsetSpan((int)shift);
				result.SetSpan(bigTextSpan, start, end, SpanTypes.ExclusiveExclusive);
				result.SetSpan(spanConfig2, start, end, SpanTypes.ExclusiveExclusive);
			}

			return result;
		}


		private void SetManualTime()
		{
			// The total is updated before the record is built, so adjusted_offset includes this
			// session's change, while AudioDelay receives only the session offset.
			aggregatedOffset += offset;
			AWS_Connect.SaveRecord(ReturnRecordObject());
			ApplicationState.TurboState.AudioDelay += offset;
			ConnectToAGame.ConnectToGameplay();
		}

		private void Update()
		{
			ImageView ministerwheelfwd = FindViewById<ImageView>(Resource.Id.ministerwheelfwd);
			ImageView ministerwheelback = FindViewById<ImageView>(Resource.Id.ministerwheelback);
			ministerwheelfwd.Enabled = aggregatedOffset + offset + .5 < 10;
			ministerwheelback.Enabled = aggregatedOffset + offset - .5 > -10;
			UpdateGameClock();
		}

		private void UpdateGameClock()
		{
			TextView offSetText = FindViewById<TextView>(Resource.Id.offsettext);
			// Shows text derived from the session offset only, not from the stored total.
			offSetText.Text = DelayOffsetProvider.AdjustUserTimeFromOffset(offset);
		}

		private JObject ReturnRecordObject()
		{
			ReceiveAudioSyncShared syncShared = DeviceState._turboMain.audioSyncManager.audioSyncShared;

			var result = new JObject();
			result.Add("channel", syncShared.Channel);
			result.Add("channel_id", syncShared.ChannelId);
			result.Add("welsadex_offset", syncShared.WelsadexOffset);
			result.Add("s3_offset", syncShared.S3Offset);
			result.Add("adjusted_offset", aggregatedOffset);
			return result;
		}
	}
}
