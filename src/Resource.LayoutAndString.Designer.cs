#pragma warning disable 1591

namespace MarutiSandeshaVaahaka {
	
	
	/// <summary>
	/// Class containing all compile time constants
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.0.99")]
	public partial class Resource {
		
		public partial class Layout {
			
			public const int abc_action_bar_title_item = 2131427328;

			public const int abc_action_bar_up_container = 2131427329;

			public const int abc_action_menu_item_layout = 2131427330;

			public const int abc_action_menu_layout = 2131427331;

			public const int abc_action_mode_bar = 2131427332;

			public const int abc_action_mode_close_item_material = 2131427333;

			public const int abc_activity_chooser_view = 2131427334;

			public const int abc_activity_chooser_view_list_item = 2131427335;

			public const int abc_alert_dialog_button_bar_material = 2131427336;

			public const int abc_alert_dialog_material = 2131427337;

			public const int abc_alert_dialog_title_material = 2131427338;

			public const int abc_cascading_menu_item_layout = 2131427339;

			public const int abc_dialog_title_material = 2131427340;

			public const int abc_expanded_menu_layout = 2131427341;

			public const int abc_list_menu_item_checkbox = 2131427342;

			public const int abc_list_menu_item_icon = 2131427343;

			public const int abc_list_menu_item_layout = 2131427344;

			public const int abc_list_menu_item_radio = 2131427345;

			public const int abc_popup_menu_header_item_layout = 2131427346;

			public const int abc_popup_menu_item_layout = 2131427347;

			public const int abc_screen_content_include = 2131427348;

			public const int abc_screen_simple = 2131427349;

			public const int abc_screen_simple_overlay_action_mode = 2131427350;

			public const int abc_screen_toolbar = 2131427351;

			public const int abc_search_dropdown_item_icons_2line = 2131427352;

			public const int abc_search_view = 2131427353;

			public const int abc_select_dialog_material = 2131427354;

			public const int abc_tooltip = 2131427355;

			public const int activity_main = 2131427356;

			public const int browser_actions_context_menu_page = 2131427357;

			public const int browser_actions_context_menu_row = 2131427358;

			public const int custom_dialog = 2131427359;

			public const int design_bottom_navigation_item = 2131427360;

			public const int design_bottom_sheet_dialog = 2131427361;

			public const int design_layout_snackbar = 2131427362;

			public const int design_layout_snackbar_include = 2131427363;

			public const int design_layout_tab_icon = 2131427364;

			public const int design_layout_tab_text = 2131427365;

			public const int design_menu_item_action_area = 2131427366;

			public const int design_navigation_item = 2131427367;

			public const int design_navigation_item_header = 2131427368;

			public const int design_navigation_item_separator = 2131427369;

			public const int design_navigation_item_subheader = 2131427370;

			public const int design_navigation_menu = 2131427371;

			public const int design_navigation_menu_item = 2131427372;

			public const int design_text_input_end_icon = 2131427373;

			public const int design_text_input_start_icon = 2131427374;

			public const int layout_floating_widget = 2131427375;

			public const int layout_msg_options = 2131427376;

			public const int m3_alert_dialog = 2131427377;

			public const int m3_alert_dialog_actions = 2131427378;

			public const int m3_alert_dialog_title = 2131427379;

			public const int m3_auto_complete_simple_item = 2131427380;

			public const int m3_side_sheet_dialog = 2131427381;

			public const int material_chip_input_combo = 2131427382;

			public const int material_clockface_textview = 2131427387;

			public const int material_clockface_view = 2131427388;

			public const int material_clock_display = 2131427383;

			public const int material_clock_display_divider = 2131427384;

			public const int material_clock_period_toggle = 2131427385;

			public const int material_clock_period_toggle_land = 2131427386;

			public const int material_radial_view_group = 2131427389;

			public const int material_textinput_timepicker = 2131427390;

			public const int material_timepicker = 2131427393;

			public const int material_timepicker_dialog = 2131427394;

			public const int material_timepicker_textinput_display = 2131427395;

			public const int material_time_chip = 2131427391;

			public const int material_time_input = 2131427392;

			public const int mtrl_alert_dialog = 2131427396;

			public const int mtrl_alert_dialog_actions = 2131427397;

			public const int mtrl_alert_dialog_title = 2131427398;

			public const int mtrl_alert_select_dialog_item = 2131427399;

			public const int mtrl_alert_select_dialog_multichoice = 2131427400;

			public const int mtrl_alert_select_dialog_singlechoice = 2131427401;

			public const int mtrl_auto_complete_simple_item = 2131427402;

			public const int mtrl_calendar_day = 2131427403;

			public const int mtrl_calendar_days_of_week = 2131427405;

			public const int mtrl_calendar_day_of_week = 2131427404;

			public const int mtrl_calendar_horizontal = 2131427406;

			public const int mtrl_calendar_month = 2131427407;

			public const int mtrl_calendar_months = 2131427410;

			public const int mtrl_calendar_month_labeled = 2131427408;

			public const int mtrl_calendar_month_navigation = 2131427409;

			public const int mtrl_calendar_vertical = 2131427411;

			public const int mtrl_calendar_year = 2131427412;

			public const int mtrl_layout_snackbar = 2131427413;

			public const int mtrl_layout_snackbar_include = 2131427414;

			public const int mtrl_navigation_rail_item = 2131427415;

			public const int mtrl_picker_actions = 2131427416;

			public const int mtrl_picker_dialog = 2131427417;

			public const int mtrl_picker_fullscreen = 2131427418;

			public const int mtrl_picker_header_dialog = 2131427419;

			public const int mtrl_picker_header_fullscreen = 2131427420;

			public const int mtrl_picker_header_selection_text = 2131427421;

			public const int mtrl_picker_header_title_text = 2131427422;

			public const int mtrl_picker_header_toggle = 2131427423;

			public const int mtrl_picker_text_input_date = 2131427424;

			public const int mtrl_picker_text_input_date_range = 2131427425;

			public const int mtrl_search_bar = 2131427426;

			public const int mtrl_search_view = 2131427427;

			public const int notification_action = 2131427428;

			public const int notification_action_tombstone = 2131427429;

			public const int notification_template_custom_big = 2131427430;

			public const int notification_template_icon_group = 2131427431;

			public const int notification_template_part_chronometer = 2131427432;

			public const int notification_template_part_time = 2131427433;

			public const int select_dialog_item_material = 2131427434;

			public const int select_dialog_multichoice_material = 2131427435;

			public const int select_dialog_singlechoice_material = 2131427436;

			public const int support_simple_spinner_dropdown_item = 2131427437;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Mipmap {
			
			public const int ic_launcher = 2131558400;

			public const int ic_launcher_foreground = 2131558401;

			public const int ic_launcher_round = 2131558402;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}

		public partial class Raw {
			
			public const int firebase_common_keep = 2131689472;

			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}

		public partial class Plurals {
			
			public const int mtrl_badge_content_description = 2131623936;

			static Plurals() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Plurals() {
			}
		}

		public partial class String {
			
			public const int abc_action_bar_home_description = 2131755016;

			public const int abc_action_bar_up_description = 2131755017;

			public const int abc_action_menu_overflow_description = 2131755018;

			public const int abc_action_mode_done = 2131755019;
			
			public const int abc_activitychooserview_choose_application = 2131755021;
			
			public const int abc_activity_chooser_view_see_all = 2131755020;
			
			public const int abc_capital_off = 2131755022;
			
			public const int abc_capital_on = 2131755023;

			public const int abc_menu_alt_shortcut_label = 2131755024;

			public const int abc_menu_ctrl_shortcut_label = 2131755025;

			public const int abc_menu_delete_shortcut_label = 2131755026;

			public const int abc_menu_enter_shortcut_label = 2131755027;

			public const int abc_menu_function_shortcut_label = 2131755028;

			public const int abc_menu_meta_shortcut_label = 2131755029;

			public const int abc_menu_shift_shortcut_label = 2131755030;

			public const int abc_menu_space_shortcut_label = 2131755031;

			public const int abc_menu_sym_shortcut_label = 2131755032;

			public const int abc_prepend_shortcut_label = 2131755033;
			
			public const int abc_searchview_description_clear = 2131755035;
			
			public const int abc_searchview_description_query = 2131755036;
			
			public const int abc_searchview_description_search = 2131755037;
			
			public const int abc_searchview_description_submit = 2131755038;

			public const int abc_searchview_description_voice = 2131755039;

			public const int abc_search_hint = 2131755034;
			
			public const int abc_shareactionprovider_share_with = 2131755040;
			
			public const int abc_shareactionprovider_share_with_application = 2131755041;
			
			public const int abc_toolbar_collapse_description = 2131755042;

			public const int action_settings = 2131755043;

			public const int androidx_startup = 2131755044;
			
			public const int appbar_scrolling_view_behavior = 2131755046;

			public const int AppDesc = 2131755008;
			public const int app_name = 2131755045;
			
			public const int bottomsheet_action_collapse = 2131755048;
			
			public const int bottomsheet_action_expand = 2131755049;
			
			public const int bottomsheet_action_expand_halfway = 2131755050;
			
			public const int bottomsheet_drag_handle_clicked = 2131755051;
			
			public const int bottomsheet_drag_handle_content_description = 2131755052;
			
			public const int bottom_sheet_behavior = 2131755047;

			public const int call_notification_answer_action = 2131755053;

			public const int call_notification_answer_video_action = 2131755054;

			public const int call_notification_decline_action = 2131755055;

			public const int call_notification_hang_up_action = 2131755056;

			public const int call_notification_incoming_text = 2131755057;

			public const int call_notification_ongoing_text = 2131755058;

			public const int call_notification_screening_text = 2131755059;
			
			public const int character_counter_content_description = 2131755060;
			
			public const int character_counter_overflowed_content_description = 2131755061;
			
			public const int character_counter_pattern = 2131755062;
			
			public const int clear_text_end_icon_content_description = 2131755063;

			public const int common_google_play_services_unknown_issue = 2131755064;
			
			public const int copy_toast_msg = 2131755065;
			
			public const int default_web_client_id = 2131755066;

			public const int EnterImageCaption = 2131755009;
			public const int EnterMessage = 2131755010;
			
			public const int error_a11y_label = 2131755067;
			
			public const int error_icon_content_description = 2131755068;
			
			public const int exposed_dropdown_menu_content_description = 2131755069;
			
			public const int fab_transformation_scrim_behavior = 2131755070;
			
			public const int fab_transformation_sheet_behavior = 2131755071;
			
			public const int fallback_menu_item_copy_link = 2131755072;
			
			public const int fallback_menu_item_open_in_browser = 2131755073;
			
			public const int fallback_menu_item_share_link = 2131755074;

			public const int FloatingWidgetNoteForSMS = 2131755011;
			public const int FloatingWidgetNoteForWhatsapp = 2131755012;
			public const int FloatingWidgetNoteForWhatsappImage = 2131755013;
			public const int FloatingWidgetNoteForWhatsappImage2 = 2131755014;
			
			public const int gcm_defaultSenderId = 2131755075;
			
			public const int google_api_key = 2131755076;
			
			public const int google_app_id = 2131755077;
			
			public const int google_crash_reporting_api_key = 2131755078;
			
			public const int google_storage_bucket = 2131755079;
			
			public const int hide_bottom_view_on_scroll_behavior = 2131755080;
			
			public const int icon_content_description = 2131755081;
			
			public const int ImagePreviewText = 2131755015;
			
			public const int india_country_code = 2131755082;
			
			public const int item_view_role_description = 2131755083;
			
			public const int m3_ref_typeface_brand_medium = 2131755084;
			
			public const int m3_ref_typeface_brand_regular = 2131755085;
			
			public const int m3_ref_typeface_plain_medium = 2131755086;
			
			public const int m3_ref_typeface_plain_regular = 2131755087;
			
			public const int m3_sys_motion_easing_emphasized = 2131755088;
			
			public const int m3_sys_motion_easing_emphasized_accelerate = 2131755089;
			
			public const int m3_sys_motion_easing_emphasized_decelerate = 2131755090;
			
			public const int m3_sys_motion_easing_emphasized_path_data = 2131755091;
			
			public const int m3_sys_motion_easing_legacy = 2131755092;
			
			public const int m3_sys_motion_easing_legacy_accelerate = 2131755093;
			
			public const int m3_sys_motion_easing_legacy_decelerate = 2131755094;
			
			public const int m3_sys_motion_easing_linear = 2131755095;
			
			public const int m3_sys_motion_easing_standard = 2131755096;
			
			public const int m3_sys_motion_easing_standard_accelerate = 2131755097;
			
			public const int m3_sys_motion_easing_standard_decelerate = 2131755098;
			
			public const int material_clock_display_divider = 2131755099;
			
			public const int material_clock_toggle_content_description = 2131755100;
			
			public const int material_hour_24h_suffix = 2131755101;
			
			public const int material_hour_selection = 2131755102;
			
			public const int material_hour_suffix = 2131755103;
			
			public const int material_minute_selection = 2131755104;
			
			public const int material_minute_suffix = 2131755105;
			
			public const int material_motion_easing_accelerated = 2131755106;
			
			public const int material_motion_easing_decelerated = 2131755107;
			
			public const int material_motion_easing_emphasized = 2131755108;
			
			public const int material_motion_easing_linear = 2131755109;
			
			public const int material_motion_easing_standard = 2131755110;
			
			public const int material_slider_range_end = 2131755111;
			
			public const int material_slider_range_start = 2131755112;
			
			public const int material_slider_value = 2131755113;
			
			public const int material_timepicker_am = 2131755114;
			
			public const int material_timepicker_clock_mode_description = 2131755115;
			
			public const int material_timepicker_hour = 2131755116;
			
			public const int material_timepicker_minute = 2131755117;
			
			public const int material_timepicker_pm = 2131755118;
			
			public const int material_timepicker_select_time = 2131755119;
			
			public const int material_timepicker_text_input_mode_description = 2131755120;
			
			public const int mtrl_badge_numberless_content_description = 2131755121;
			
			public const int mtrl_checkbox_button_icon_path_checked = 2131755122;
			
			public const int mtrl_checkbox_button_icon_path_group_name = 2131755123;
			
			public const int mtrl_checkbox_button_icon_path_indeterminate = 2131755124;
			
			public const int mtrl_checkbox_button_icon_path_name = 2131755125;
			
			public const int mtrl_checkbox_button_path_checked = 2131755126;
			
			public const int mtrl_checkbox_button_path_group_name = 2131755127;
			
			public const int mtrl_checkbox_button_path_name = 2131755128;
			
			public const int mtrl_checkbox_button_path_unchecked = 2131755129;
			
			public const int mtrl_checkbox_state_description_checked = 2131755130;
			
			public const int mtrl_checkbox_state_description_indeterminate = 2131755131;
			
			public const int mtrl_checkbox_state_description_unchecked = 2131755132;
			
			public const int mtrl_chip_close_icon_content_description = 2131755133;
			
			public const int mtrl_exceed_max_badge_number_content_description = 2131755134;
			
			public const int mtrl_exceed_max_badge_number_suffix = 2131755135;
			
			public const int mtrl_picker_a11y_next_month = 2131755136;
			
			public const int mtrl_picker_a11y_prev_month = 2131755137;
			
			public const int mtrl_picker_announce_current_range_selection = 2131755138;
			
			public const int mtrl_picker_announce_current_selection = 2131755139;
			
			public const int mtrl_picker_announce_current_selection_none = 2131755140;
			
			public const int mtrl_picker_cancel = 2131755141;
			
			public const int mtrl_picker_confirm = 2131755142;
			
			public const int mtrl_picker_date_header_selected = 2131755143;
			
			public const int mtrl_picker_date_header_title = 2131755144;
			
			public const int mtrl_picker_date_header_unselected = 2131755145;
			
			public const int mtrl_picker_day_of_week_column_header = 2131755146;
			
			public const int mtrl_picker_end_date_description = 2131755147;
			
			public const int mtrl_picker_invalid_format = 2131755148;
			
			public const int mtrl_picker_invalid_format_example = 2131755149;

			public const int mtrl_picker_invalid_format_use = 2131755150;

			public const int mtrl_picker_invalid_range = 2131755151;

			public const int mtrl_picker_navigate_to_current_year_description = 2131755152;

			public const int mtrl_picker_navigate_to_year_description = 2131755153;

			public const int mtrl_picker_out_of_range = 2131755154;

			public const int mtrl_picker_range_header_only_end_selected = 2131755155;

			public const int mtrl_picker_range_header_only_start_selected = 2131755156;

			public const int mtrl_picker_range_header_selected = 2131755157;

			public const int mtrl_picker_range_header_title = 2131755158;

			public const int mtrl_picker_range_header_unselected = 2131755159;

			public const int mtrl_picker_save = 2131755160;

			public const int mtrl_picker_start_date_description = 2131755161;

			public const int mtrl_picker_text_input_date_hint = 2131755162;

			public const int mtrl_picker_text_input_date_range_end_hint = 2131755163;

			public const int mtrl_picker_text_input_date_range_start_hint = 2131755164;

			public const int mtrl_picker_text_input_day_abbr = 2131755165;

			public const int mtrl_picker_text_input_month_abbr = 2131755166;

			public const int mtrl_picker_text_input_year_abbr = 2131755167;

			public const int mtrl_picker_today_description = 2131755168;

			public const int mtrl_picker_toggle_to_calendar_input_mode = 2131755169;

			public const int mtrl_picker_toggle_to_day_selection = 2131755170;
			
			public const int mtrl_picker_toggle_to_text_input_mode = 2131755171;
			
			public const int mtrl_picker_toggle_to_year_selection = 2131755172;
			
			public const int mtrl_switch_thumb_group_name = 2131755173;
			
			public const int mtrl_switch_thumb_path_checked = 2131755174;
			
			public const int mtrl_switch_thumb_path_morphing = 2131755175;
			
			public const int mtrl_switch_thumb_path_name = 2131755176;
			
			public const int mtrl_switch_thumb_path_pressed = 2131755177;
			
			public const int mtrl_switch_thumb_path_unchecked = 2131755178;
			
			public const int mtrl_switch_track_decoration_path = 2131755179;
			
			public const int mtrl_switch_track_path = 2131755180;
			
			public const int mtrl_timepicker_cancel = 2131755181;
			
			public const int mtrl_timepicker_confirm = 2131755182;
			
			public const int password_toggle_content_description = 2131755183;
			
			public const int path_password_eye = 2131755184;
			
			public const int path_password_eye_mask_strike_through = 2131755185;
			
			public const int path_password_eye_mask_visible = 2131755186;
			
			public const int path_password_strike_through = 2131755187;

			public const int project_id = 2131755188;
			
			public const int searchbar_scrolling_view_behavior = 2131755190;
			
			public const int searchview_clear_text_content_description = 2131755191;
			
			public const int searchview_navigation_content_description = 2131755192;
			
			public const int search_menu_title = 2131755189;
			
			public const int side_sheet_accessibility_pane_title = 2131755193;
			
			public const int side_sheet_behavior = 2131755194;
			
			public const int status_bar_notification_info_overflow = 2131755195;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
