/*
 * Binds a draft lineup, a JSON array with one object per period, to horizontal cards. Each holder
 * records its layout's default headshot, pick icon and underline visibility when it is created.
 * Binding restores those defaults before applying the slot, because recycled holders still show
 * the previous slot's images. A filled slot loads the player's headshot, and an empty one is shown
 * locked once its period has passed. Tapping a card passes its adapter position through the
 * holder's listener to OnPlayerStats, which hands that slot's object to the Draft activity.
 */
using System;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FFImageLoading.Views;
using Newtonsoft.Json.Linq;
using Turbo.Droid.Extensions;

namespace Turbo.Droid
{

	public class LineupRecyclerAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// The Draft activity that supplies the display metrics and receives tapped slots.
		/// </summary>
		Draft draft;
		public JArray lineup;

		void HandleAction()
		{

		}

		public LineupRecyclerAdapter(JArray _lineup, Draft _draft)
		{
			draft = _draft;
			lineup = _lineup;
		}

		public JArray GetLineup()
		{
			return lineup;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var metrics = draft.Resources.DisplayMetrics;
			var width = metrics.WidthPixels;
			// Create a new View
			View cardView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.lineup_card_side_content, parent, false);

			// Create a ViewHolder to hold view references inside the CardView
			LineupViewHolder vh = new LineupViewHolder(cardView, OnPlayerStats);

			// Each card gets a fifth of the screen width, so five cards fill the visible row.
			cardView.LayoutParameters.Width = (int)(width / 5f);
			cardView.ClipToOutline = false;

			return vh;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var myHolder = holder as LineupViewHolder;

			JObject game = (JObject)lineup[position];

			string lastName = GetToken("last_name", game);

			int period = position + 1;

			// Positions are zero-based and periods one-based, so position 0 is labeled as the 1st
			// period.
			string periodString = IntegerExtensions.DisplayWithOrdinal(period);

			// modify the display of the players last name and format it
			lastName = DraftShared.FormatLastName(lastName);
			myHolder.Name.Text = lastName;
			myHolder.Period.Text = periodString;

			// Restore the layout's initial images and underline, since holders are reused across periods.
			myHolder.AthleteImage.SetImageDrawable(myHolder.DefaultHeadshot);
			myHolder.ItemView.FindViewById<ImageView>(Resource.Id.player_pick_question).SetImageDrawable(myHolder.DefaultPickIcon);
			myHolder.ItemView.FindViewById<ImageView>(Resource.Id.idUnderlineBackground).Visibility = myHolder.DefaultUnderlineVisibility;

			// An object with no properties marks a period with no pick yet.
			if (game.HasValues)
			{
				ImageViewAsync img = myHolder.ItemView.FindViewById<ImageViewAsync>(Resource.Id.headshot_img_view);
				img.LoadPlayerHead(game.SelectToken("external_team_id").ToString(), game.SelectToken("external_athlete_id").ToString(), true);
			}else
			{ 
				// Example: if the current period is 3, empty slots at positions 0 and 1 are
				// locked, while position 2, the current one, keeps the default pick icon.
				if (DraftShared.GetCurrentPeriodForDraft() - 1 > position)
				{
					ImageView selectsTriangle = myHolder.ItemView.FindViewById<ImageView>(Resource.Id.player_pick_question);
					selectsTriangle.SetImageResource(Resource.Drawable.icon_locked);

					ImageView idUnderlineBackground = myHolder.ItemView.FindViewById<ImageView>(Resource.Id.idUnderlineBackground);
					idUnderlineBackground.Visibility = ViewStates.Gone;
				}
			}
		}

		private void OnPlayerStats(int position)
		{
			if(draft != null){
				// AdapterPosition is negative for a holder that is no longer bound, so this range
				// check drops those clicks.
				if(position >= 0 && position < lineup.Count){
					var selectedGame = (JObject)lineup[position];
					draft.LoadContentView(selectedGame);
				}
			}
		}

		/// <summary>
		/// Returns an empty string rather than null when the token is missing, so FormatLastName
		/// receives a string.
		/// </summary>
		string GetToken(string token, JObject o)
		{
			if (o.SelectToken(token) != null)
			{
				return o.SelectToken(token).ToString();
			}else{
				return "";
			}
		}

		public override int ItemCount
		{
			get { return lineup.Count; }
		}

		public class LineupView : RecyclerView.ViewHolder
		{
			public View lineupView { get; set; }

			public LineupView(View view, Action<int> listener) : base(view)
			{
				lineupView = view;
			}
		}

		public class LineupViewHolder : RecyclerView.ViewHolder
		{
			public TextView Name { get; private set; }
			public TextView Period { get; private set; }
			public ImageViewAsync AthleteImage { get; private set; }
			public Drawable DefaultHeadshot { get; private set; }
			public Drawable DefaultPickIcon { get; private set; }
			public ViewStates DefaultUnderlineVisibility { get; private set; }

			public LineupViewHolder(View view, Action<int> listener) : base(view)
			{
				Name = view.FindViewById<TextView>(Resource.Id.opp_game_list_item_abbrev);
				Period = view.FindViewById<TextView>(Resource.Id.opp_game_list_item_status);
				AthleteImage = view.FindViewById<ImageViewAsync>(Resource.Id.headshot_img_view);
				DefaultHeadshot = AthleteImage.Drawable;
				DefaultPickIcon = view.FindViewById<ImageView>(Resource.Id.player_pick_question).Drawable;
				DefaultUnderlineVisibility = view.FindViewById<ImageView>(Resource.Id.idUnderlineBackground).Visibility;

				// AdapterPosition is read at click time, not at creation, so the position stays
				// correct after the holder is rebound.
				view.Click += (sender, args) => { listener(base.AdapterPosition); };
			}
		}
	}

	/// <summary>
	/// Forwards scroll events to the base listener without adding behavior.
	/// </summary>
	public class LineupScrollListener : RecyclerView.OnScrollListener
	{
		public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
		{
			var recyclerViewWidth = recyclerView.Width;
			base.OnScrolled(recyclerView, dx, dy);
		}

		public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
		{
			base.OnScrollStateChanged(recyclerView, newState);
		}

	}
}
