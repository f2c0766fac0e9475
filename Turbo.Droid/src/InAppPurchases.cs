/*
 * A portrait purchase screen that lists boost items on an XP tab and a coin tab and sells three
 * gem packs from the store products list. OnCreate binds views, wires the tabs and pack buttons,
 * then awaits boosts, products and the user header in turn before filling the list and the pack
 * labels, all behind a spinning loading overlay. Buying or activating a boost, and a confirmed
 * payment, reload the header and publish "reload_local_profile_header" so other screens refresh.
 * While the screen is between resume and stop, a one-second timer asks the row adapter to update
 * each visible row's countdown on the main thread.
 */
namespace Turbo.Droid
{
	using Android.App;
	using Android.Views.Animations;
	using Android.Views;
	using Android.Widget;
	using Android.OS;
	using System.Collections.Generic;
	using Android.Content;
	using Plugin.InAppBilling;
	using Plugin.InAppBilling.Abstractions;
	using Android.Net;
    using System;
    using System.Threading.Tasks;
    using Android.Graphics.Drawables;
    using Newtonsoft.Json.Linq;
    using PubSubLib;
    using Android.Graphics;
    using Android.Support.V4.Content;

    [Activity(Label = "InAppPurchases", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.NoTitle")]
	public class InAppPurchases : FullscreenActivity
	{
		#region Layout Bindings
		
		TextView headerLbl;
		ImageView headerBlueLine;
		ImageView goldBoostActiveIcon;
		TextView userHardCurrency;
		TextView userSoftCurrency;
		TextView xpBoostTab;
		TextView coinBoostTab;
		TextView tabMessage;
		RelativeLayout backLayout;
		LinearLayout purchasePacksLayout;
		LinearLayout productsLayout;
		RelativeLayout addPacksLayout;
		TextView doneButton;
		TextView pack1;
		TextView pack2;
		TextView pack3;
		TextView pack1GemCount;
		TextView pack2GemCount;
		TextView pack3GemCount;
		TextView productTitle;
		TextView productPage;
		TextView productDesc;
		TextView pack1Price;
		TextView pack2Price;
		TextView pack3Price;

		#endregion

		/// <summary>
		/// Store products from GetProducts; indices 0, 1 and 2 match the Tag values of the three
		/// pack buttons.
		/// </summary>
		List<InAppBillingProduct> products;
		/// <summary>
		/// Starts empty so the adapter built in OnCreate has an array before GetBoosts runs.
		/// GetBoosts then assigns a new array here, and rows show it only through ReloadInventory's
		/// RefreshAll call.
		/// </summary>
		JArray boosts = new JArray();
		public ListView productsListView;
		InAppPurchasesRowAdapter productsRowAdapter;
		/// <summary>
		/// Picks the list ReloadInventory shows. The tab clicks set it; before any click it holds
		/// the enum's default value.
		/// </summary>
		BoostType boostType;
		/// <summary>
		/// Created in OnResume and disposed in OnStop. Its callback runs on a thread-pool thread,
		/// not the UI thread.
		/// </summary>
		System.Threading.Timer clockTimer;
		/// <summary>
		/// Bound to the main looper so timer callbacks can post view work back to the UI thread.
		/// </summary>
		Handler mainLooper = new Handler(Looper.MainLooper);


		/// <summary>
		/// Order matters here. Views must be bound before StyleInventory and SetTabs use the
		/// fields. Boosts and products must be loaded before ReloadInventory and
		/// UpdateBoostProductPacks read them. ShowActivity can run first because it looks up its
		/// own views.
		/// </summary>
		protected override async void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			SetContentView (Resource.Layout.mobile_Game_InAppPurchases);

			productsListView = FindViewById<ListView> (Resource.Id.inAppPurchasesListView);
			productsRowAdapter = new InAppPurchasesRowAdapter (this, boosts);
			productsListView.Adapter = productsRowAdapter;

			ImageButton backButton = FindViewById<ImageButton> (Resource.Id.backButton);
			
			backButton.Click += delegate
			{
				Finish();
			};

			ShowActivity();

			BindLayoutElements ();

			// Posting waits until after layout, when MeasuredWidth is known, so the blue line
			// underneath matches the header text width.
			headerLbl.Post (new Java.Lang.Runnable (delegate {
				headerBlueLine.LayoutParameters.Width = headerLbl.MeasuredWidth;
			}));

			StyleInventory();

			SetTabs();

			await GetBoosts();
			await GetProducts();
			
			await ReloadHeader();
			ReloadInventory ();

			UpdateBoostProductPacks();

			// Subscribing comes after the products load because the payment_confirmed handler
			// reads them through ShowReceiptPage.
			SubscribeEvents ();

			// A pack bought earlier whose receipt the server could not check is checked again now.
			await DroidVerifyPurchase.VerifyFailedPurchases();

			HideActivity();
		}

		/// <summary>
		/// Disposing first keeps a repeated resume from leaving two timers running. The new timer
		/// first fires after 1000 ms and then every 1000 ms.
		/// </summary>
		protected override void OnResume()
		{
			base.OnResume();

			DisposeTimer();
			System.Threading.TimerCallback timerCallback = new System.Threading.TimerCallback(TimerUpdate);
			clockTimer = new System.Threading.Timer(timerCallback, null, 1000, 1000);
		}

		/// <summary>
		/// The timer stops in OnStop rather than OnPause, so it keeps ticking while the screen is
		/// paused but still visible.
		/// </summary>
		protected override void OnStop()
		{
			base.OnStop();

			DisposeTimer();
		}

		#region Bindings
		void BindLayoutElements ()
		{
			headerLbl = FindViewById<TextView> (Resource.Id.header);
			headerBlueLine = FindViewById<ImageView> (Resource.Id.headerBlueLine);
			goldBoostActiveIcon = FindViewById<ImageView> (Resource.Id.goldBoostActiveIcon);
			userHardCurrency = FindViewById<TextView> (Resource.Id.hardCurrency);
			userSoftCurrency = FindViewById<TextView> (Resource.Id.softCurrency);
			tabMessage = FindViewById<TextView> (Resource.Id.tabMessage);
			xpBoostTab = FindViewById<TextView> (Resource.Id.xpBoostTab);
			coinBoostTab = FindViewById<TextView> (Resource.Id.coinBoostTab);
			backLayout = FindViewById<RelativeLayout> (Resource.Id.backLayout);
			purchasePacksLayout = FindViewById<LinearLayout> (Resource.Id.purchasePacksLayout);
			productsLayout = FindViewById<LinearLayout> (Resource.Id.inAppPurchasesListView_productsLayout);
			addPacksLayout = FindViewById<RelativeLayout> (Resource.Id.addPacksLayout);
			doneButton = FindViewById<TextView> (Resource.Id.doneButton);
			pack1 = FindViewById<TextView> (Resource.Id.Pack1);
			pack2 = FindViewById<TextView> (Resource.Id.Pack2);
			pack3 = FindViewById<TextView> (Resource.Id.Pack3);
			productTitle = FindViewById<TextView> (Resource.Id.addPacks_productTitle);
			productPage = FindViewById<TextView> (Resource.Id.addPacks_productPage);
			productDesc = FindViewById<TextView> (Resource.Id.addPacks_productDesc);
			pack1Price = FindViewById<TextView> (Resource.Id.pack1Price);
			pack2Price = FindViewById<TextView> (Resource.Id.pack2Price);
			pack3Price = FindViewById<TextView> (Resource.Id.pack3Price);
			pack1GemCount = FindViewById<TextView> (Resource.Id.gemCount1);
			pack2GemCount = FindViewById<TextView> (Resource.Id.gemCount2);
			pack3GemCount = FindViewById<TextView> (Resource.Id.gemCount3);
		}
		#endregion

		/// <summary>
		/// Awaits UserShared.GetUser, then reads and normalizes
		/// ApplicationState.TurboState.userInfo to fill the two currency labels. With no
		/// soft-currency boost active, the gold icon is Invisible, so it keeps its space in the
		/// layout.
		/// </summary>
		async Task ReloadHeader()
		{
			await UserShared.GetUser(null);
			JObject localUser = ProfilesShared.NormalizeUser(ApplicationState.TurboState.userInfo);
			userSoftCurrency.Text = ProfilesShared.GetUserSoftCurrency(localUser);
			userHardCurrency.Text = ProfilesShared.GetUserHardCurrency(localUser);
			goldBoostActiveIcon.Visibility = ProfilesShared.IsSoftCurrencyBoostActive(localUser) ? ViewStates.Visible : ViewStates.Invisible;
		}
		#region Events
		async Task GetBoosts()
		{
			boosts = await InAppPurchasesShared.GetBoosts();
		}
		async Task GetProducts()
		{
			products = await InAppPurchasesShared.GetProducts();
		}

		void SetTabs()
		{
			xpBoostTab.Click += delegate
			{
				SetTabState(xpBoostTab, coinBoostTab);
				LoadXpItems();
			};

			coinBoostTab.Click += delegate
			{
				SetTabState(coinBoostTab, xpBoostTab);
				LoadCoinItems();
			};

			// by default the XP tab should show
			SetTabState(xpBoostTab, coinBoostTab);
		}

		/// <summary>
		/// Styles btn1 as selected (blue, white text) and btn2 as unselected (light grey, darker
		/// text). Both backgrounds are cast to GradientDrawable, so each tab's background must be a
		/// gradient/shape drawable or the cast throws InvalidCastException.
		/// </summary>
		void SetTabState(TextView btn1, TextView btn2)
		{
			var button1Bg = (GradientDrawable)btn1.Background;
			button1Bg.SetColor(Color.ParseColor("#0e7ff9"));
			btn1.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.White));

			var button2Bg = (GradientDrawable)btn2.Background;
			button2Bg.SetColor(Color.ParseColor("#dce0ea"));
			btn2.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.NotSoDarkGrey));
		}

		void LoadXpItems()
		{
			boostType = BoostType.XP;
			ReloadInventory();
		}

		void LoadCoinItems()
		{
			boostType = BoostType.COIN;
			ReloadInventory();
		}

		/// <summary>
		/// Any value other than BoostType.XP shows the coin list, with the matching localized tab
		/// message.
		/// </summary>
		void ReloadInventory ()
		{
			if (boostType == BoostType.XP)
			{
				tabMessage.Text = AndroidLocalizer.StringForKey(StringKey.boost_xp_tab_message);
				productsRowAdapter.RefreshAll (InAppPurchasesShared.GetBoostsOfType(boosts, "xp"));
			} 
			else
			{
				tabMessage.Text = AndroidLocalizer.StringForKey(StringKey.boost_coin_tab_message);
				productsRowAdapter.RefreshAll (InAppPurchasesShared.GetBoostsOfType(boosts, "coin"));
			}
		}

		/// <summary>
		/// Refreshes the header and list from the already loaded boosts, without refetching them,
		/// and tells other screens to reload their profile header.
		/// </summary>
		internal async Task RefreshHeader ()
		{
			ShowActivity();

			await ReloadHeader ();
			ReloadInventory ();
			PubSub.Publish ("reload_local_profile_header");

			HideActivity();
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			// Passes the result to the billing plugin so it can complete a purchase flow that
			// started another activity.
			InAppBillingImplementation.HandleActivityResult(requestCode, resultCode, data);
		}

		/// <summary>
		/// The activity itself is the subscriber, and the handlers run on the main thread, so they
		/// may touch views directly.
		/// </summary>
		void SubscribeEvents ()
		{
			// The event's payload is the purchased product that the receipt page describes.
			PubSub.SubscribeOnMainThread(this, "payment_confirmed", async delegate(JObject arg)
			{
				ShowReceiptPage(arg);
				await ReloadHeader();
				PubSub.Publish ("reload_local_profile_header");
			});
			// A purchase error's modal closes the purchase screen with it.
			PubSub.SubscribeOnMainThread(this, "close_in_app_purchases", delegate(JObject arg)
			{
				Finish();
			});
		}
		#endregion

		#region Inventory Management

		/// <summary>
		/// The pack panel starts hidden. Tags 0, 1 and 2 are the indices OnPackClicked uses to pick
		/// from products.
		/// </summary>
		void StyleInventory ()
		{
			purchasePacksLayout.Visibility = ViewStates.Gone;

			backLayout.Click += ShowInventory;

			pack1.Tag = 0;
			pack2.Tag = 1;
			pack3.Tag = 2;

			pack1.Click += OnPackClicked;
			pack2.Click += OnPackClicked;
			pack3.Click += OnPackClicked;

			doneButton.Click += OnDoneClicked;
		}

		/// <summary>
		/// Returns to the boost list and the add-packs bar. The Done button reaches it with null
		/// arguments, which it ignores.
		/// </summary>
		void ShowInventory (object sender, EventArgs e)
		{
			purchasePacksLayout.Visibility = ViewStates.Gone;
			productsLayout.Visibility = ViewStates.Visible;
			addPacksLayout.Visibility = ViewStates.Visible;
		}

		/// <summary>
		/// Swaps the boost list for the pack panel, with the Done button hidden, and explains the
		/// item with a description built from the item and the loaded products.
		/// </summary>
		public void ShowPurchaseInventory (JObject boostItem)
		{
			productTitle.Text = AndroidLocalizer.StringForKey(StringKey.boost_inventory_title);
			productPage.Text = AndroidLocalizer.StringForKey(StringKey.boost_inventory_page);
			productDesc.Text = InAppPurchasesShared.GetPurchaseInventoryDescription(boostItem, products, AndroidLocalizer.StringForKey);

			doneButton.Visibility = ViewStates.Gone;

			purchasePacksLayout.Visibility = ViewStates.Visible;
			productsLayout.Visibility = ViewStates.Gone;
		}

		/// <summary>
		/// Reuses the same title, page and description labels as the inventory view. It hides the
		/// add-packs bar and shows Done, which leads back through ShowInventory.
		/// </summary>
		public void ShowReceiptPage (JObject product)
		{
			doneButton.Visibility = ViewStates.Visible;

			addPacksLayout.Visibility = ViewStates.Gone;

			productTitle.Text = AndroidLocalizer.StringForKey(StringKey.boost_receipt_title);
			productPage.Text = AndroidLocalizer.StringForKey(StringKey.boost_receipt_page);
			productDesc.Text = InAppPurchasesShared.GetPurchaseReceiptDescription(products, product, AndroidLocalizer.StringForKey);
		}

		/// <summary>
		/// The boxed int in Tag comes from StyleInventory. The lookup needs products to hold an
		/// entry at that index, even though UpdateBoostProductPacks skips labeling when fewer than
		/// three exist.
		/// </summary>
		async void OnPackClicked(object sender, EventArgs e)
		{
			var pack = (TextView)sender;
			var product = products[(int)pack.Tag];

			ShowActivity();
			// This method only shows and hides the overlay around the purchase; it neither reloads
			// the header nor shows a receipt.
			await InAppPurchasesShared.PurchaseProduct(product.ProductId);
			HideActivity();
		}

		/// <summary>
		/// Buys the boost by its id, then refetches boosts, reloads the header, rebuilds the
		/// visible tab and notifies other screens.
		/// </summary>
		public async void PurchaseBoostPack (JObject boostItem)
		{
			ShowActivity();
			await InAppPurchasesShared.PurchaseBoost(InAppPurchasesShared.GetBoostId(boostItem));

			await GetBoosts ();
			await ReloadHeader();
			ReloadInventory ();
			PubSub.Publish ("reload_local_profile_header");

			HideActivity();
		}
		public async void ActivateBoostPack (JObject boostItem)
		{
			ShowActivity();
			
			// Activation uses GetUserBoostId, the id of the boost as the user holds it, while
			// buying uses GetBoostId.
			JObject userBoost = await InAppPurchasesShared.ActivateBoost (InAppPurchasesShared.GetUserBoostId(boostItem));

			await GetBoosts ();
			await ReloadHeader();
			ReloadInventory ();
			PubSub.Publish ("reload_local_profile_header");

			HideActivity();
		}

		#endregion

		void OnDoneClicked(object sender, EventArgs e)
		{
			ShowInventory(null, null);
		}
		/// <summary>
		/// With fewer than three products the pack labels keep whatever text the layout gave them.
		/// </summary>
		void UpdateBoostProductPacks()
		{
			if (products.Count >= 3)
			{
				
				pack1GemCount.Text = InAppPurchasesShared.GetProductGemCountMessage(products[0]);
				pack1.Text = ProductNameWithoutAppName(0);
				pack1Price.Text = products[0].LocalizedPrice;

				pack2GemCount.Text = InAppPurchasesShared.GetProductGemCountMessage(products[1]);
				pack2.Text = ProductNameWithoutAppName(1);
				pack2Price.Text = products[1].LocalizedPrice;

				pack3GemCount.Text = InAppPurchasesShared.GetProductGemCountMessage(products[2]);
				pack3.Text = ProductNameWithoutAppName(2);
				pack3Price.Text = products[2].LocalizedPrice;
			}
		}

		/// <summary>
		/// Cuts the uppercased name just before the space that precedes "(". For example, "500 Gems
		/// (X)" uppercases to "500 GEMS (X)", which has length 12 and '(' at 9; leftBraceIndex is
		/// 8, count = 12 - (12 - 8) = 8, and the result is "500 GEMS". A name with no '(' gives
		/// count -2, and a name starting with '(' gives -1; either way Substring throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private string ProductNameWithoutAppName(int index)
        {
			string name = products[index].Name.ToUpper();
			int rightBraceIndex = name.IndexOf('(');
			int leftBraceIndex = rightBraceIndex - 1;
			int count = name.Length - (name.Length - leftBraceIndex);

			return name.Substring(0, count);
        }

		#region Animations

		/// <summary>
		/// Restarts the spin animation on each call and shows the overlay, which covers the screen
		/// until HideActivity.
		/// </summary>
		void ShowActivity()
		{
			ImageView img = FindViewById<ImageView> (Resource.Id.loadingImg);
			
			Animation rotation = AnimationUtils.LoadAnimation(this, Resource.Animation.loading_spin);
			img.StartAnimation(rotation);
			
			FindViewById<RelativeLayout> (Resource.Id.loadingView).Visibility = ViewStates.Visible;
		}
		
		/// <summary>
		/// Only hides the overlay; the animation on the image is not cleared.
		/// </summary>
		void HideActivity()
		{
			FindViewById<RelativeLayout> (Resource.Id.loadingView).Visibility = ViewStates.Gone;
		}

		#endregion

		/// <summary>
		/// Runs on the timer thread and posts to the main thread, because views may only be touched
		/// there. Only the attached child views are visited, and i is each view's position among
		/// them, starting at 0 for the first visible row.
		/// </summary>
		void TimerUpdate(object state)
		{
			mainLooper.Post(() =>
			{
				for (int i = 0; i < productsListView.ChildCount; i++)
                {
					var child = productsListView.GetChildAt(i);
					productsRowAdapter.UpdateCountdown(child, i);
				}
			});
		}

		/// <summary>
		/// Setting the field to null after disposing lets OnResume and OnStop call this any number
		/// of times.
		/// </summary>
		void DisposeTimer()
		{
			if (this.clockTimer != null)
			{
				this.clockTimer.Dispose();
				this.clockTimer = null;
			}
		}

	}
}
