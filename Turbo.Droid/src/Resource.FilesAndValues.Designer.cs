#pragma warning disable 1591

namespace Turbo.Droid
{
	/// <summary>
	///  Helper class that provides access to all of the identifiers specified as "Android resources" for this application. Use this class when you need access
	/// to any of the aformentioned systen resources or assets provided by this application.
	/// </summary>
	public partial class Resource
	{
		/// <summary>
		///  Helper class that provides compile-time access to all the Android resources defined for this application. The
		/// goal is to provide compile-time support of all the Android resources specified in the application.
		/// </summary>
		public partial class Id
		{
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Id()
			{
			}
		}

		public class Color
		{
			// aapt resource value: 0x7f0b0070
			public const int completeGray = 2131427440;

			// aapt resource value: 0x7f0b0071
			public const int currency_blue = 2131427441;

			// aapt resource value: 0x7f0b0072
			public const int fd_gameplay_yellow_color = 2131427442;

			// aapt resource value: 0x7f0b0073
			public const int FD_GN = 2131427443;

			// aapt resource value: 0x7f0b0074
			public const int fd_red_color = 2131427444;

			// aapt resource value: 0x7f0b0075
			public const int gameplay_turbo_bg_color = 2131427445;

			// aapt resource value: 0x7f0b0076
			public const int grayLight = 2131427446;

			// aapt resource value: 0x7f0b0077
			public const int hairlinecolor = 2131427447;

			// aapt resource value: 0x7f0b0078
			public const int ixredex_charcoal = 2131427448;

			// aapt resource value: 0x7f0b0079
			public const int ixredex_grey3 = 2131427449;

			// aapt resource value: 0x7f0b007a
			public const int ixredex_orange = 2131427450;

			// aapt resource value: 0x7f0b007b
			public const int ixredex_purple_early = 2131427451;

			// aapt resource value: 0x7f0b007c
			public const int ixredex_turbo_blue = 2131427452;

			// aapt resource value: 0x7f0b007d
			public const int LightBluishGrayColor = 2131427453;

			// aapt resource value: 0x7f0b007e
			public const int lightGray = 2131427454;

			// aapt resource value: 0x7f0b007f
			public const int lightRed = 2131427455;

			// aapt resource value: 0x7f0b0080
			public const int LineColor = 2131427456;

			// aapt resource value: 0x7f0b0081
			public const int mediumfontcolor = 2131427457;

			// aapt resource value: 0x7f0b0082
			public const int myentries_bright_orange = 2131427458;

			// aapt resource value: 0x7f0b0083
			public const int NotSoDarkGrey = 2131427459;

			// aapt resource value: 0x7f0b0084
			public const int onyx = 2131427460;

			// aapt resource value: 0x7f0b0085
			public const int Primary_Default = 2131427461;

			// aapt resource value: 0x7f0b0086
			public const int red = 2131427462;

			// aapt resource value: 0x7f0b0087
			public const int selector_production_text_primary = 2131427463;

			// aapt resource value: 0x7f0b0088
			public const int selector_production_text_primary_off = 2131427464;

			// aapt resource value: 0x7f0b0089
			public const int turbo_pusher_no_turbo = 2131427465;

			// aapt resource value: 0x7f0b008a
			public const int turbo_pusher_text_selector = 2131427466;

			// aapt resource value: 0x7f0b008b
			public const int TurboMediumDarkBackground = 2131427467;

			// aapt resource value: 0x7f0b008c
			public const int white = 2131427468;

			// aapt resource value: 0x7f0b008d
			public const int White = 2131427469;

			// aapt resource value: 0x7f0b008e
			public const int whitesmoke = 2131427470;

			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Color()
			{
			}
		}

		public class Dimension
		{
			// aapt resource value: 0x7f0d0000
			public const int font_large = 2131558400;

			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Dimension()
			{
			}
		}

		public class Drawable
		{
			// aapt resource value: 0x7f02011b
			public const int active_player_head = 2130837787;

			// aapt resource value: 0x7f02011c
			public const int background_blue = 2130837788;

			// aapt resource value: 0x7f02011d
			public const int background_orange = 2130837789;

			// aapt resource value: 0x7f02011e
			public const int background_purple = 2130837790;

			// aapt resource value: 0x7f02011f
			public const int border_blue = 2130837791;

			// aapt resource value: 0x7f020120
			public const int border_orange = 2130837792;

			// aapt resource value: 0x7f020121
			public const int border_purple = 2130837793;

			// aapt resource value: 0x7f020122
			public const int camera_flash = 2130837794;

			// aapt resource value: 0x7f020123
			public const int cancel_x = 2130837795;

			// aapt resource value: 0x7f020124
			public const int check = 2130837796;

			// aapt resource value: 0x7f020125
			public const int game_bg1 = 2130837797;

			// aapt resource value: 0x7f020126
			public const int game_on_fire = 2130837798;

			// aapt resource value: 0x7f020127
			public const int globalRectbutton = 2130837799;

			// aapt resource value: 0x7f020128
			public const int globalRectButtonSelected = 2130837800;

			// aapt resource value: 0x7f020129
			public const int icon_locked = 2130837801;

			// aapt resource value: 0x7f02012a
			public const int inactive_player_head = 2130837802;

			// aapt resource value: 0x7f02012b
			public const int interface_lineup_innerframe_normal = 2130837803;

			// aapt resource value: 0x7f02012c
			public const int interface_lineup_innerframe_off = 2130837804;

			// aapt resource value: 0x7f02012d
			public const int large_plus = 2130837805;

			// aapt resource value: 0x7f02012e
			public const int pagingDot = 2130837806;

			// aapt resource value: 0x7f02012f
			public const int player_face_bump_out = 2130837807;

			// aapt resource value: 0x7f020130
			public const int playerHighlight = 2130837808;

			// aapt resource value: 0x7f020131
			public const int presence_dot_gray = 2130837809;

			// aapt resource value: 0x7f020132
			public const int presence_dot_green = 2130837810;

			// aapt resource value: 0x7f020133
			public const int presence_dot_red = 2130837811;

			// aapt resource value: 0x7f020134
			public const int recycler_view_divider = 2130837812;

			// aapt resource value: 0x7f020135
			public const int sunburst_flash = 2130837813;

			// aapt resource value: 0x7f020136
			public const int ticket_one_slot_v2 = 2130837814;

			// aapt resource value: 0x7f020137
			public const int ticket_three_slot_v2 = 2130837815;

			// aapt resource value: 0x7f020138
			public const int ticket_two_slot_v2 = 2130837816;

			// aapt resource value: 0x7f020139
			public const int turbo_small_light = 2130837817;

			// aapt resource value: 0x7f02013a
			public const int turbo_small_light_off = 2130837818;
			
			// aapt resource value: 0x7f02013b
			public const int logo1610612738 = 2130837819;
			
			// aapt resource value: 0x7f02013c
			public const int ghostlogo1610612738 = 2130837820;
			
			// aapt resource value: 0x7f02013d
			public const int logo1610612741 = 2130837821;
			
			// aapt resource value: 0x7f02013e
			public const int ghostlogo1610612741 = 2130837822;
			
			// aapt resource value: 0x7f02013f
			public const int logo1610612744 = 2130837823;
			
			// aapt resource value: 0x7f020140
			public const int ghostlogo1610612744 = 2130837824;
			
			// aapt resource value: 0x7f020141
			public const int logo1610612748 = 2130837825;
			
			// aapt resource value: 0x7f020142
			public const int ghostlogo1610612748 = 2130837826;

			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Drawable()
			{
			}
		}

		public class Integer
		{
			// aapt resource value: 0x7f090001
			public const int abc_config_activityDefaultDur = 2131296257;

			// aapt resource value: 0x7f090002
			public const int abc_config_activityShortDur = 2131296258;

			// aapt resource value: 0x7f090003
			public const int cancel_button_image_alpha = 2131296259;

			// aapt resource value: 0x7f090004
			public const int config_tooltipAnimTime = 2131296260;

			// aapt resource value: 0x7f090005
			public const int design_snackbar_text_max_lines = 2131296261;

			// aapt resource value: 0x7f090006
			public const int app_bar_elevation_anim_duration = 2131296262;

			// aapt resource value: 0x7f090007
			public const int bottom_sheet_slide_duration = 2131296263;

			// aapt resource value: 0x7f090008
			public const int hide_password_duration = 2131296264;

			// aapt resource value: 0x7f090009
			public const int show_password_duration = 2131296265;

			// aapt resource value: 0x7f09000a
			public const int status_bar_notification_info_maxnum = 2131296266;

			// aapt resource value: 0x7f090000
			public const int google_play_services_version = 2131296256;

			// aapt resource value: 0x7f09000b
			public const int animation_duration = 2131296267;

			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Integer()
			{
			}
		}

		public class Layout
		{
			// aapt resource value: 0x7f040000
			public const int abc_action_bar_title_item = 2130968576;

			// aapt resource value: 0x7f040001
			public const int abc_action_bar_up_container = 2130968577;

			// aapt resource value: 0x7f040002
			public const int abc_action_menu_item_layout = 2130968578;

			// aapt resource value: 0x7f040003
			public const int abc_action_menu_layout = 2130968579;

			// aapt resource value: 0x7f040004
			public const int abc_action_mode_bar = 2130968580;

			// aapt resource value: 0x7f040005
			public const int abc_action_mode_close_item_material = 2130968581;

			// aapt resource value: 0x7f040006
			public const int abc_activity_chooser_view = 2130968582;

			// aapt resource value: 0x7f040007
			public const int abc_activity_chooser_view_list_item = 2130968583;

			// aapt resource value: 0x7f040008
			public const int abc_alert_dialog_button_bar_material = 2130968584;

			// aapt resource value: 0x7f040009
			public const int abc_alert_dialog_material = 2130968585;

			// aapt resource value: 0x7f04000a
			public const int abc_alert_dialog_title_material = 2130968586;

			// aapt resource value: 0x7f04000b
			public const int abc_dialog_title_material = 2130968587;

			// aapt resource value: 0x7f04000c
			public const int abc_expanded_menu_layout = 2130968588;

			// aapt resource value: 0x7f04000d
			public const int abc_list_menu_item_checkbox = 2130968589;

			// aapt resource value: 0x7f04000e
			public const int abc_list_menu_item_icon = 2130968590;

			// aapt resource value: 0x7f04000f
			public const int abc_list_menu_item_layout = 2130968591;

			// aapt resource value: 0x7f040010
			public const int abc_list_menu_item_radio = 2130968592;

			// aapt resource value: 0x7f040011
			public const int abc_popup_menu_header_item_layout = 2130968593;

			// aapt resource value: 0x7f040012
			public const int abc_popup_menu_item_layout = 2130968594;

			// aapt resource value: 0x7f040013
			public const int abc_screen_content_include = 2130968595;

			// aapt resource value: 0x7f040014
			public const int abc_screen_simple = 2130968596;

			// aapt resource value: 0x7f040015
			public const int abc_screen_simple_overlay_action_mode = 2130968597;

			// aapt resource value: 0x7f040016
			public const int abc_screen_toolbar = 2130968598;

			// aapt resource value: 0x7f040017
			public const int abc_search_dropdown_item_icons_2line = 2130968599;

			// aapt resource value: 0x7f040018
			public const int abc_search_view = 2130968600;

			// aapt resource value: 0x7f040019
			public const int abc_select_dialog_material = 2130968601;

			// aapt resource value: 0x7f04001a
			public const int AudioSyncContainerLayout = 2130968602;

			// aapt resource value: 0x7f04001b
			public const int AudioSyncLayout = 2130968603;

			// aapt resource value: 0x7f04001c
			public const int com_facebook_activity_layout = 2130968604;

			// aapt resource value: 0x7f04001d
			public const int com_facebook_device_auth_dialog_fragment = 2130968605;

			// aapt resource value: 0x7f04001e
			public const int com_facebook_login_fragment = 2130968606;

			// aapt resource value: 0x7f04001f
			public const int com_facebook_smart_device_dialog_fragment = 2130968607;

			// aapt resource value: 0x7f040020
			public const int com_facebook_tooltip_bubble = 2130968608;

			// aapt resource value: 0x7f040021
			public const int ContestPointsLayout = 2130968609;

			// aapt resource value: 0x7f040022
			public const int ContestPointsRowLayout = 2130968610;

			// aapt resource value: 0x7f040023
			public const int ContestPrizesRowLayout = 2130968611;

			// aapt resource value: 0x7f040024
			public const int ContestsLayout = 2130968612;

			// aapt resource value: 0x7f040025
			public const int ContestSponsorLayout = 2130968613;

			// aapt resource value: 0x7f040026
			public const int ContestsRowLayout = 2130968614;

			// aapt resource value: 0x7f040027
			public const int DebugLayout = 2130968615;

			// aapt resource value: 0x7f040028
			public const int design_bottom_navigation_item = 2130968616;

			// aapt resource value: 0x7f040029
			public const int design_bottom_sheet_dialog = 2130968617;

			// aapt resource value: 0x7f04002a
			public const int design_layout_snackbar = 2130968618;

			// aapt resource value: 0x7f04002b
			public const int design_layout_snackbar_include = 2130968619;

			// aapt resource value: 0x7f04002c
			public const int design_layout_tab_icon = 2130968620;

			// aapt resource value: 0x7f04002d
			public const int design_layout_tab_text = 2130968621;

			// aapt resource value: 0x7f04002e
			public const int design_menu_item_action_area = 2130968622;

			// aapt resource value: 0x7f04002f
			public const int design_navigation_item = 2130968623;

			// aapt resource value: 0x7f040030
			public const int design_navigation_item_header = 2130968624;

			// aapt resource value: 0x7f040031
			public const int design_navigation_item_separator = 2130968625;

			// aapt resource value: 0x7f040032
			public const int design_navigation_item_subheader = 2130968626;

			// aapt resource value: 0x7f040033
			public const int design_navigation_menu = 2130968627;

			// aapt resource value: 0x7f040034
			public const int design_navigation_menu_item = 2130968628;

			// aapt resource value: 0x7f040035
			public const int design_text_input_password_icon = 2130968629;

			// aapt resource value: 0x7f040036
			public const int DraftItemLayoutBottom = 2130968630;

			// aapt resource value: 0x7f040037
			public const int DraftItemLayoutTop = 2130968631;

			// aapt resource value: 0x7f040038
			public const int DraftLayout = 2130968632;

			// aapt resource value: 0x7f040039
			public const int EndGameStatsLayout = 2130968633;

			// aapt resource value: 0x7f04003a
			public const int EndGameStatsRowLayout = 2130968634;

			// aapt resource value: 0x7f04003b
			public const int FacebookLayout = 2130968635;

			// aapt resource value: 0x7f04003c
			public const int FrameItemLayout = 2130968636;

			// aapt resource value: 0x7f04003d
			public const int GameplayLayout = 2130968637;

			// aapt resource value: 0x7f04003e
			public const int hockeyapp_activity_expiry_info = 2130968638;

			// aapt resource value: 0x7f04003f
			public const int hockeyapp_activity_feedback = 2130968639;

			// aapt resource value: 0x7f040040
			public const int hockeyapp_activity_login = 2130968640;

			// aapt resource value: 0x7f040041
			public const int hockeyapp_activity_update = 2130968641;

			// aapt resource value: 0x7f040042
			public const int hockeyapp_fragment_update = 2130968642;

			// aapt resource value: 0x7f040043
			public const int hockeyapp_view_feedback_message = 2130968643;

			// aapt resource value: 0x7f040044
			public const int HowToItem = 2130968644;

			// aapt resource value: 0x7f040045
			public const int HowToLayout = 2130968645;

			// aapt resource value: 0x7f040046
			public const int InAppPurchasesLayout = 2130968646;

			// aapt resource value: 0x7f040047
			public const int InAppPurchasesRowLayout = 2130968647;

			// aapt resource value: 0x7f040048
			public const int LeaderboardLayout = 2130968648;

			// aapt resource value: 0x7f040049
			public const int LeaderboardRowLayout = 2130968649;

			// aapt resource value: 0x7f04004a
			public const int LevelUpLayout = 2130968650;

			// aapt resource value: 0x7f04004b
			public const int LTContestsHeaderLayout = 2130968651;

			// aapt resource value: 0x7f04004c
			public const int LTContestsLayout = 2130968652;

			// aapt resource value: 0x7f04004d
			public const int LTContestsRowLayout = 2130968653;

			// aapt resource value: 0x7f04004e
			public const int MenuBarLayout = 2130968654;

			// aapt resource value: 0x7f04004f
			public const int messenger_button_send_blue_large = 2130968655;

			// aapt resource value: 0x7f040050
			public const int messenger_button_send_blue_round = 2130968656;

			// aapt resource value: 0x7f040051
			public const int messenger_button_send_blue_small = 2130968657;

			// aapt resource value: 0x7f040052
			public const int messenger_button_send_white_large = 2130968658;

			// aapt resource value: 0x7f040053
			public const int messenger_button_send_white_round = 2130968659;

			// aapt resource value: 0x7f040054
			public const int messenger_button_send_white_small = 2130968660;

			// aapt resource value: 0x7f040055
			public const int ModalLayout = 2130968661;

			// aapt resource value: 0x7f040056
			public const int ModalRejoinLayout = 2130968662;

			// aapt resource value: 0x7f040057
			public const int MELTANIALayout = 2130968663;

			// aapt resource value: 0x7f040058
			public const int notification_action = 2130968664;

			// aapt resource value: 0x7f040059
			public const int notification_action_tombstone = 2130968665;

			// aapt resource value: 0x7f04005a
			public const int notification_media_action = 2130968666;

			// aapt resource value: 0x7f04005b
			public const int notification_media_cancel_action = 2130968667;

			// aapt resource value: 0x7f04005c
			public const int notification_template_big_media = 2130968668;

			// aapt resource value: 0x7f04005d
			public const int notification_template_big_media_custom = 2130968669;

			// aapt resource value: 0x7f04005e
			public const int notification_template_big_media_narrow = 2130968670;

			// aapt resource value: 0x7f04005f
			public const int notification_template_big_media_narrow_custom = 2130968671;

			// aapt resource value: 0x7f040060
			public const int notification_template_custom_big = 2130968672;

			// aapt resource value: 0x7f040061
			public const int notification_template_icon_group = 2130968673;

			// aapt resource value: 0x7f040062
			public const int notification_template_lines_media = 2130968674;

			// aapt resource value: 0x7f040063
			public const int notification_template_media = 2130968675;

			// aapt resource value: 0x7f040064
			public const int notification_template_media_custom = 2130968676;

			// aapt resource value: 0x7f040065
			public const int notification_template_part_chronometer = 2130968677;

			// aapt resource value: 0x7f040066
			public const int notification_template_part_time = 2130968678;

			// aapt resource value: 0x7f040067
			public const int OnboardingLayout = 2130968679;

			// aapt resource value: 0x7f040068
			public const int PrizeHistoryRowLayout = 2130968680;

			// aapt resource value: 0x7f040069
			public const int PrizesLayout = 2130968681;

			// aapt resource value: 0x7f04006a
			public const int ProfileChartLayout = 2130968682;

			// aapt resource value: 0x7f04006b
			public const int ProfilesLayout = 2130968683;

			// aapt resource value: 0x7f04006c
			public const int ProfilesRowLayout = 2130968684;

			// aapt resource value: 0x7f04006d
			public const int ProfilesTeamVariantRowLayout = 2130968685;

			// aapt resource value: 0x7f04006e
			public const int QuickPlayEndGameLayout = 2130968686;

			// aapt resource value: 0x7f04006f
			public const int ScheduleLayout = 2130968687;

			// aapt resource value: 0x7f040070
			public const int SchedulePageLayout = 2130968688;

			// aapt resource value: 0x7f040071
			public const int select_dialog_item_material = 2130968689;

			// aapt resource value: 0x7f040072
			public const int select_dialog_multichoice_material = 2130968690;

			// aapt resource value: 0x7f040073
			public const int select_dialog_singlechoice_material = 2130968691;

			// aapt resource value: 0x7f040074
			public const int SettingsLayout = 2130968692;

			// aapt resource value: 0x7f040075
			public const int SocialTermsOfServiceLayout = 2130968693;

			// aapt resource value: 0x7f040076
			public const int support_simple_spinner_dropdown_item = 2130968694;

			// aapt resource value: 0x7f040077
			public const int TicketLayout = 2130968695;

			// aapt resource value: 0x7f040078
			public const int TicketsViewLayout = 2130968696;

			// aapt resource value: 0x7f040079
			public const int tooltip = 2130968697;

			// aapt resource value: 0x7f04007a
			public const int TurboButtonLayout = 2130968698;

			// aapt resource value: 0x7f04007b
			public const int TurboLayout = 2130968699;

			// aapt resource value: 0x7f04007c
			public const int TurboMainLayout = 2130968700;

			// aapt resource value: 0x7f04007d
			public const int TurboParalaxLayout = 2130968701;

			// aapt resource value: 0x7f04007e
			public const int TurboRankSliderLayout = 2130968702;

			// aapt resource value: 0x7f04007f
			public const int TurboSideStatsLayout = 2130968703;

			// aapt resource value: 0x7f040080
			public const int TweakToolLayout = 2130968704;

			// aapt resource value: 0x7f040081
			public const int audio_sync_container = 2130968705;

			// aapt resource value: 0x7f040082
			public const int contests = 2130968706;

			// aapt resource value: 0x7f040083
			public const int contests_list_row = 2130968707;

			// aapt resource value: 0x7f040084
			public const int dialog_quickplay_endgame = 2130968708;

			// aapt resource value: 0x7f040085
			public const int Draft = 2130968709;

			// aapt resource value: 0x7f040086
			public const int facebook_login = 2130968710;

			// aapt resource value: 0x7f040087
			public const int FramesRow = 2130968711;

			// aapt resource value: 0x7f040088
			public const int home_contest_points = 2130968712;

			// aapt resource value: 0x7f040089
			public const int home_contest_points_row = 2130968713;

			// aapt resource value: 0x7f04008a
			public const int item_prize_matchup = 2130968714;

			// aapt resource value: 0x7f04008b
			public const int layout_settings_fragment = 2130968715;

			// aapt resource value: 0x7f04008c
			public const int layoutPrizeHistoryCell = 2130968716;

			// aapt resource value: 0x7f04008d
			public const int layoutPrizeHistoryGraphCell = 2130968717;

			// aapt resource value: 0x7f04008e
			public const int layoutProfileCell = 2130968718;

			// aapt resource value: 0x7f04008f
			public const int Leaderboard = 2130968719;

			// aapt resource value: 0x7f040090
			public const int LeaderboardRow = 2130968720;

			// aapt resource value: 0x7f040091
			public const int lineup_card_side_content = 2130968721;

			// aapt resource value: 0x7f040092
			public const int list_footer = 2130968722;

			// aapt resource value: 0x7f040093
			public const int long_term_contest_list_header_row = 2130968723;

			// aapt resource value: 0x7f040094
			public const int long_term_contest_list_row = 2130968724;

			// aapt resource value: 0x7f040095
			public const int long_term_contests = 2130968725;

			// aapt resource value: 0x7f040096
			public const int long_term_prize = 2130968726;

			// aapt resource value: 0x7f040097
			public const int meltania_login_modal_content_view = 2130968727;

			// aapt resource value: 0x7f040098
			public const int mobile_Game_InAppPurchases = 2130968728;

			// aapt resource value: 0x7f040099
			public const int modal_confirm = 2130968729;

			// aapt resource value: 0x7f04009a
			public const int modal_error = 2130968730;

			// aapt resource value: 0x7f04009b
			public const int prefs = 2130968731;

			// aapt resource value: 0x7f04009c
			public const int productRow = 2130968732;

			// aapt resource value: 0x7f04009d
			public const int profiles_page = 2130968733;

			// aapt resource value: 0x7f04009e
			public const int row_player_head = 2130968734;

			// aapt resource value: 0x7f04009f
			public const int schedule = 2130968735;

			// aapt resource value: 0x7f0400a0
			public const int ScheduleMatchup = 2130968736;

			// aapt resource value: 0x7f0400a1
			public const int testscreen = 2130968737;

			// aapt resource value: 0x7f0400a2
			public const int ticket_item = 2130968738;

			// aapt resource value: 0x7f0400a3
			public const int turbo_button_layout = 2130968739;

			// aapt resource value: 0x7f0400a4
			public const int turbo_layout = 2130968740;

			// aapt resource value: 0x7f0400a5
			public const int turbochart = 2130968741;

			// aapt resource value: 0x7f0400a6
			public const int TurboSideStats = 2130968742;

			// aapt resource value: 0x7f0400a7
			public const int TurboStripe = 2130968743;

			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Layout()
			{
			}
		}

		public class Mipmap
		{
			// aapt resource value: 0x7f030000
			public const int ic_launcher = 2130903040;

			// aapt resource value: 0x7f030001
			public const int Icon = 2130903041;

			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Mipmap()
			{
			}
		}

		public class Raw
		{
			// aapt resource value: 0x7f080000
			public const int intro = 2131230720;

			// aapt resource value: 0x7f080001
			public const int loop = 2131230721;

			// aapt resource value: 0x7f080002
			public const int turbo_activate = 2131230722;

			// aapt resource value: 0x7f080003
			public const int turbo_celebrate = 2131230723;

			// aapt resource value: 0x7f080004
			public const int turbo_empty = 2131230724;

			// aapt resource value: 0x7f080005
			public const int turbo_playerslot = 2131230725;

			// aapt resource value: 0x7f080006
			public const int turbo_score = 2131230726;

			// aapt resource value: 0x7f080007
			public const int blank = 2131230727;

			// aapt resource value: 0x7f080008
			public const int boostActivate = 2131230728;

			// aapt resource value: 0x7f080009
			public const int boostCantActivate = 2131230729;

			// aapt resource value: 0x7f08000a
			public const int cheering = 2131230730;

			// aapt resource value: 0x7f08000b
			public const int rafale = 2131230731;

			// aapt resource value: 0x7f08000c
			public const int slot = 2131230732;

			// aapt resource value: 0x7f08000d
			public const int small_activate = 2131230733;

			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Raw()
			{
			}
		}

		public class String
		{

			// aapt resource value: 0x7f0a0000
			public const int common_google_play_services_unknown_issue = 2131361792;

			// aapt resource value: 0x7f0a0001
			public const int common_google_play_services_enable_button = 2131361793;

			// aapt resource value: 0x7f0a0002
			public const int common_google_play_services_enable_text = 2131361794;

			// aapt resource value: 0x7f0a0003
			public const int common_google_play_services_enable_title = 2131361795;

			// aapt resource value: 0x7f0a0004
			public const int common_google_play_services_install_button = 2131361796;

			// aapt resource value: 0x7f0a0005
			public const int common_google_play_services_install_text = 2131361797;

			// aapt resource value: 0x7f0a0006
			public const int common_google_play_services_install_title = 2131361798;

			// aapt resource value: 0x7f0a0007
			public const int common_google_play_services_notification_ticker = 2131361799;

			// aapt resource value: 0x7f0a0008
			public const int common_google_play_services_unsupported_text = 2131361800;

			// aapt resource value: 0x7f0a0009
			public const int common_google_play_services_update_button = 2131361801;

			// aapt resource value: 0x7f0a000a
			public const int common_google_play_services_update_text = 2131361802;

			// aapt resource value: 0x7f0a000b
			public const int common_google_play_services_update_title = 2131361803;

			// aapt resource value: 0x7f0a000c
			public const int common_google_play_services_updating_text = 2131361804;

			// aapt resource value: 0x7f0a000d
			public const int common_google_play_services_wear_update_text = 2131361805;

			// aapt resource value: 0x7f0a000e
			public const int common_open_on_phone = 2131361806;

			// aapt resource value: 0x7f0a000f
			public const int common_signin_button_text = 2131361807;

			// aapt resource value: 0x7f0a0010
			public const int common_signin_button_text_long = 2131361808;

			// aapt resource value: 0x7f0a0011
			public const int fcm_fallback_notification_channel_label = 2131361809;

			// aapt resource value: 0x7f0a0012
			public const int messenger_send_button_text = 2131361810;

			// aapt resource value: 0x7f0a0013
			public const int com_facebook_device_auth_instructions = 2131361811;

			// aapt resource value: 0x7f0a0014
			public const int com_facebook_image_download_unknown_error = 2131361812;

			// aapt resource value: 0x7f0a0015
			public const int com_facebook_internet_permission_error_message = 2131361813;

			// aapt resource value: 0x7f0a0016
			public const int com_facebook_internet_permission_error_title = 2131361814;

			// aapt resource value: 0x7f0a0017
			public const int com_facebook_like_button_liked = 2131361815;

			// aapt resource value: 0x7f0a0018
			public const int com_facebook_like_button_not_liked = 2131361816;

			// aapt resource value: 0x7f0a0019
			public const int com_facebook_loading = 2131361817;

			// aapt resource value: 0x7f0a001a
			public const int com_facebook_loginview_cancel_action = 2131361818;

			// aapt resource value: 0x7f0a001b
			public const int com_facebook_loginview_log_in_button = 2131361819;

			// aapt resource value: 0x7f0a001c
			public const int com_facebook_loginview_log_in_button_continue = 2131361820;

			// aapt resource value: 0x7f0a001d
			public const int com_facebook_loginview_log_in_button_long = 2131361821;

			// aapt resource value: 0x7f0a001e
			public const int com_facebook_loginview_log_out_action = 2131361822;

			// aapt resource value: 0x7f0a001f
			public const int com_facebook_loginview_log_out_button = 2131361823;

			// aapt resource value: 0x7f0a0020
			public const int com_facebook_loginview_logged_in_as = 2131361824;

			// aapt resource value: 0x7f0a0021
			public const int com_facebook_loginview_logged_in_using_facebook = 2131361825;

			// aapt resource value: 0x7f0a0022
			public const int com_facebook_send_button_text = 2131361826;

			// aapt resource value: 0x7f0a0023
			public const int com_facebook_share_button_text = 2131361827;

			// aapt resource value: 0x7f0a0024
			public const int com_facebook_smart_device_instructions = 2131361828;

			// aapt resource value: 0x7f0a0025
			public const int com_facebook_smart_device_instructions_or = 2131361829;

			// aapt resource value: 0x7f0a0026
			public const int com_facebook_smart_login_confirmation_cancel = 2131361830;

			// aapt resource value: 0x7f0a0027
			public const int com_facebook_smart_login_confirmation_continue_as = 2131361831;

			// aapt resource value: 0x7f0a0028
			public const int com_facebook_smart_login_confirmation_title = 2131361832;

			// aapt resource value: 0x7f0a0029
			public const int com_facebook_tooltip_default = 2131361833;

			// aapt resource value: 0x7f0a002a
			public const int abc_action_bar_home_description = 2131361834;

			// aapt resource value: 0x7f0a002b
			public const int abc_action_bar_up_description = 2131361835;

			// aapt resource value: 0x7f0a002c
			public const int abc_action_menu_overflow_description = 2131361836;

			// aapt resource value: 0x7f0a002d
			public const int abc_action_mode_done = 2131361837;

			// aapt resource value: 0x7f0a002e
			public const int abc_activity_chooser_view_see_all = 2131361838;

			// aapt resource value: 0x7f0a002f
			public const int abc_activitychooserview_choose_application = 2131361839;

			// aapt resource value: 0x7f0a0030
			public const int abc_capital_off = 2131361840;

			// aapt resource value: 0x7f0a0031
			public const int abc_capital_on = 2131361841;

			// aapt resource value: 0x7f0a0032
			public const int abc_search_hint = 2131361842;

			// aapt resource value: 0x7f0a0033
			public const int abc_searchview_description_clear = 2131361843;

			// aapt resource value: 0x7f0a0034
			public const int abc_searchview_description_query = 2131361844;

			// aapt resource value: 0x7f0a0035
			public const int abc_searchview_description_search = 2131361845;

			// aapt resource value: 0x7f0a0036
			public const int abc_searchview_description_submit = 2131361846;

			// aapt resource value: 0x7f0a0037
			public const int abc_searchview_description_voice = 2131361847;

			// aapt resource value: 0x7f0a0038
			public const int abc_shareactionprovider_share_with = 2131361848;

			// aapt resource value: 0x7f0a0039
			public const int abc_shareactionprovider_share_with_application = 2131361849;

			// aapt resource value: 0x7f0a003a
			public const int abc_toolbar_collapse_description = 2131361850;

			// aapt resource value: 0x7f0a003b
			public const int search_menu_title = 2131361851;

			// aapt resource value: 0x7f0a003c
			public const int abc_font_family_body_1_material = 2131361852;

			// aapt resource value: 0x7f0a003d
			public const int abc_font_family_body_2_material = 2131361853;

			// aapt resource value: 0x7f0a003e
			public const int abc_font_family_button_material = 2131361854;

			// aapt resource value: 0x7f0a003f
			public const int abc_font_family_caption_material = 2131361855;

			// aapt resource value: 0x7f0a0040
			public const int abc_font_family_display_1_material = 2131361856;

			// aapt resource value: 0x7f0a0041
			public const int abc_font_family_display_2_material = 2131361857;

			// aapt resource value: 0x7f0a0042
			public const int abc_font_family_display_3_material = 2131361858;

			// aapt resource value: 0x7f0a0043
			public const int abc_font_family_display_4_material = 2131361859;

			// aapt resource value: 0x7f0a0044
			public const int abc_font_family_headline_material = 2131361860;

			// aapt resource value: 0x7f0a0045
			public const int abc_font_family_menu_material = 2131361861;

			// aapt resource value: 0x7f0a0046
			public const int abc_font_family_subhead_material = 2131361862;

			// aapt resource value: 0x7f0a0047
			public const int abc_font_family_title_material = 2131361863;

			// aapt resource value: 0x7f0a0048
			public const int appbar_scrolling_view_behavior = 2131361864;

			// aapt resource value: 0x7f0a0049
			public const int bottom_sheet_behavior = 2131361865;

			// aapt resource value: 0x7f0a004a
			public const int character_counter_pattern = 2131361866;

			// aapt resource value: 0x7f0a004b
			public const int password_toggle_content_description = 2131361867;

			// aapt resource value: 0x7f0a004c
			public const int path_password_eye = 2131361868;

			// aapt resource value: 0x7f0a004d
			public const int path_password_eye_mask_strike_through = 2131361869;

			// aapt resource value: 0x7f0a004e
			public const int path_password_eye_mask_visible = 2131361870;

			// aapt resource value: 0x7f0a004f
			public const int path_password_strike_through = 2131361871;

			// aapt resource value: 0x7f0a0050
			public const int status_bar_notification_info_overflow = 2131361872;

			// aapt resource value: 0x7f0a0051
			public const int library_name = 2131361873;

			// aapt resource value: 0x7f0a0052
			public const int Hello = 2131361874;

			// aapt resource value: 0x7f0a0053
			public const int ApplicationName = 2131361875;

			// aapt resource value: 0x7f0a0054
			public const int hockeyapp_crash_dialog_app_name_fallback = 2131361876;

			// aapt resource value: 0x7f0a0055
			public const int hockeyapp_crash_dialog_message = 2131361877;

			// aapt resource value: 0x7f0a0056
			public const int hockeyapp_crash_dialog_negative_button = 2131361878;

			// aapt resource value: 0x7f0a0057
			public const int hockeyapp_crash_dialog_neutral_button = 2131361879;

			// aapt resource value: 0x7f0a0058
			public const int hockeyapp_crash_dialog_positive_button = 2131361880;

			// aapt resource value: 0x7f0a0059
			public const int hockeyapp_crash_dialog_title = 2131361881;

			// aapt resource value: 0x7f0a005a
			public const int hockeyapp_dialog_error_message = 2131361882;

			// aapt resource value: 0x7f0a005b
			public const int hockeyapp_dialog_error_title = 2131361883;

			// aapt resource value: 0x7f0a005c
			public const int hockeyapp_dialog_negative_button = 2131361884;

			// aapt resource value: 0x7f0a005d
			public const int hockeyapp_dialog_positive_button = 2131361885;

			// aapt resource value: 0x7f0a005e
			public const int hockeyapp_download_failed_dialog_message = 2131361886;

			// aapt resource value: 0x7f0a005f
			public const int hockeyapp_download_failed_dialog_negative_button = 2131361887;

			// aapt resource value: 0x7f0a0060
			public const int hockeyapp_download_failed_dialog_positive_button = 2131361888;

			// aapt resource value: 0x7f0a0061
			public const int hockeyapp_download_failed_dialog_title = 2131361889;

			// aapt resource value: 0x7f0a0062
			public const int hockeyapp_error_no_network_message = 2131361890;

			// aapt resource value: 0x7f0a0063
			public const int hockeyapp_expiry_info_text = 2131361891;

			// aapt resource value: 0x7f0a0064
			public const int hockeyapp_expiry_info_title = 2131361892;

			// aapt resource value: 0x7f0a0065
			public const int hockeyapp_feedback_attach_file = 2131361893;

			// aapt resource value: 0x7f0a0066
			public const int hockeyapp_feedback_attach_picture = 2131361894;

			// aapt resource value: 0x7f0a0067
			public const int hockeyapp_feedback_attachment_added = 2131361895;

			// aapt resource value: 0x7f0a0068
			public const int hockeyapp_feedback_attachment_button_text = 2131361896;

			// aapt resource value: 0x7f0a0069
			public const int hockeyapp_feedback_attachment_error = 2131361897;

			// aapt resource value: 0x7f0a006a
			public const int hockeyapp_feedback_attachment_loading = 2131361898;

			// aapt resource value: 0x7f0a006b
			public const int hockeyapp_feedback_attachment_remove_description = 2131361899;

			// aapt resource value: 0x7f0a006c
			public const int hockeyapp_feedback_attachment_removed = 2131361900;

			// aapt resource value: 0x7f0a006d
			public const int hockeyapp_feedback_email_hint = 2131361901;

			// aapt resource value: 0x7f0a006e
			public const int hockeyapp_feedback_email_hint_required = 2131361902;

			// aapt resource value: 0x7f0a006f
			public const int hockeyapp_feedback_failed_text = 2131361903;

			// aapt resource value: 0x7f0a0070
			public const int hockeyapp_feedback_failed_title = 2131361904;

			// aapt resource value: 0x7f0a0071
			public const int hockeyapp_feedback_fetching_feedback_text = 2131361905;

			// aapt resource value: 0x7f0a0072
			public const int hockeyapp_feedback_generic_error = 2131361906;

			// aapt resource value: 0x7f0a0073
			public const int hockeyapp_feedback_last_updated_text = 2131361907;

			// aapt resource value: 0x7f0a0074
			public const int hockeyapp_feedback_max_attachments_allowed = 2131361908;

			// aapt resource value: 0x7f0a0075
			public const int hockeyapp_feedback_message_hint = 2131361909;

			// aapt resource value: 0x7f0a0076
			public const int hockeyapp_feedback_message_hint_required = 2131361910;

			// aapt resource value: 0x7f0a0077
			public const int hockeyapp_feedback_name_hint = 2131361911;

			// aapt resource value: 0x7f0a0078
			public const int hockeyapp_feedback_name_hint_required = 2131361912;

			// aapt resource value: 0x7f0a0079
			public const int hockeyapp_feedback_refresh_button_text = 2131361913;

			// aapt resource value: 0x7f0a007a
			public const int hockeyapp_feedback_response_button_text = 2131361914;

			// aapt resource value: 0x7f0a007b
			public const int hockeyapp_feedback_select_file = 2131361915;

			// aapt resource value: 0x7f0a007c
			public const int hockeyapp_feedback_select_picture = 2131361916;

			// aapt resource value: 0x7f0a007d
			public const int hockeyapp_feedback_send_button_text = 2131361917;

			// aapt resource value: 0x7f0a007e
			public const int hockeyapp_feedback_send_generic_error = 2131361918;

			// aapt resource value: 0x7f0a007f
			public const int hockeyapp_feedback_send_network_error = 2131361919;

			// aapt resource value: 0x7f0a0080
			public const int hockeyapp_feedback_sending_feedback_text = 2131361920;

			// aapt resource value: 0x7f0a0081
			public const int hockeyapp_feedback_sent_toast = 2131361921;

			// aapt resource value: 0x7f0a0082
			public const int hockeyapp_feedback_subject_hint = 2131361922;

			// aapt resource value: 0x7f0a0083
			public const int hockeyapp_feedback_subject_hint_required = 2131361923;

			// aapt resource value: 0x7f0a0084
			public const int hockeyapp_feedback_title = 2131361924;

			// aapt resource value: 0x7f0a0085
			public const int hockeyapp_feedback_validate_email_empty = 2131361925;

			// aapt resource value: 0x7f0a0086
			public const int hockeyapp_feedback_validate_email_error = 2131361926;

			// aapt resource value: 0x7f0a0087
			public const int hockeyapp_feedback_validate_name_error = 2131361927;

			// aapt resource value: 0x7f0a0088
			public const int hockeyapp_feedback_validate_subject_error = 2131361928;

			// aapt resource value: 0x7f0a0089
			public const int hockeyapp_feedback_validate_text_error = 2131361929;

			// aapt resource value: 0x7f0a008a
			public const int hockeyapp_login_email_hint = 2131361930;

			// aapt resource value: 0x7f0a008b
			public const int hockeyapp_login_email_hint_required = 2131361931;

			// aapt resource value: 0x7f0a008c
			public const int hockeyapp_login_headline_text = 2131361932;

			// aapt resource value: 0x7f0a008d
			public const int hockeyapp_login_headline_text_email_only = 2131361933;

			// aapt resource value: 0x7f0a008e
			public const int hockeyapp_login_login_button_text = 2131361934;

			// aapt resource value: 0x7f0a008f
			public const int hockeyapp_login_missing_credentials_toast = 2131361935;

			// aapt resource value: 0x7f0a0090
			public const int hockeyapp_login_password_hint = 2131361936;

			// aapt resource value: 0x7f0a0091
			public const int hockeyapp_login_password_hint_required = 2131361937;

			// aapt resource value: 0x7f0a0092
			public const int hockeyapp_paint_dialog_message = 2131361938;

			// aapt resource value: 0x7f0a0093
			public const int hockeyapp_paint_dialog_negative_button = 2131361939;

			// aapt resource value: 0x7f0a0094
			public const int hockeyapp_paint_dialog_neutral_button = 2131361940;

			// aapt resource value: 0x7f0a0095
			public const int hockeyapp_paint_dialog_positive_button = 2131361941;

			// aapt resource value: 0x7f0a0096
			public const int hockeyapp_paint_indicator_toast = 2131361942;

			// aapt resource value: 0x7f0a0097
			public const int hockeyapp_paint_menu_clear = 2131361943;

			// aapt resource value: 0x7f0a0098
			public const int hockeyapp_paint_menu_save = 2131361944;

			// aapt resource value: 0x7f0a0099
			public const int hockeyapp_paint_menu_undo = 2131361945;

			// aapt resource value: 0x7f0a009a
			public const int hockeyapp_permission_dialog_negative_button = 2131361946;

			// aapt resource value: 0x7f0a009b
			public const int hockeyapp_permission_dialog_positive_button = 2131361947;

			// aapt resource value: 0x7f0a009c
			public const int hockeyapp_permission_update_message = 2131361948;

			// aapt resource value: 0x7f0a009d
			public const int hockeyapp_permission_update_title = 2131361949;

			// aapt resource value: 0x7f0a009e
			public const int hockeyapp_update_button = 2131361950;

			// aapt resource value: 0x7f0a009f
			public const int hockeyapp_update_dialog_message = 2131361951;

			// aapt resource value: 0x7f0a00a0
			public const int hockeyapp_update_dialog_negative_button = 2131361952;

			// aapt resource value: 0x7f0a00a1
			public const int hockeyapp_update_dialog_positive_button = 2131361953;

			// aapt resource value: 0x7f0a00a2
			public const int hockeyapp_update_dialog_title = 2131361954;

			// aapt resource value: 0x7f0a00a3
			public const int hockeyapp_update_mandatory_toast = 2131361955;

			// aapt resource value: 0x7f0a00a4
			public const int hockeyapp_update_version_details_label = 2131361956;

			// aapt resource value: 0x7f0a00a5
			public const int HOCKEYAPP_API_KEY = 2131361957;

			// aapt resource value: 0x7f0a00a6
			public const int ALLOW_DEBUG_MENU = 2131361958;

			// aapt resource value: 0x7f0a00a7
			public const int turbo_main = 2131361959;

			// aapt resource value: 0x7f0a00a8
			public const int single_space_string = 2131361960;

			// aapt resource value: 0x7f0a00a9
			public const int button_ok = 2131361961;

			// aapt resource value: 0x7f0a00aa
			public const int button_cancel = 2131361962;

			// aapt resource value: 0x7f0a00ab
			public const int button_confirm = 2131361963;

			// aapt resource value: 0x7f0a00ac
			public const int button_yes = 2131361964;

			// aapt resource value: 0x7f0a00ad
			public const int button_no = 2131361965;

			// aapt resource value: 0x7f0a00ae
			public const int button_logout = 2131361966;

			// aapt resource value: 0x7f0a00af
			public const int button_login = 2131361967;

			// aapt resource value: 0x7f0a00b0
			public const int button_got_it = 2131361968;

			// aapt resource value: 0x7f0a00b1
			public const int app_name = 2131361969;

			// aapt resource value: 0x7f0a00b2
			public const int fb_app_id = 2131361970;

			// aapt resource value: 0x7f0a00b3
			public const int question_mark = 2131361971;

			// aapt resource value: 0x7f0a00b4
			public const int landing_app_name = 2131361972;

			// aapt resource value: 0x7f0a00b5
			public const int landing_how_to = 2131361973;

			// aapt resource value: 0x7f0a00b6
			public const int landing_play_now = 2131361974;

			// aapt resource value: 0x7f0a00b7
			public const int landing_terms_of_use = 2131361975;

			// aapt resource value: 0x7f0a00b8
			public const int landing_terms_and_conditions = 2131361976;

			// aapt resource value: 0x7f0a00b9
			public const int landing_privacy_policy = 2131361977;

			// aapt resource value: 0x7f0a00ba
			public const int landing_tournament_rules = 2131361978;

			// aapt resource value: 0x7f0a00bb
			public const int landing_agreement_copy = 2131361979;

			// aapt resource value: 0x7f0a00bc
			public const int social_agreement_copy = 2131361980;

			// aapt resource value: 0x7f0a00bd
			public const int how_to_title_1 = 2131361981;

			// aapt resource value: 0x7f0a00be
			public const int how_to_title_2 = 2131361982;

			// aapt resource value: 0x7f0a00bf
			public const int how_to_title_3 = 2131361983;

			// aapt resource value: 0x7f0a00c0
			public const int how_to_title_4 = 2131361984;

			// aapt resource value: 0x7f0a00c1
			public const int how_to_body_1 = 2131361985;

			// aapt resource value: 0x7f0a00c2
			public const int how_to_body_2 = 2131361986;

			// aapt resource value: 0x7f0a00c3
			public const int how_to_body_3 = 2131361987;

			// aapt resource value: 0x7f0a00c4
			public const int how_to_body_4 = 2131361988;

			// aapt resource value: 0x7f0a00c5
			public const int how_to_terms = 2131361989;

			// aapt resource value: 0x7f0a00c6
			public const int how_to_privacy = 2131361990;

			// aapt resource value: 0x7f0a00c7
			public const int audio_sync_permission = 2131361991;

			// aapt resource value: 0x7f0a00c8
			public const int long_term_contests_progress = 2131361992;

			// aapt resource value: 0x7f0a00c9
			public const int long_term_contests_more_chances_to_win = 2131361993;

			// aapt resource value: 0x7f0a00ca
			public const int long_term_contests_more_prizes = 2131361994;

			// aapt resource value: 0x7f0a00cb
			public const int leaderboard_footer_login = 2131361995;

			// aapt resource value: 0x7f0a00cc
			public const int leaderboard_footer_future_quarter = 2131361996;

			// aapt resource value: 0x7f0a00cd
			public const int leaderboard_footer_logged_in = 2131361997;

			// aapt resource value: 0x7f0a00ce
			public const int leaderboard_footer_add_friends = 2131361998;

			// aapt resource value: 0x7f0a00cf
			public const int meltania_login_description = 2131361999;

			// aapt resource value: 0x7f0a00d0
			public const int meltania_logout_description = 2131362000;

			// aapt resource value: 0x7f0a00d1
			public const int meltania_login_email = 2131362001;

			// aapt resource value: 0x7f0a00d2
			public const int meltania_login_password = 2131362002;

			// aapt resource value: 0x7f0a00d3
			public const int meltania_login_forgot_password = 2131362003;

			// aapt resource value: 0x7f0a00d4
			public const int meltania_cancel = 2131362004;

			// aapt resource value: 0x7f0a00d5
			public const int meltania_login = 2131362005;

			// aapt resource value: 0x7f0a00d6
			public const int meltania_logout = 2131362006;

			// aapt resource value: 0x7f0a00d7
			public const int meltania_login_create_account = 2131362007;

			// aapt resource value: 0x7f0a00d8
			public const int meltania_modal_header = 2131362008;

			// aapt resource value: 0x7f0a00d9
			public const int meltania_modal_body = 2131362009;

			// aapt resource value: 0x7f0a00da
			public const int team_select_quickplay = 2131362010;

			// aapt resource value: 0x7f0a00db
			public const int team_select_fullgame = 2131362011;

			// aapt resource value: 0x7f0a00dc
			public const int team_select_no_games = 2131362012;

			// aapt resource value: 0x7f0a00dd
			public const int team_select_no_games_link = 2131362013;

			// aapt resource value: 0x7f0a00de
			public const int draft_status_inactive = 2131362014;

			// aapt resource value: 0x7f0a00df
			public const int draft_status_starter = 2131362015;

			// aapt resource value: 0x7f0a00e0
			public const int draft_status_on_court = 2131362016;

			// aapt resource value: 0x7f0a00e1
			public const int draft_footer = 2131362017;

			// aapt resource value: 0x7f0a00e2
			public const int draft_out_of_turbos = 2131362018;

			// aapt resource value: 0x7f0a00e3
			public const int leaderboard_filter_everyone = 2131362019;

			// aapt resource value: 0x7f0a00e4
			public const int leaderboard_filter_private = 2131362020;

			// aapt resource value: 0x7f0a00e5
			public const int leaderboard_filter_friends = 2131362021;

			// aapt resource value: 0x7f0a00e6
			public const int leaderboard_rank = 2131362022;

			// aapt resource value: 0x7f0a00e7
			public const int leaderboard_fan_points = 2131362023;

			// aapt resource value: 0x7f0a00e8
			public const int leaderboard_level = 2131362024;

			// aapt resource value: 0x7f0a00e9
			public const int leaderboard_login_prompt = 2131362025;

			// aapt resource value: 0x7f0a00ea
			public const int leaderboard_login_help = 2131362026;

			// aapt resource value: 0x7f0a00eb
			public const int end_of_game_congratulations = 2131362027;

			// aapt resource value: 0x7f0a00ec
			public const int private_profile_comment = 2131362028;

			// aapt resource value: 0x7f0a00ed
			public const int modal_update_meltania_inplay = 2131362029;

			// aapt resource value: 0x7f0a00ee
			public const int share_profile_subject = 2131362030;

			// aapt resource value: 0x7f0a00ef
			public const int share_profile_body = 2131362031;

			// aapt resource value: 0x7f0a00f0
			public const int share_profile_screen_title = 2131362032;

			// aapt resource value: 0x7f0a00f2
			public const int share_deeplink_fallback_debug = 2131362034;

			// aapt resource value: 0x7f0a00f1
			public const int share_profile_url_debug = 2131362033;

			// aapt resource value: 0x7f0a00f3
			public const int share_profile_url_production = 2131362035;

			// aapt resource value: 0x7f0a00f4
			public const int share_deeplink_fallback_production = 2131362036;

			// aapt resource value: 0x7f0a00f5
			public const int menu_account_header_not_logged_in = 2131362037;

			// aapt resource value: 0x7f0a00f6
			public const int menu_account_header_logged_in = 2131362038;

			// aapt resource value: 0x7f0a00f7
			public const int menu_game_schedule = 2131362039;

			// aapt resource value: 0x7f0a00f8
			public const int menu_tournaments = 2131362040;

			// aapt resource value: 0x7f0a00f9
			public const int menu_meltania_account = 2131362041;

			// aapt resource value: 0x7f0a00fa
			public const int menu_facebook = 2131362042;

			// aapt resource value: 0x7f0a00fb
			public const int menu_community = 2131362043;

			// aapt resource value: 0x7f0a00fc
			public const int menu_support = 2131362044;

			// aapt resource value: 0x7f0a00fd
			public const int menu_how_to_play = 2131362045;

			// aapt resource value: 0x7f0a00fe
			public const int menu_start_new_game = 2131362046;

			// aapt resource value: 0x7f0a00ff
			public const int menu_private_leaderboard = 2131362047;

			// aapt resource value: 0x7f0a0100
			public const int menu_invites = 2131362048;

			// aapt resource value: 0x7f0a0101
			public const int share_private_leaderboard_body = 2131362049;

			// aapt resource value: 0x7f0a0102
			public const int share_public_game_body = 2131362050;

			// aapt resource value: 0x7f0a0103
			public const int private_leaderboard_creation_failed_body = 2131362051;

			// aapt resource value: 0x7f0a0104
			public const int android_share_private_leaderboard_title = 2131362052;

			// aapt resource value: 0x7f0a0105
			public const int android_share_private_leaderboard_subject = 2131362053;

			// aapt resource value: 0x7f0a0107
			public const int android_share_public_game_title = 2131362055;

			// aapt resource value: 0x7f0a0106
			public const int android_share_public_game_subject = 2131362054;

			// aapt resource value: 0x7f0a0108
			public const int dialog_title_default = 2131362056;

			// aapt resource value: 0x7f0a0109
			public const int deeplink_game_not_found = 2131362057;

			// aapt resource value: 0x7f0a010a
			public const int deeplink_confirm_join_private_leaderboard = 2131362058;

			// aapt resource value: 0x7f0a010b
			public const int deeplink_confirm_joining_new_game = 2131362059;

			// aapt resource value: 0x7f0a010c
			public const int deeplink_confirm_switch_private_leaderboard = 2131362060;

			// aapt resource value: 0x7f0a010d
			public const int level_up_frame_unlocked = 2131362061;

			// aapt resource value: 0x7f0a010e
			public const int level_up_sc_unlocked = 2131362062;

			// aapt resource value: 0x7f0a010f
			public const int level_up_header = 2131362063;

			// aapt resource value: 0x7f0a0110
			public const int level_up_title_msg = 2131362064;

			// aapt resource value: 0x7f0a0111
			public const int level_up_level = 2131362065;

			// aapt resource value: 0x7f0a0112
			public const int level_up_message_xp = 2131362066;

			// aapt resource value: 0x7f0a0113
			public const int level_up_message_unlock = 2131362067;

			// aapt resource value: 0x7f0a0114
			public const int level_up_message_earnings = 2131362068;

			// aapt resource value: 0x7f0a0115
			public const int level_up_xp = 2131362069;

			// aapt resource value: 0x7f0a0116
			public const int level_up_boost = 2131362070;

			// aapt resource value: 0x7f0a0117
			public const int level_up_bonus = 2131362071;

			// aapt resource value: 0x7f0a0118
			public const int level_up_coin = 2131362072;

			// aapt resource value: 0x7f0a0119
			public const int level_up_coins = 2131362073;

			// aapt resource value: 0x7f0a011a
			public const int sponsor_powered_by = 2131362074;

			// aapt resource value: 0x7f0a011b
			public const int sponsor_presented_by = 2131362075;

			// aapt resource value: 0x7f0a011c
			public const int sponsor_presented_by_dalradex = 2131362076;

			// aapt resource value: 0x7f0a011d
			public const int sponsor_in_partnership_with = 2131362077;

			// aapt resource value: 0x7f0a011e
			public const int alert_inform_need_microphone_title = 2131362078;

			// aapt resource value: 0x7f0a011f
			public const int alert_inform_need_microphone_message = 2131362079;

			// aapt resource value: 0x7f0a0120
			public const int quickplay_header = 2131362080;

			// aapt resource value: 0x7f0a0121
			public const int leave_game = 2131362081;

			// aapt resource value: 0x7f0a0122
			public const int leave_game_message = 2131362082;

			// aapt resource value: 0x7f0a0123
			public const int tweak_tool_offer_title = 2131362083;

			// aapt resource value: 0x7f0a0124
			public const int tweak_tool_offer_message = 2131362084;

			// aapt resource value: 0x7f0a0125
			public const int button_dont_adjust = 2131362085;

			// aapt resource value: 0x7f0a0126
			public const int tweak_tool_how_to_access = 2131362086;

			// aapt resource value: 0x7f0a0127
			public const int tweak_tool_title = 2131362087;

			// aapt resource value: 0x7f0a0128
			public const int tweak_tool_message = 2131362088;

			// aapt resource value: 0x7f0a0129
			public const int critical_condition_header = 2131362089;

			// aapt resource value: 0x7f0a012a
			public const int profile_level = 2131362090;

			// aapt resource value: 0x7f0a012b
			public const int profile_xp = 2131362091;

			// aapt resource value: 0x7f0a012c
			public const int profile_hard_currency = 2131362092;

			// aapt resource value: 0x7f0a012d
			public const int profile_soft_currency = 2131362093;

			// aapt resource value: 0x7f0a012e
			public const int level_with_colon = 2131362094;

			// aapt resource value: 0x7f0a012f
			public const int stats_chart_header = 2131362095;

			// aapt resource value: 0x7f0a0130
			public const int stats_prize_history_header = 2131362096;

			// aapt resource value: 0x7f0a0131
			public const int stats_tab_title = 2131362097;

			// aapt resource value: 0x7f0a0132
			public const int following_tab_title = 2131362098;

			// aapt resource value: 0x7f0a0133
			public const int followers_tab_title = 2131362099;

			// aapt resource value: 0x7f0a0134
			public const int profile_stats_history_versus = 2131362100;

			// aapt resource value: 0x7f0a0135
			public const int profile_stats_history_score = 2131362101;

			// aapt resource value: 0x7f0a0136
			public const int profile_stats_history_redeem = 2131362102;

			// aapt resource value: 0x7f0a0137
			public const int profile_stats_place = 2131362103;

			// aapt resource value: 0x7f0a0138
			public const int profile_stats_quarter = 2131362104;

			// aapt resource value: 0x7f0a0139
			public const int profile_frames_available_now = 2131362105;

			// aapt resource value: 0x7f0a013a
			public const int leaderboard_cell_you = 2131362106;

			// aapt resource value: 0x7f0a013b
			public const int leaderboard_cell_anonymous = 2131362107;

			// aapt resource value: 0x7f0a013c
			public const int profile_frames_available_soon = 2131362108;

			// aapt resource value: 0x7f0a013d
			public const int profile_follow_button = 2131362109;

			// aapt resource value: 0x7f0a013e
			public const int profile_follow_button_disabled = 2131362110;

			// aapt resource value: 0x7f0a013f
			public const int profile_level_title = 2131362111;

			// aapt resource value: 0x7f0a0140
			public const int profile_xp_title = 2131362112;

			// aapt resource value: 0x7f0a0141
			public const int profile_nudge_button = 2131362113;

			// aapt resource value: 0x7f0a0142
			public const int profile_last_active_title = 2131362114;

			// aapt resource value: 0x7f0a0143
			public const int profile_last_active_today = 2131362115;

			// aapt resource value: 0x7f0a0144
			public const int profile_last_active_yesterday = 2131362116;

			// aapt resource value: 0x7f0a0145
			public const int profile_last_active_days_ago = 2131362117;

			// aapt resource value: 0x7f0a0146
			public const int tickets_redeem_button = 2131362118;

			// aapt resource value: 0x7f0a0147
			public const int tickets_xp_title = 2131362119;

			// aapt resource value: 0x7f0a0148
			public const int tickets_bonus_title = 2131362120;

			// aapt resource value: 0x7f0a0149
			public const int tickets_expiry_title = 2131362121;

			// aapt resource value: 0x7f0a014a
			public const int tickets_header_title = 2131362122;

			// aapt resource value: 0x7f0a014b
			public const int tickets_one_invite_desc = 2131362123;

			// aapt resource value: 0x7f0a014c
			public const int tickets_two_invite_desc = 2131362124;

			// aapt resource value: 0x7f0a014d
			public const int tickets_three_invite_desc = 2131362125;

			// aapt resource value: 0x7f0a014e
			public const int share_ticket_invite_from_user = 2131362126;

			// aapt resource value: 0x7f0a014f
			public const int share_ticket_action_sheet_title = 2131362127;

			// aapt resource value: 0x7f0a0150
			public const int longterm_contest_winner = 2131362128;

			// aapt resource value: 0x7f0a0151
			public const int longterm_contest_ongoing = 2131362129;

			// aapt resource value: 0x7f0a0152
			public const int longterm_contest_not_started = 2131362130;

			// aapt resource value: 0x7f0a0153
			public const int longterm_contest_over = 2131362131;

			// aapt resource value: 0x7f0a0154
			public const int in_app_purchase_error_title = 2131362132;

			// aapt resource value: 0x7f0a0155
			public const int in_app_purchase_unable_to_connect = 2131362133;

			// aapt resource value: 0x7f0a0156
			public const int in_app_purchase_unavailable = 2131362134;

			// aapt resource value: 0x7f0a0158
			public const int in_app_purchase_product_unavailable = 2131362136;

			// aapt resource value: 0x7f0a0157
			public const int in_app_purchase_developer_error = 2131362135;

			// aapt resource value: 0x7f0a0159
			public const int in_app_purchase_fatal = 2131362137;

			// aapt resource value: 0x7f0a015a
			public const int in_app_purchase_not_allowed = 2131362138;

			// aapt resource value: 0x7f0a015b
			public const int in_app_purchase_payment_invalid = 2131362139;

			// aapt resource value: 0x7f0a015c
			public const int in_app_purchase_no_products_available = 2131362140;

			// aapt resource value: 0x7f0a015d
			public const int in_app_purchase_product_request_failed = 2131362141;

			// aapt resource value: 0x7f0a015e
			public const int in_app_purchase_restore_failed = 2131362142;

			// aapt resource value: 0x7f0a015f
			public const int in_app_purchase_network_error = 2131362143;

			// aapt resource value: 0x7f0a0160
			public const int in_app_purchase_product_not_purchased = 2131362144;

			// aapt resource value: 0x7f0a0161
			public const int profile_set_boosts_button = 2131362145;

			// aapt resource value: 0x7f0a0162
			public const int profile_xp_lone = 2131362146;

			// aapt resource value: 0x7f0a0163
			public const int profile_level_message = 2131362147;

			// aapt resource value: 0x7f0a0164
			public const int boost_header_label = 2131362148;

			// aapt resource value: 0x7f0a0165
			public const int boost_xp_tab_message = 2131362149;

			// aapt resource value: 0x7f0a0166
			public const int boost_coin_tab_message = 2131362150;

			// aapt resource value: 0x7f0a0167
			public const int boost_xp_tab_title = 2131362151;

			// aapt resource value: 0x7f0a0168
			public const int boost_coin_tab_title = 2131362152;

			// aapt resource value: 0x7f0a0169
			public const int boost_activate = 2131362153;

			// aapt resource value: 0x7f0a016a
			public const int boost_add = 2131362154;

			// aapt resource value: 0x7f0a016b
			public const int boost_done = 2131362155;

			// aapt resource value: 0x7f0a016c
			public const int boost_back = 2131362156;

			// aapt resource value: 0x7f0a016d
			public const int boost_available = 2131362157;

			// aapt resource value: 0x7f0a016e
			public const int boost_inventory_title = 2131362158;

			// aapt resource value: 0x7f0a016f
			public const int boost_inventory_page = 2131362159;

			// aapt resource value: 0x7f0a0170
			public const int boost_inventory_description = 2131362160;

			// aapt resource value: 0x7f0a0171
			public const int boost_receipt_title = 2131362161;

			// aapt resource value: 0x7f0a0172
			public const int boost_receipt_page = 2131362162;

			// aapt resource value: 0x7f0a0173
			public const int boost_receipt_description = 2131362163;

			// aapt resource value: 0x7f0a0174
			public const int boost_activation_sizzle = 2131362164;

			// aapt resource value: 0x7f0a0175
			public const int boost_add_sizzle = 2131362165;

			// aapt resource value: 0x7f0a0176
			public const int in_app_purchase_unable_to_verify = 2131362166;

			// aapt resource value: 0x7f0a0177
			public const int frame_variant_buy_label = 2131362167;

			// aapt resource value: 0x7f0a0178
			public const int period_not_active = 2131362168;

			// aapt resource value: 0x7f0a0179
			public const int turbo_stacking_prohibited = 2131362169;

			// aapt resource value: 0x7f0a017a
			public const int no_remaining_turbos = 2131362170;

			// aapt resource value: 0x7f0a017b
			public const int turbo_recharge_not_available = 2131362171;

			// aapt resource value: 0x7f0a017c
			public const int unknown_error = 2131362172;

			// aapt resource value: 0x7f0a017d
			public const int temporary_problem = 2131362173;

			// aapt resource value: 0x7f0a017e
			public const int invalid_length = 2131362174;

			// aapt resource value: 0x7f0a017f
			public const int duplicated = 2131362175;

			// aapt resource value: 0x7f0a0180
			public const int period_started = 2131362176;

			// aapt resource value: 0x7f0a0181
			public const int period_ended = 2131362177;

			// aapt resource value: 0x7f0a0182
			public const int invalid_for_game_table = 2131362178;

			// aapt resource value: 0x7f0a0183
			public const int game_clock_not_active = 2131362179;

			// aapt resource value: 0x7f0a0186
			public const int has_already_been_taken_by_an_active_private_game_table = 2131362182;

			// aapt resource value: 0x7f0a0184
			public const int is_wrong = 2131362180;

			// aapt resource value: 0x7f0a0185
			public const int cant_be_blank_when_game_table_is_private = 2131362181;

			// aapt resource value: 0x7f0a0187
			public const int facebook_view_save_progress = 2131362183;

			// aapt resource value: 0x7f0a0188
			public const int facebook_view_made_progress = 2131362184;

			// aapt resource value: 0x7f0a0189
			public const int facebook_view_login_message = 2131362185;

			// aapt resource value: 0x7f0a018a
			public const int facebook_view_not_now = 2131362186;

			// aapt resource value: 0x7f0a018b
			public const int facebook_view_played_before = 2131362187;

			// aapt resource value: 0x7f0a018c
			public const int facebook_view_login = 2131362188;

			// aapt resource value: 0x7f0a018d
			public const int end_of_season_message = 2131362189;

			// aapt resource value: 0x7f0a018e
			public const int schedule_play_to_win = 2131362190;

			// aapt resource value: 0x7f0a018f
			public const int schedule_tap_to_play = 2131362191;

			// aapt resource value: 0x7f0a0190
			public const int schedule_select_game = 2131362192;

			// aapt resource value: 0x7f0a0191
			public const int are_you_sure = 2131362193;

			// aapt resource value: 0x7f0a0192
			public const int button_retry = 2131362194;

			// aapt resource value: 0x7f0a0193
			public const int forfeit_game_copy = 2131362195;

			// aapt resource value: 0x7f0a0194
			public const int forfeit_game_title = 2131362196;

			// aapt resource value: 0x7f0a0195
			public const int ganools_header = 2131362197;

			// aapt resource value: 0x7f0a0196
			public const int hockeyid = 2131362198;

			// aapt resource value: 0x7f0a0197
			public const int leaderboard_empty = 2131362199;

			// aapt resource value: 0x7f0a0198
			public const int Leave_Draft_Confirm = 2131362200;

			// aapt resource value: 0x7f0a0199
			public const int Leave_Draft_Message_reprint = 2131362201;

			// aapt resource value: 0x7f0a019a
			public const int modal_confirm_quickplay_leave_game_body = 2131362202;

			// aapt resource value: 0x7f0a019b
			public const int modal_confirm_quickplay_leave_game_title = 2131362203;

			// aapt resource value: 0x7f0a019c
			public const int modal_open_web_page = 2131362204;

			// aapt resource value: 0x7f0a019d
			public const int modal_open_web_page_message = 2131362205;

			// aapt resource value: 0x7f0a019e
			public const int XP_and_Ganools_header = 2131362206;

			// aapt resource value: 0x7f0a019f
			public const int terms_of_use_url = 2131362207;

			// aapt resource value: 0x7f0a01a0
			public const int privacy_policy_url = 2131362208;

			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
