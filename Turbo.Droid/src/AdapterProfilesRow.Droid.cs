/*
 * Fills a RecyclerView of user profiles from a JArray of JSON user objects. OnCreateViewHolder
 * inflates a profile cell and wraps it in a ProfileCellViewHolder, which wires the follow, nudge
 * and whole-row taps once. OnBindViewHolder fills the recycled cell for one user and chooses among
 * the follow button, nudge button, presence dot and last-active timestamp. That choice rests on
 * the owning Profiles activity's follow-button state and on localUserIsViewingFollowing. Row taps
 * go through OnProfileClicked to ItemClick with the JSON item at the tapped position. Follow and
 * nudge taps call straight into the Profiles activity with the holder's current item.
 */
using Newtonsoft.Json.Linq;
using System;

using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Turbo;
using Android.OS;
using Turbo.Droid.Extensions;
using FFImageLoading.Views;

using Android.Support.V4.Content;
        


namespace Turbo.Droid
{
    class ProfilesRowAdapter : RecyclerView.Adapter
	{
		public event EventHandler<JObject> ItemClick;
		private Profiles profiles;
		private Context rowContext;
        /// <summary>
        /// When true, followed users get a presence dot and may get a nudge button. Nothing in this
        /// class sets it, and it starts false.
        /// </summary>
        internal bool localUserIsViewingFollowing = false;

        public override int ItemCount
		{
			get
			{
				return Items.Count;
			}
		}


        /// <summary>
        /// The constructor replaces this initial array with the caller's own JArray, so RefreshAll
        /// clears and refills the caller's array in place.
        /// </summary>
        public JArray Items = new JArray();

        public ProfilesRowAdapter(Context context, JArray _items)
		{
			// The cast throws unless the context is a Profiles activity. That activity supplies
			// followingBtnId, frameVariants and the follow and nudge actions.
			profiles = (Profiles)context;
			Items = _items;
			rowContext = context;
		}

		/// <summary>
		/// A null argument empties the list.
		/// </summary>
		public void RefreshAll(JArray _items)
		{
            Items.Clear();

            if (_items != null)
            {
                foreach (JObject i in _items)
                {
                    Items.Add(i);
                }
            }

            NotifyDataSetChanged();
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// Passing the parent with attachToRoot false gives the cell layout params suited to
			// the RecyclerView without adding it yet. The RecyclerView attaches it itself.
			View view = LayoutInflater.From(rowContext).Inflate(Resource.Layout.layoutProfileCell, parent, false);

			ProfileCellViewHolder viewHolder = new ProfileCellViewHolder(view, OnProfileClicked);
			return viewHolder;
		}

		void OnProfileClicked(object sender, int position)
		{
			// With no subscribers a row tap does nothing.
			if (ItemClick != null)
			{
				ItemClick(this, (JObject)Items[position]);
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
            // True whenever the activity's following button is in any state other than FOLLOWING.
            // It only decides whether the follow label can be shown.
            bool isUnfollowing = profiles.followingBtnId != Profiles.SocialBtnState.FOLLOWING;

			ProfileCellViewHolder viewHolder = holder as ProfileCellViewHolder;

			View view = viewHolder.ItemView;

			JObject item = (JObject)Items[position];

			// The holder's click handlers read these fields when tapped, so setting them on every
			// bind points them at the user shown now.
			viewHolder.Profiles = profiles;
			viewHolder.Item = item;

			int userId = ProfilesShared.GetUserId(item);

            ImageViewAsync userProfileImage = view.FindViewById<ImageViewAsync>(Resource.Id.profileCellMugshot);
			TextView usernameLabel = view.FindViewById<TextView>(Resource.Id.profileCellNameText);
			TextView levelLabel = view.FindViewById<TextView>(Resource.Id.profileCellLevelText);
			TextView xpLabel = view.FindViewById<TextView>(Resource.Id.profileCellPointsText);
			TextView followLabel = view.FindViewById<TextView>(Resource.Id.followUserText);
			ImageView levelGradiant = view.FindViewById<ImageView>(Resource.Id.levelLinearLayout);
			ImageView xpIcon = view.FindViewById<ImageView>(Resource.Id.xpIcon);
            ImageViewAsync userFrame = view.FindViewById<ImageViewAsync>(Resource.Id.ivMugshotFrame);
            TextView nudgeUserLabel = view.FindViewById<TextView>(Resource.Id.nudgeUserText);
            TextView timestampTV = view.FindViewById<TextView>(Resource.Id.tvTimestampView);
            TextView greenDot = view.FindViewById<TextView>(Resource.Id.tvGreenDot);

            // Holders are recycled, so these optional views are reset to Gone first. Only the
            // branches below turn them back on, which keeps another user's state from carrying
            // over.
            followLabel.Visibility = ViewStates.Gone;
            nudgeUserLabel.Visibility = ViewStates.Gone;
            timestampTV.Visibility = ViewStates.Gone;
            greenDot.Visibility = ViewStates.Gone;

            usernameLabel.Text = ProfilesShared.GetUserName(item);

            // The XP count is formatted with N0, which adds group separators and no decimals. For
            // example, 12345 becomes "12,345" in an en-US culture.
            xpLabel.TextFormatted = Helpers.GetOnFireAttributedText(ProfilesShared.GetUserXp(item).ToString("N0"), AndroidLocalizer.StringForKey(StringKey.profile_xp), 18);
			levelLabel.Text = ProfilesShared.GetUserLevel(item).ToString();

			bool onFriendList = false;

            bool amIFollowingThisUser = ProfilesShared.AmIFollowingThisUser(userId);

            RelativeLayout followingPresenceContainer = view.FindViewById<RelativeLayout>(Resource.Id.followingPresenceContainer);

            // The presence container shows only when viewing a following list and the local user
            // follows this user. Otherwise it is hidden so a reused cell drops any earlier dot.
            if (localUserIsViewingFollowing && amIFollowingThisUser)
            {
                View presenceDot = view.FindViewById<View>(Resource.Id.followingPresenceDot);

                switch (ProfilesShared.GetUserPresence(item))
                {
                    // Presence.OnlineNow gets the green dot and counts as on the friend list, which
                    // keeps the last-active timestamp hidden further down.
                    case Presence.OnlineNow:
                        onFriendList = true;
                        presenceDot.SetBackgroundResource(Resource.Drawable.presence_dot_green);
                        break;

                    case Presence.Offline:
                        presenceDot.SetBackgroundResource(Resource.Drawable.presence_dot_red);
                        break;

                    case Presence.OnlineRecently:
                        presenceDot.SetBackgroundResource(Resource.Drawable.presence_dot_gray);
                        break;
                }
                followingPresenceContainer.Visibility = ViewStates.Visible;
            }

            else
            {
                followingPresenceContainer.Visibility = ViewStates.Gone;
            }

            bool isUserMe = ProfilesShared.IsUserMe(item);

            // The local user's own row gets no follow button, nudge button or timestamp.
            if (!isUserMe)
            {
                // The nudge button needs three things together: viewing a following list, a
                // nudgeable user, and a user already followed.
                bool nudgeVisible = localUserIsViewingFollowing && ProfilesShared.IsUserNudgeable(item) && amIFollowingThisUser;

                if (nudgeVisible)
                {
                    nudgeUserLabel.Visibility = ViewStates.Visible;
                    nudgeUserLabel.Enabled = true;
                }
                else
                {
                    // If the user is already followed, the follow label is disabled and shows
                    // smaller grey "disabled" text. Otherwise it shows the normal follow text at
                    // 16.
                    followLabel.Visibility = isUnfollowing ? ViewStates.Visible : ViewStates.Gone;
                    followLabel.Enabled = !amIFollowingThisUser;
                    if (followLabel.Enabled)
                    {
                        followLabel.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.TurboMediumDarkBackground));
                        followLabel.Text = AndroidLocalizer.StringForKey(StringKey.profile_follow_button);
                        followLabel.TextSize = 16.0f;
                    }
                    else
                    {
                        followLabel.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.LightBluishGrayColor));
                        followLabel.Text = AndroidLocalizer.StringForKey(StringKey.profile_follow_button_disabled);
                        followLabel.TextSize = 12.0f;
                    }

                    // Example: viewing following with followingBtnId at FOLLOWING gives
                    // isUnfollowing false, so the label is Gone. An offline followed user who
                    // can't be nudged then gets the last-active timestamp. An OnlineNow user
                    // doesn't, because onFriendList is true.
                    if (followLabel.Visibility == ViewStates.Gone && !onFriendList)
                    {
                        timestampTV.Visibility = ViewStates.Visible;
                        greenDot.Visibility = ViewStates.Visible;
                        timestampTV.Text = ProfilesShared.GetUserLastActiveMessage(item, AndroidLocalizer.StringForKey);
                    }
                }
            }

			//load user portrait
			string url = ProfilesShared.GetUserImageUrl(item);
            // An empty URL shows the level gradient and XP icon in place of the portrait, and the
            // branches keep the two sets of views from showing at once.
            if (url != "")
            {
				levelGradiant.Visibility = ViewStates.Gone;
				xpIcon.Visibility = ViewStates.Gone;
                userProfileImage.Visibility = ViewStates.Visible;

                userProfileImage.LoadUserImageFromUrl(url);
            }
            else
            {
                levelGradiant.Visibility = ViewStates.Visible;
                xpIcon.Visibility = ViewStates.Visible;
                userProfileImage.Visibility = ViewStates.Gone;
            }

            LoadUserFrame(item,userFrame);
        }

        void LoadUserFrame(JObject user, ImageViewAsync UserFrame)
        {
            // A null frame URL hides the frame, so a recycled cell doesn't keep another user's
            // frame.
            string url = ProfilesShared.GetFollowerFrameUrl(user);

            if (url != null)
            {
                // For a variant frame, the team's small logo drawable is turned into a base64
                // string. That string goes into a replacement dictionary handed to the SVG loader,
                // so the loaded frame can be customised per team.
                if (ProfilesShared.DoesUserHaveFrameWithVariant(user)) {

                    int variantId = ProfilesShared.GetUserVariantId(user);
                    JObject variant = ProfilesShared.GetUserVariantById(profiles.frameVariants, variantId);
                    int resource = Helpers.GetTeamLogoResource(UserFrame.Context, ProfilesShared.GetFrameVariantTeamId(variant), "smalllogo");
                    string uri = Helpers.ConvertDrawableToBase64String(resource);
                    UserFrame.LoadSvgFrameVariantImageFromUrl(url, ProfilesShared.GetVariantReplacementDictionary(variant, uri));
                }
                else
                {
                    UserFrame.LoadUserFrameFromUrl(url);
                }
                UserFrame.Visibility = ViewStates.Visible;
            }
            else
            {
                UserFrame.Visibility = ViewStates.Gone;
            }
        }

		/// <summary>
		/// Handlers are attached once, when the holder is created, and never again on bind. The
		/// Profiles and Item fields are filled in by OnBindViewHolder before a tap can reach them.
		/// </summary>
		public class ProfileCellViewHolder : RecyclerView.ViewHolder
		{
			internal Profiles Profiles;
			internal JObject Item;
            TextView nudgeBtn;
            TextView followUserBtn;
			public ProfileCellViewHolder(View view, Action<object, int> listener) : base(view)
			{
				nudgeBtn = view.FindViewById <TextView>(Resource.Id.nudgeUserText);
				followUserBtn = view.FindViewById <TextView>(Resource.Id.followUserText);

				followUserBtn.Click += (object sender, EventArgs e) =>
				{
					Profiles.FollowUnfollowUser(Item);
				};

				nudgeBtn.Click += (object sender, EventArgs e) => 
				{
					// The button is disabled on tap to block repeated nudges. The next bind of a
					// nudgeable user turns it back on.
					nudgeBtn.Enabled = false;
					Profiles.NudgeUser(Item);
				};

				view.Click += (sender, args) =>
				{
					// AdapterPosition is read at tap time, not captured at bind time, so the
					// reported index follows later changes to the list.
					listener(sender, AdapterPosition);
				};
			}
		}
    }

}
