namespace Turbo.Droid {
    [System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource
    {
        static Resource() { Android.Runtime.ResourceIdManager.UpdateIdValues(); }

        public static void UpdateIdValues() {
            global::HockeyApp.Resource.Color.hockeyapp_background_header = 2131427430;
            global::HockeyApp.Resource.Color.hockeyapp_background_light = 2131427431;
            global::HockeyApp.Resource.Color.hockeyapp_background_white = 2131427432;
            global::HockeyApp.Resource.Color.hockeyapp_button_background = 2131427433;
            global::HockeyApp.Resource.Color.hockeyapp_button_background_pressed = 2131427434;
            global::HockeyApp.Resource.Color.hockeyapp_button_background_selected = 2131427435;
            global::HockeyApp.Resource.Color.hockeyapp_text_black = 2131427436;
            global::HockeyApp.Resource.Color.hockeyapp_text_light = 2131427437;
            global::HockeyApp.Resource.Color.hockeyapp_text_normal = 2131427438;
            global::HockeyApp.Resource.Color.hockeyapp_text_white = 2131427439;
            global::HockeyApp.Resource.Drawable.hockeyapp_btn_background = 2130837786;
            global::HockeyApp.Resource.Id.button_add_response = 2131624286;
            global::HockeyApp.Resource.Id.button_attachment = 2131624281;
            global::HockeyApp.Resource.Id.button_login = 2131624291;
            global::HockeyApp.Resource.Id.button_refresh = 2131624287;
            global::HockeyApp.Resource.Id.button_send = 2131624282;
            global::HockeyApp.Resource.Id.button_update = 2131624295;
            global::HockeyApp.Resource.Id.input_email = 2131624277;
            global::HockeyApp.Resource.Id.input_message = 2131624279;
            global::HockeyApp.Resource.Id.input_name = 2131624276;
            global::HockeyApp.Resource.Id.input_password = 2131624290;
            global::HockeyApp.Resource.Id.input_subject = 2131624278;
            global::HockeyApp.Resource.Id.label_author = 2131624297;
            global::HockeyApp.Resource.Id.label_date = 2131624298;
            global::HockeyApp.Resource.Id.label_last_updated = 2131624284;
            global::HockeyApp.Resource.Id.label_message = 2131624273;
            global::HockeyApp.Resource.Id.label_text = 2131624299;
            global::HockeyApp.Resource.Id.label_title = 2131624293;
            global::HockeyApp.Resource.Id.label_version = 2131624294;
            global::HockeyApp.Resource.Id.list_attachments = 2131624300;
            global::HockeyApp.Resource.Id.list_feedback_messages = 2131624288;
            global::HockeyApp.Resource.Id.text_headline = 2131624289;
            global::HockeyApp.Resource.Id.view_header = 2131624292;
            global::HockeyApp.Resource.Id.web_update_details = 2131624296;
            global::HockeyApp.Resource.Id.wrapper_attachments = 2131624280;
            global::HockeyApp.Resource.Id.wrapper_feedback = 2131624275;
            global::HockeyApp.Resource.Id.wrapper_feedback_scroll = 2131624274;
            global::HockeyApp.Resource.Id.wrapper_messages = 2131624283;
            global::HockeyApp.Resource.Id.wrapper_messages_buttons = 2131624285;
            global::HockeyApp.Resource.Layout.hockeyapp_activity_expiry_info = 2130968638;
            global::HockeyApp.Resource.Layout.hockeyapp_activity_feedback = 2130968639;
            global::HockeyApp.Resource.Layout.hockeyapp_activity_login = 2130968640;
            global::HockeyApp.Resource.Layout.hockeyapp_activity_update = 2130968641;
            global::HockeyApp.Resource.Layout.hockeyapp_fragment_update = 2130968642;
            global::HockeyApp.Resource.Layout.hockeyapp_view_feedback_message = 2130968643;
            global::HockeyApp.Resource.String.hockeyapp_crash_dialog_app_name_fallback = 2131361876;
            global::HockeyApp.Resource.String.hockeyapp_crash_dialog_message = 2131361877;
            global::HockeyApp.Resource.String.hockeyapp_crash_dialog_negative_button = 2131361878;
            global::HockeyApp.Resource.String.hockeyapp_crash_dialog_neutral_button = 2131361879;
            global::HockeyApp.Resource.String.hockeyapp_crash_dialog_positive_button = 2131361880;
            global::HockeyApp.Resource.String.hockeyapp_crash_dialog_title = 2131361881;
            global::HockeyApp.Resource.String.hockeyapp_dialog_error_message = 2131361882;
            global::HockeyApp.Resource.String.hockeyapp_dialog_error_title = 2131361883;
            global::HockeyApp.Resource.String.hockeyapp_dialog_negative_button = 2131361884;
            global::HockeyApp.Resource.String.hockeyapp_dialog_positive_button = 2131361885;
            global::HockeyApp.Resource.String.hockeyapp_download_failed_dialog_message = 2131361886;
            global::HockeyApp.Resource.String.hockeyapp_download_failed_dialog_negative_button = 2131361887;
            global::HockeyApp.Resource.String.hockeyapp_download_failed_dialog_positive_button = 2131361888;
            global::HockeyApp.Resource.String.hockeyapp_download_failed_dialog_title = 2131361889;
            global::HockeyApp.Resource.String.hockeyapp_error_no_network_message = 2131361890;
            global::HockeyApp.Resource.String.hockeyapp_expiry_info_text = 2131361891;
            global::HockeyApp.Resource.String.hockeyapp_expiry_info_title = 2131361892;
            global::HockeyApp.Resource.String.hockeyapp_feedback_attach_file = 2131361893;
            global::HockeyApp.Resource.String.hockeyapp_feedback_attach_picture = 2131361894;
            global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_added = 2131361895;
            global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_button_text = 2131361896;
            global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_error = 2131361897;
            global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_loading = 2131361898;
            global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_remove_description = 2131361899;
            global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_removed = 2131361900;
            global::HockeyApp.Resource.String.hockeyapp_feedback_email_hint = 2131361901;
            global::HockeyApp.Resource.String.hockeyapp_feedback_email_hint_required = 2131361902;
            global::HockeyApp.Resource.String.hockeyapp_feedback_failed_text = 2131361903;
            global::HockeyApp.Resource.String.hockeyapp_feedback_failed_title = 2131361904;
            global::HockeyApp.Resource.String.hockeyapp_feedback_fetching_feedback_text = 2131361905;
            global::HockeyApp.Resource.String.hockeyapp_feedback_generic_error = 2131361906;
            global::HockeyApp.Resource.String.hockeyapp_feedback_last_updated_text = 2131361907;
            global::HockeyApp.Resource.String.hockeyapp_feedback_max_attachments_allowed = 2131361908;
            global::HockeyApp.Resource.String.hockeyapp_feedback_message_hint = 2131361909;
            global::HockeyApp.Resource.String.hockeyapp_feedback_message_hint_required = 2131361910;
            global::HockeyApp.Resource.String.hockeyapp_feedback_name_hint = 2131361911;
            global::HockeyApp.Resource.String.hockeyapp_feedback_name_hint_required = 2131361912;
            global::HockeyApp.Resource.String.hockeyapp_feedback_refresh_button_text = 2131361913;
            global::HockeyApp.Resource.String.hockeyapp_feedback_response_button_text = 2131361914;
            global::HockeyApp.Resource.String.hockeyapp_feedback_select_file = 2131361915;
            global::HockeyApp.Resource.String.hockeyapp_feedback_select_picture = 2131361916;
            global::HockeyApp.Resource.String.hockeyapp_feedback_send_button_text = 2131361917;
            global::HockeyApp.Resource.String.hockeyapp_feedback_send_generic_error = 2131361918;
            global::HockeyApp.Resource.String.hockeyapp_feedback_send_network_error = 2131361919;
            global::HockeyApp.Resource.String.hockeyapp_feedback_sending_feedback_text = 2131361920;
            global::HockeyApp.Resource.String.hockeyapp_feedback_sent_toast = 2131361921;
            global::HockeyApp.Resource.String.hockeyapp_feedback_subject_hint = 2131361922;
            global::HockeyApp.Resource.String.hockeyapp_feedback_subject_hint_required = 2131361923;
            global::HockeyApp.Resource.String.hockeyapp_feedback_title = 2131361924;
            global::HockeyApp.Resource.String.hockeyapp_feedback_validate_email_empty = 2131361925;
            global::HockeyApp.Resource.String.hockeyapp_feedback_validate_email_error = 2131361926;
            global::HockeyApp.Resource.String.hockeyapp_feedback_validate_name_error = 2131361927;
            global::HockeyApp.Resource.String.hockeyapp_feedback_validate_subject_error = 2131361928;
            global::HockeyApp.Resource.String.hockeyapp_feedback_validate_text_error = 2131361929;
            global::HockeyApp.Resource.String.hockeyapp_login_email_hint = 2131361930;
            global::HockeyApp.Resource.String.hockeyapp_login_email_hint_required = 2131361931;
            global::HockeyApp.Resource.String.hockeyapp_login_headline_text = 2131361932;
            global::HockeyApp.Resource.String.hockeyapp_login_headline_text_email_only = 2131361933;
            global::HockeyApp.Resource.String.hockeyapp_login_login_button_text = 2131361934;
            global::HockeyApp.Resource.String.hockeyapp_login_missing_credentials_toast = 2131361935;
            global::HockeyApp.Resource.String.hockeyapp_login_password_hint = 2131361936;
            global::HockeyApp.Resource.String.hockeyapp_login_password_hint_required = 2131361937;
            global::HockeyApp.Resource.String.hockeyapp_paint_dialog_message = 2131361938;
            global::HockeyApp.Resource.String.hockeyapp_paint_dialog_negative_button = 2131361939;
            global::HockeyApp.Resource.String.hockeyapp_paint_dialog_neutral_button = 2131361940;
            global::HockeyApp.Resource.String.hockeyapp_paint_dialog_positive_button = 2131361941;
            global::HockeyApp.Resource.String.hockeyapp_paint_indicator_toast = 2131361942;
            global::HockeyApp.Resource.String.hockeyapp_paint_menu_clear = 2131361943;
            global::HockeyApp.Resource.String.hockeyapp_paint_menu_save = 2131361944;
            global::HockeyApp.Resource.String.hockeyapp_paint_menu_undo = 2131361945;
            global::HockeyApp.Resource.String.hockeyapp_permission_dialog_negative_button = 2131361946;
            global::HockeyApp.Resource.String.hockeyapp_permission_dialog_positive_button = 2131361947;
            global::HockeyApp.Resource.String.hockeyapp_permission_update_message = 2131361948;
            global::HockeyApp.Resource.String.hockeyapp_permission_update_title = 2131361949;
            global::HockeyApp.Resource.String.hockeyapp_update_button = 2131361950;
            global::HockeyApp.Resource.String.hockeyapp_update_dialog_message = 2131361951;
            global::HockeyApp.Resource.String.hockeyapp_update_dialog_negative_button = 2131361952;
            global::HockeyApp.Resource.String.hockeyapp_update_dialog_positive_button = 2131361953;
            global::HockeyApp.Resource.String.hockeyapp_update_dialog_title = 2131361954;
            global::HockeyApp.Resource.String.hockeyapp_update_mandatory_toast = 2131361955;
            global::HockeyApp.Resource.String.hockeyapp_update_version_details_label = 2131361956;
            global::HockeyApp.Resource.String.library_name = 2131361873;
            global::HockeyApp.Resource.Style.HockeyApp_ButtonStyle = 2131493276;
            global::HockeyApp.Resource.Style.HockeyApp_EditTextStyle = 2131493277;
            global::HockeyApp.Resource.Style.HockeyApp_SingleLineInputStyle = 2131493278;
            global::PCLCrypto.Resource.String.ApplicationName = 2131361875;
            global::PCLCrypto.Resource.String.Hello = 2131361874;
            global::PCLStorage.Resource.String.ApplicationName = 2131361875;
            global::PCLStorage.Resource.String.Hello = 2131361874;
            global::Splat.Resource.String.library_name = 2131361873;
            global::Uniforms.Amplitude.Droid.Resource.String.library_name = 2131361873;
        }

        public class Animation {
            public const int abc_fade_in = 2131034112;
            public const int abc_fade_out = 2131034113;
            public const int abc_grow_fade_in_from_bottom = 2131034114;
            public const int abc_popup_enter = 2131034115;
            public const int abc_popup_exit = 2131034116;
            public const int abc_shrink_fade_out_from_bottom = 2131034117;
            public const int abc_slide_in_bottom = 2131034118;
            public const int abc_slide_in_top = 2131034119;
            public const int abc_slide_out_bottom = 2131034120;
            public const int abc_slide_out_top = 2131034121;
            public const int activity_indicator = 2131034122;
            public const int bounce_game_clock = 2131034123;
            public const int bounce_item = 2131034124;
            public const int design_bottom_sheet_slide_in = 2131034125;
            public const int design_bottom_sheet_slide_out = 2131034126;
            public const int design_snackbar_in = 2131034127;
            public const int design_snackbar_out = 2131034128;
            public const int fade_out = 2131034129;
            public const int flow_activity_close_enter = 2131034130;
            public const int flow_activity_close_exit = 2131034131;
            public const int flow_activity_open_enter = 2131034132;
            public const int flow_activity_open_exit = 2131034133;
            public const int hold = 2131034134;
            public const int main_burst_anim = 2131034135;
            public const int modal_activity_close_exit = 2131034136;
            public const int modal_activity_open_enter = 2131034137;
            public const int scale_down_points = 2131034138;
            public const int scale_up_action = 2131034139;
            public const int scale_up_athlete = 2131034140;
            public const int scale_up_points = 2131034141;
            public const int tooltip_enter = 2131034142;
            public const int tooltip_exit = 2131034143;
            public const int translate_bottom_down = 2131034144;
            public const int translate_bottom_up = 2131034145;
            public const int translate_left_side = 2131034146;
            public const int translate_right_side = 2131034147;
            public const int ClockStoppedAnimation = 2131034148;
            public const int clockwise_loading = 2131034149;
            public const int fadeUpAndOutAnimation = 2131034150;
            public const int image_animation = 2131034151;
            public const int lensFlareRotateAnimation = 2131034152;
            public const int loading_spin = 2131034153;
            public const int pointsUpPulseAnimation = 2131034154;
            public const int ppg = 2131034155;
            public const int rotate_animator = 2131034156;
            public const int rotate_around_center_point = 2131034157;
            public const int Rotation = 2131034158;
            public const int scoringLargePointsAnimation = 2131034159;
            public const int spin = 2131034160;
            public const int Zoomin = 2131034161;

            static Animation() { Android.Runtime.ResourceIdManager.UpdateIdValues(); }

            private Animation() {
            }
        }

        public class Animator {
            public const int design_appbar_state_list_animator = 2131099648;

            static Animator() { Android.Runtime.ResourceIdManager.UpdateIdValues(); }

            private Animator() {
            }
        }
    }
}
