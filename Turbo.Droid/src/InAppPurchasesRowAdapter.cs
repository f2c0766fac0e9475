/*
 * Supplies a list view with one row per boost product held in a JSON array, and drives a two-step
 * confirm flow on each row's buttons. GetView reuses or inflates a productRow layout, colours it
 * by position, fills its text from InAppPurchasesShared, and resets it to the short state with no
 * confirm buttons, showing a countdown clock when the boost is active. Each button stores its row
 * position in Tag. The click handlers read that position back to find both the JSON item and the
 * list view's child, then swap the activate button for a cancel/confirm pair shown at the tall
 * height. On confirm, the item goes to the hosting InAppPurchases activity to be purchased or
 * activated.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Android.Support.V4.Content;
using Android.Graphics;


namespace Turbo.Droid
{


	/// <summary>
	/// Items are cast to JObject whenever they are read, so every element of the array must be a
	/// JSON object or the cast throws.
	/// </summary>
	class InAppPurchasesRowAdapter : BaseAdapter<JObject>
	{
		/// <summary>
		/// Set by casting the constructor's context, so the adapter must be built with an
		/// InAppPurchases context; any other context throws InvalidCastException.
		/// </summary>
		InAppPurchases inAppPurchases;
		Android.Content.Context rowContext;
		/// <summary>
		/// Pixel heights computed from 165 and 200 density units times the display density; at a
		/// density of 2.0 they are 330 and 400, and any fraction is truncated by the int cast.
		/// </summary>
		internal int shortCellHeight;
		internal int tallCellHeight;
		/// <summary>
		/// The constructor replaces this empty array with the caller's array, so the adapter and
		/// caller share one JArray that RefreshAll later edits in place.
		/// </summary>
		JArray items = new JArray();
		public InAppPurchasesRowAdapter (Android.Content.Context context, JArray _items) : base()
		{ 
			inAppPurchases = (InAppPurchases)context;
			items = _items;
			rowContext = context;
			shortCellHeight = (int)(165 * context.Resources.DisplayMetrics.Density);
			tallCellHeight = (int)(200 * context.Resources.DisplayMetrics.Density);
		}

		public override int Count
		{
			get {
				// A null array yields zero rows instead of throwing.
				if(items == null) { return 0; }
				return items.Count;
			}
		}

		public override long GetItemId(int position)
		{
			// Ids are just positions, so they change whenever RefreshAll reorders the data.
			return position;
		}

		public override JObject this [int position] {
			get {
				return (JObject)items [position];
			}
		}

		/// <summary>
		/// Returns the adapter's own array; edits made through it reach the list only after
		/// NotifyDataSetChanged.
		/// </summary>
		public JArray GetItems () {
			return items;
		}

		/// <summary>
		/// Empties the shared array, copies in each element of the new one (each must cast to
		/// JObject), then tells the list view to rebind its visible rows.
		/// </summary>
		public void RefreshAll( JArray _items ) {
			items.Clear ();
			foreach (JObject item in _items) {
				items.Add (item);
			}
			NotifyDataSetChanged ();
		}

		// Called by Android every time a row needs to form itself, either when a new row is displayed
		// We don't normally create new views, but rather "recycle" one that has scrolled off screen
		// https://docs.microsoft.com/en-us/xamarin/android/user-interface/controls/listview?pivots=windows#specifying_data_templates
		public override View GetView(int position, View convertView, ViewGroup parent) {

			//## Get our data
			View view = convertView;
			JObject jsonObject = (JObject)items [position];

			if (view == null) {
				// otherwise create a new "row"
				view = LayoutInflater.From(rowContext).Inflate(Resource.Layout.productRow, null, false);
			}

			// We can afford to look these up by ID here though because we know we don't have too many

			RelativeLayout info_background = view.FindViewById<RelativeLayout> (Resource.Id.infoBackground);
			LinearLayout confirm_buttons = view.FindViewById<LinearLayout> (Resource.Id.confirmButtons);
			ImageView productImage = view.FindViewById<ImageView> (Resource.Id.productImage);
			TextViewNoPadding productName = view.FindViewById<TextViewNoPadding>(Resource.Id.tv_productName);
			TextView productDetails = view.FindViewById<TextView>(Resource.Id.tv_productDetail);
			TextView boostAvailableLabel = view.FindViewById<TextView> (Resource.Id.tv_availableBoostCount_label);
			TextView boostCount = view.FindViewById<TextView> (Resource.Id.tv_availableBoostCount);
			TextView addBoostButton = view.FindViewById<TextView> (Resource.Id.tv_buyButton);
			ImageView goldCoinIconView = view.FindViewById<ImageView> (Resource.Id.img_addBoostButton);
			TextView costText = view.FindViewById<TextView> (Resource.Id.tv_productCost);
			TextView addButtonView = view.FindViewById<TextView> (Resource.Id.tv_productCost_label);
			TextView activateBoostButton = view.FindViewById<TextView> (Resource.Id.tv_productActivate);
			TextView buttonBorderView = view.FindViewById<TextView> (Resource.Id.tv_buttonBorder);
			TextView cancelOption = view.FindViewById<TextView> (Resource.Id.tv_cancelOption);
			TextView confirmOption = view.FindViewById<TextView> (Resource.Id.tv_confirmOption);
			TextView confirmText = view.FindViewById<TextView> (Resource.Id.tv_confirmText);
			RelativeLayout rowBackground = view.FindViewById<RelativeLayout> (Resource.Id.rl_rowBackground);

			// Reset to grey on every bind because a reused row may still carry the charcoal
			// background set by ShowCountdownClock.
			rowBackground.SetBackgroundColor (new Color (ContextCompat.GetColor (rowContext, Resource.Color.ixredex_grey3)));

			// Remove the confirm buttons
			confirm_buttons.Visibility = ViewStates.Gone;

			// Clicking "add"
			addButtonView.Click -= OnAddBoostClicked;
			// Removing the handler before adding it keeps a reused view from collecting duplicate
			// subscriptions, which would run the handler once per bind on a single tap.
			addButtonView.Click += OnAddBoostClicked;
			// Re-tagged on each bind because a reused view may still hold the position of the row
			// it showed before.
			addButtonView.Tag = position;

			addBoostButton.Click -= OnAddBoostClicked;
			addBoostButton.Click += OnAddBoostClicked;
			addBoostButton.Tag = position;

			// Clicking "activate"
			activateBoostButton.Click -= OnActivateBoostClicked;
			activateBoostButton.Click += OnActivateBoostClicked;
			activateBoostButton.Tag = position;

			// Row specific assembly
			if (position == 0) {
				// Colour scheme depends only on position: with five rows the result is blue,
				// purple, then orange for rows 2, 3 and 4.
				StyleCell(view, Resource.Color.ixredex_turbo_blue, Resource.Drawable.border_blue, Resource.Drawable.background_blue);
			} else if (position == 1) {
				StyleCell(view, Resource.Color.ixredex_purple_early, Resource.Drawable.border_purple, Resource.Drawable.background_purple);
			} else {
				StyleCell(view, Resource.Color.ixredex_orange, Resource.Drawable.border_orange, Resource.Drawable.background_orange);
			}

			// Fill in the details
			productName.Text = InAppPurchasesShared.GetProductName(jsonObject);
			productDetails.Text = InAppPurchasesShared.GetProductDescription(jsonObject);

			boostCount.Text = InAppPurchasesShared.GetBoostsAvailableCount(jsonObject).ToString();

			costText.Text = InAppPurchasesShared.GetBoostCost (jsonObject).ToString();

			// Gray out activate button if no boosts
			if (InAppPurchasesShared.IsUserBoostAvailable(jsonObject)) {
				activateBoostButton.Alpha = 1f;
				buttonBorderView.Alpha = 1f;
			} else {
				// Only dimmed, still clickable; OnActivateBoostClicked checks availability again
				// and does nothing when none is available.
				activateBoostButton.Alpha = 0.4f;
				buttonBorderView.Alpha = 0.4f;
			}

			// Hide confirm buttons (i.e. "are you sure"), put height back to normal
			HideConfirmButtons (view);
			SetRowHeight (view, shortCellHeight);



			// Countdown clock for Activated Boosts
			if (InAppPurchasesShared.IsActiveBoost(jsonObject)) {
				// The digits are filled before the panel is shown. ShowCountdownClock also
				// switches the background to charcoal and sets the border alpha back to 1,
				// overriding the values set above.
				UpdateCountdown (view, position);
				ShowCountdownClock (view);
			} else {
				HideCountdownClock (view);
			}

			return view;
		}

		//## UPDATE COUNTDOWN
		public void UpdateCountdown (View row, int position) {
			// Returns without action on a null row. The position indexes items directly, so an
			// out-of-range value throws.
			if (row == null) { return; }
			JObject jsonObject = (JObject)items [position];
			if (jsonObject == null) { return; }

			if (InAppPurchasesShared.IsActiveBoost(jsonObject)) {
				TextView clockSetsView = row.FindViewById<TextView> (Resource.Id.tv_clock_sets);
				TextView clockMinsView = row.FindViewById<TextView> (Resource.Id.tv_clock_mins);
				TextView clockTensView = row.FindViewById<TextView> (Resource.Id.tv_clock_tens);
				TextView clockSecsView = row.FindViewById<TextView> (Resource.Id.tv_clock_secs);

				DateTime expireyDateTime = InAppPurchasesShared.ActiveBoostExpiryDate(jsonObject);

				// Four strings are read from the result in order and placed in the sets, mins,
				// tens and secs views.
				List<string> countdown = InAppPurchasesShared.ActiveBoostCountdown(expireyDateTime);

				clockSetsView.Text = countdown [0];
				clockMinsView.Text = countdown [1];
				clockTensView.Text = countdown [2];
				clockSecsView.Text = countdown [3];
			} else {
				// If the boost is no longer active but the clock panel is still visible from the
				// last bind, the host refreshes its header. The row itself is left unchanged until
				// it is bound again.
				RelativeLayout info_background = row.FindViewById<RelativeLayout> (Resource.Id.infoBackground);
				if (info_background.Visibility == ViewStates.Visible) {
					inAppPurchases.RefreshHeader ();
				}
			}
		}


		//## SET ROW HEIGHT
		void SetRowHeight( View row, int height ) {
			// Uses AbsListView.LayoutParams because the rows are children of a list view; the
			// width fills the parent and only the height varies.
			AbsListView.LayoutParams layoutParams = new AbsListView.LayoutParams (AbsListView.LayoutParams.MatchParent, height);
			row.LayoutParameters = layoutParams;
		}

		//## CLICK HANDLERS
		void OnAddBoostClicked (object sender, System.EventArgs e)
		{
			TextView buttonView = (TextView)sender;

			// The Tag holds the adapter position, which is used here as the child index within the
			// list view.
			View row = inAppPurchases.productsListView.GetChildAt ((int)buttonView.Tag);

			JObject jsonObject = GetBoostFromTag(((TextView)sender));
			// check to see if there are purchasable boosts available for the user
			// if there are none, show purchase box instead
			if (InAppPurchasesShared.CanPurchaseBoost (jsonObject)) {
				// Grows the row to fit the confirm prompt; ShowConfirmButtons also applies the
				// tall height.
				SetRowHeight (row, tallCellHeight);
				ShowConfirmButtons (row);
				TextView confirmText = row.FindViewById<TextView> (Resource.Id.tv_confirmText);
				confirmText.Text = AndroidLocalizer.StringForKey(StringKey.boost_add_sizzle);

				TextView cancelBtn = row.FindViewById<TextView> (Resource.Id.tv_cancelOption);
				TextView addBoostBtn = row.FindViewById<TextView> (Resource.Id.tv_confirmOption);

				cancelBtn.Click -= OnCancelClicked;
				cancelBtn.Click += OnCancelClicked;
				cancelBtn.Tag = (int)buttonView.Tag;

				// Add and activate share one confirm button, so both handlers are removed before
				// this one is attached. Otherwise, after both flows had been used, a single tap
				// would both purchase and activate.
				addBoostBtn.Click -= OnActivateConfirmClicked;
				addBoostBtn.Click -= OnAddBoostConfirmClicked;
				addBoostBtn.Click += OnAddBoostConfirmClicked;
				addBoostBtn.Tag = (int)buttonView.Tag;
			} else {
				// With nothing purchasable, the host shows its purchase inventory instead of the
				// confirm prompt.
				inAppPurchases.ShowPurchaseInventory (jsonObject);
			}
		}

		void OnAddBoostConfirmClicked (object sender, System.EventArgs e)
		{
			TextView addBoostBtn = (TextView)sender;

			View row = inAppPurchases.productsListView.GetChildAt ((int)addBoostBtn.Tag);

			// Collapses the row back to short height and restores the activate button before
			// handing the item to the purchase call.
			HideConfirmButtons (row);
			JObject jsonObject = GetBoostFromTag(((TextView)sender));
			inAppPurchases.PurchaseBoostPack(jsonObject);
		}

		void OnActivateBoostClicked (object sender, System.EventArgs e)
		{
			TextView buttonView = (TextView)sender;

			View row = inAppPurchases.productsListView.GetChildAt ((int)buttonView.Tag);
			JObject jsonObject = GetBoostFromTag(((TextView)sender));

			// Only show this if we have > 1 boost available (and there's no active boost)
			if (InAppPurchasesShared.IsUserBoostAvailable(jsonObject) && !InAppPurchasesShared.IsActiveBoost(jsonObject)) {
				// Confirmation appears only when a boost is available and none is active; in every
				// other case the tap has no effect.
				ShowConfirmButtons (row);
				TextView confirmText = row.FindViewById<TextView> (Resource.Id.tv_confirmText);
				confirmText.Text = AndroidLocalizer.StringForKey(StringKey.boost_activation_sizzle);

				TextView cancelBtn = row.FindViewById<TextView> (Resource.Id.tv_cancelOption);
				TextView activateBtn = row.FindViewById<TextView> (Resource.Id.tv_confirmOption);

				cancelBtn.Click -= OnCancelClicked;
				cancelBtn.Click += OnCancelClicked;
				cancelBtn.Tag = (int)buttonView.Tag;

				activateBtn.Click -= OnAddBoostConfirmClicked;
				activateBtn.Click -= OnActivateConfirmClicked;
				activateBtn.Click += OnActivateConfirmClicked;
				activateBtn.Tag = (int)buttonView.Tag;
			}
		}

		void OnActivateConfirmClicked (object sender, System.EventArgs e)
		{
			TextView addBoostBtn = (TextView)sender;

			// Resolves the row the same way as the add flow, by using the tagged position as the
			// child index.
			View row = inAppPurchases.productsListView.GetChildAt ((int)addBoostBtn.Tag);

			HideConfirmButtons (row);

			JObject jsonObject = GetBoostFromTag(((TextView)sender));
			inAppPurchases.ActivateBoostPack (jsonObject);
		}

		void OnCancelClicked (object sender, System.EventArgs e)
		{
			TextView cancelButtonView = (TextView)sender;

			// Cancel only restores the row's layout; no purchase or activation call is made.
			View row = inAppPurchases.productsListView.GetChildAt ((int)cancelButtonView.Tag);

			SetRowHeight (row, shortCellHeight);
			HideConfirmButtons (row);
		}


		//## COUNTDOWN CLOCK
		void ShowCountdownClock(View row) {
			// Marks the row as counting down; UpdateCountdown later reads this panel's visibility
			// to decide whether to refresh the header.
			RelativeLayout info_background = row.FindViewById<RelativeLayout> (Resource.Id.infoBackground);
			info_background.Visibility = ViewStates.Visible;
			TextView buttonBorder = row.FindViewById<TextView> (Resource.Id.tv_buttonBorder);
			buttonBorder.Alpha = 1f;
			RelativeLayout bgView = row.FindViewById<RelativeLayout> (Resource.Id.rl_rowBackground);
			bgView.SetBackgroundColor (new Color (ContextCompat.GetColor (rowContext, Resource.Color.ixredex_charcoal)));
		}

		void HideCountdownClock (View row) {
			RelativeLayout info_background = row.FindViewById<RelativeLayout> (Resource.Id.infoBackground);
			// Hides only the panel; GetView resets the grey background on each bind.
			info_background.Visibility = ViewStates.Gone;
		}

		//## CONFIRM BUTTONS
		void ShowConfirmButtons(View row) {
			// Swaps the single activate button for the prompt and cancel/confirm pair at the tall
			// height; HideConfirmButtons reverses every step at the short height.
			SetRowHeight (row, tallCellHeight);
			TextView confirmPrompt = row.FindViewById<TextView> (Resource.Id.tv_confirmText);
			confirmPrompt.Visibility = ViewStates.Visible;
			LinearLayout confirmButtons = row.FindViewById<LinearLayout> (Resource.Id.confirmButtons);
			confirmButtons.Visibility = ViewStates.Visible;
			TextView activateButton = row.FindViewById<TextView> (Resource.Id.tv_productActivate);
			activateButton.Visibility = ViewStates.Gone;
		}

		void HideConfirmButtons (View row) {
			SetRowHeight (row, shortCellHeight);
			TextView confirmPrompt = row.FindViewById<TextView> (Resource.Id.tv_confirmText);
			confirmPrompt.Visibility = ViewStates.Gone;
			LinearLayout confirmButtons = row.FindViewById<LinearLayout> (Resource.Id.confirmButtons);
			confirmButtons.Visibility = ViewStates.Gone;
			TextView activateButton = row.FindViewById<TextView> (Resource.Id.tv_productActivate);
			activateButton.Visibility = ViewStates.Visible;
		}

		JObject GetBoostFromTag(TextView sender) {
			TextView buttonView = (TextView)sender;
			// Unboxes the position stored in Tag; the Tag must have been set to an int by GetView
			// or a click handler.
			int position = (int)buttonView.Tag;
			JObject jsonObject = (JObject)items [position];
			return jsonObject;
		}

		/// <summary>
		/// Text colours are resolved against DeviceState.currentActivity rather than rowContext.
		/// The same background drawable is applied to the activate button, the confirm pair, the
		/// cost label and the info panel, while the border gets its own drawable.
		/// </summary>
		void StyleCell (View row, int primaryColor, int borderDrawable, int backgroundDrawable ) {
			row.FindViewById<TextViewNoPadding>(Resource.Id.tv_productName).SetTextColor(Android.Support.V4.Content.ContextCompat.GetColorStateList(DeviceState.currentActivity, primaryColor));
			row.FindViewById<TextView> (Resource.Id.tv_productDetail).SetTextColor (Android.Support.V4.Content.ContextCompat.GetColorStateList (DeviceState.currentActivity, primaryColor));
			row.FindViewById<TextView> (Resource.Id.tv_productActivate).SetBackgroundResource (backgroundDrawable);
			row.FindViewById<LinearLayout> (Resource.Id.confirmButtons).SetBackgroundResource (backgroundDrawable);
			row.FindViewById<TextView> (Resource.Id.tv_productCost_label).SetBackgroundResource (backgroundDrawable);
			row.FindViewById<TextView> (Resource.Id.tv_buttonBorder).SetBackgroundResource (borderDrawable);
			row.FindViewById<RelativeLayout> (Resource.Id.infoBackground).SetBackgroundResource (backgroundDrawable);
		}

	}
}
