/*
 * Declares shared contracts and no behaviour: an enum of text keys, a clock abstraction, and
 * interfaces through which websocket messages are passed as Newtonsoft JSON objects and tokens.
 * Other code implements or consumes these types. The enum supplies identifiers only. The
 * interfaces fix method shapes but leave timing, threading and the meaning of their flags to
 * whoever implements them.
 */
using NodaTime;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Turbo {
	/// <summary>
	/// Each member gets an implicit int value in declaration order, starting at 0, so turbo_main is
	/// 0 and single_space_string is 1. Inserting, removing or reordering a member renumbers every
	/// member after it. That matters anywhere a key is saved or compared as an integer rather than
	/// by name. ToString returns the member name exactly as written, for example "button_ok".
	/// </summary>
	public enum StringKey {
		turbo_main,
		single_space_string,
		button_ok,
		button_cancel,
		button_confirm,
		button_yes,
		button_no,
		button_logout,
		button_login,
		button_got_it,
		app_name,
		fb_app_id,
		question_mark,
		landing_app_name,
		landing_how_to,
		landing_play_now,
		landing_terms_of_use,
		landing_terms_and_conditions,
		landing_privacy_policy,
		landing_tournament_rules,
		landing_agreement_copy,
		social_agreement_copy,
		how_to_title_1,
		how_to_title_2,
		how_to_title_3,
		how_to_title_4,
		how_to_body_1,
		how_to_body_2,
		how_to_body_3,
		how_to_body_4,
		how_to_terms,
		how_to_privacy,
		audio_sync_permission,
		long_term_contests_progress,
		long_term_contests_more_chances_to_win,
		long_term_contests_more_prizes,
		leaderboard_footer_login,
		leaderboard_footer_future_quarter,
		leaderboard_footer_logged_in,
		leaderboard_footer_add_friends,
		meltania_login_description,
		meltania_logout_description,
		meltania_login_email,
		meltania_login_password,
		meltania_login_forgot_password,
		meltania_cancel,
		meltania_login,
		meltania_logout,
		meltania_login_create_account,
		meltania_modal_header,
		meltania_modal_body,
		team_select_quickplay,
		team_select_fullgame,
		team_select_no_games,
		team_select_no_games_link,
		draft_status_inactive,
		draft_status_starter,
		draft_status_on_court,
		draft_footer,
		draft_out_of_turbos,
		leaderboard_filter_everyone,
		leaderboard_filter_private,
		leaderboard_filter_friends,
		leaderboard_rank,
		leaderboard_fan_points,
		leaderboard_level,
		leaderboard_login_prompt,
		leaderboard_login_help,
		end_of_game_congratulations,
		private_profile_comment,
		modal_update_meltania_inplay,
		share_profile_subject,
		share_profile_body,
		share_profile_screen_title,
		share_profile_url_debug,
		share_deeplink_fallback_debug,
		share_profile_url_production,
		share_deeplink_fallback_production,
		menu_account_header_not_logged_in,
		menu_account_header_logged_in,
		menu_game_schedule,
		menu_tournaments,
		menu_meltania_account,
		menu_facebook,
		menu_community,
		menu_support,
		menu_how_to_play,
		menu_start_new_game,
		menu_private_leaderboard,
		menu_invites,
		share_private_leaderboard_body,
		share_public_game_body,
		private_leaderboard_creation_failed_body,
		android_share_private_leaderboard_title,
		android_share_private_leaderboard_subject,
		android_share_public_game_subject,
		android_share_public_game_title,
		dialog_title_default,
		deeplink_game_not_found,
		deeplink_confirm_join_private_leaderboard,
		deeplink_confirm_joining_new_game,
		deeplink_confirm_switch_private_leaderboard,
		level_up_frame_unlocked,
		level_up_sc_unlocked,
		level_up_header,
		level_up_title_msg,
		level_up_level,
		level_up_message_xp,
		level_up_message_unlock,
		level_up_message_earnings,
		level_up_xp,
		level_up_boost,
		level_up_bonus,
		level_up_coin,
		level_up_coins,
		sponsor_powered_by,
		sponsor_presented_by,
		sponsor_presented_by_dalradex,
		sponsor_in_partnership_with,
		alert_inform_need_microphone_title,
		alert_inform_need_microphone_message,
		quickplay_header,
		leave_game,
		leave_game_message,
		tweak_tool_offer_title,
		tweak_tool_offer_message,
		button_dont_adjust,
		tweak_tool_how_to_access,
		tweak_tool_title,
		tweak_tool_message,
		critical_condition_header,
		profile_level,
		profile_xp,
		profile_hard_currency,
		profile_soft_currency,
		level_with_colon,
		stats_chart_header,
		stats_prize_history_header,
		stats_tab_title,
		following_tab_title,
		followers_tab_title,
		profile_stats_history_versus,
		profile_stats_history_score,
		profile_stats_history_redeem,
		profile_stats_place,
		profile_stats_quarter,
		profile_frames_available_now,
		leaderboard_cell_you,
		leaderboard_cell_anonymous,
		profile_frames_available_soon,
		profile_follow_button,
		profile_follow_button_disabled,
		profile_level_title,
		profile_xp_title,
		profile_nudge_button,
		profile_last_active_title,
		profile_last_active_today,
		profile_last_active_yesterday,
		profile_last_active_days_ago,
		tickets_redeem_button,
		tickets_xp_title,
		tickets_bonus_title,
		tickets_expiry_title,
		tickets_header_title,
		tickets_one_invite_desc,
		tickets_two_invite_desc,
		tickets_three_invite_desc,
		share_ticket_invite_from_user,
		share_ticket_action_sheet_title,
		longterm_contest_winner,
		longterm_contest_ongoing,
		longterm_contest_not_started,
		longterm_contest_over,
		in_app_purchase_error_title,
		in_app_purchase_unable_to_connect,
		in_app_purchase_unavailable,
		in_app_purchase_developer_error,
		in_app_purchase_product_unavailable,
		in_app_purchase_fatal,
		in_app_purchase_not_allowed,
		in_app_purchase_payment_invalid,
		in_app_purchase_no_products_available,
		in_app_purchase_product_request_failed,
		in_app_purchase_restore_failed,
		in_app_purchase_network_error,
		in_app_purchase_product_not_purchased,
		profile_set_boosts_button,
		profile_xp_lone,
		profile_level_message,
		boost_header_label,
		boost_xp_tab_message,
		boost_coin_tab_message,
		boost_xp_tab_title,
		boost_coin_tab_title,
		boost_activate,
		boost_add,
		boost_done,
		boost_back,
		boost_available,
		boost_inventory_title,
		boost_inventory_page,
		boost_inventory_description,
		boost_receipt_title,
		boost_receipt_page,
		boost_receipt_description,
		boost_activation_sizzle,
		boost_add_sizzle,
		in_app_purchase_unable_to_verify,
		frame_variant_buy_label,
		period_not_active,
		turbo_stacking_prohibited,
		no_remaining_turbos,
		turbo_recharge_not_available,
		/// <summary>
		/// The error keys from here on (unknown_error, is_wrong, duplicated and so on) are plain
		/// members like the rest. Their names carry no built-in link to any error code beyond what
		/// code elsewhere maps to them.
		/// </summary>
		unknown_error,
		temporary_problem,
		invalid_length,
		duplicated,
		period_started,
		period_ended,
		invalid_for_game_table,
		game_clock_not_active,
		is_wrong,
		cant_be_blank_when_game_table_is_private,
		has_already_been_taken_by_an_active_private_game_table,
		facebook_view_save_progress,
		facebook_view_made_progress,
		facebook_view_login_message,
		facebook_view_not_now,
		facebook_view_played_before,
		facebook_view_login,
		end_of_season_message,
		schedule_play_to_win,
		schedule_tap_to_play,
		schedule_select_game,
		are_you_sure,
		button_retry,
		leaderboard_empty,
		modal_open_web_page,
		modal_open_web_page_message,
		/// <summary>
		/// terms_of_use_url and privacy_policy_url are keys, not addresses. The enum holds no text,
		/// so the actual value for each key must come from wherever keys are resolved.
		/// </summary>
		terms_of_use_url,
		/// <summary>
		/// The trailing comma after the last member is legal C#, so a new key can be appended here
		/// without editing this line.
		/// </summary>
		privacy_policy_url,
	}

	/// <summary>
	/// Separates reading a clock from any concrete clock, so code that measures time can be given a
	/// different source.
	/// </summary>
	public interface Timing {
		/// <summary>
		/// Frequency is a long paired with raw timestamps. If it counts ticks per second, a
		/// Frequency of 1000 and two GetTimestamp readings 2500 apart mean 2.5 seconds elapsed; the
		/// interface does not define the unit.
		/// </summary>
		long Frequency { get; }

		long GetTimestamp();
	}

	/// <summary>
	/// A receiver of whole messages, each delivered as a parsed JObject rather than raw text.
	/// </summary>
	public interface WebsocketListener {
		void ReceivedMessage(JObject message);
	}

	public interface WebsocketUpdateListening {
		/// <summary>
		/// Takes a message plus a rewrite flag. The interface does not say what rewrite changes, so
		/// callers must check the implementing class before relying on either value.
		/// </summary>
		void PutMessage(JObject message, bool rewrite);
	}

	public interface WebsocketUpdateReceiving {
		/// <summary>
		/// The body is a JToken, so it may be an object, array or primitive. Implementers must
		/// check its type before casting. The path string travels with it.
		/// </summary>
		void WebsocketUpdate(JToken body, string path);
	}

	/// <summary>
	/// Extends WebsocketUpdateReceiving, so any implementer must provide both WebsocketUpdate and
	/// WebsocketMessagesUpdate.
	/// </summary>
	public interface WebsocketMessageUpdateReceiving : WebsocketUpdateReceiving {
		void WebsocketMessagesUpdate(JToken body);
	}

	/// <summary>
	/// Lifecycle hooks for a channel subscription. The interface itself enforces no call order
	/// between socket opening, heartbeats and unsubscribing.
	/// </summary>
	public interface WebsocketChannelSubscribing {
		/// <summary>
		/// Returns the subscription's identifier as a string. Nothing here requires it to be unique
		/// or non-null.
		/// </summary>
		string GetIdentifier();
		void OnHeartbeat();
		void OnSocketOpened();
		void OnAddedToOpenSocket();
		void Unsubscribe();
	}
}
