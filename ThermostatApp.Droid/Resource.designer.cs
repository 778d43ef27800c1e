#pragma warning disable 1591

namespace ThermostatApp.Droid {
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public partial class Id {
			
			public const int ALT = 2131361849;
			
			public const int CTRL = 2131361850;
			
			public const int FUNCTION = 2131361851;
			
			public const int META = 2131361852;
			
			public const int SHIFT = 2131361853;
			
			public const int SYM = 2131361854;
			
			public const int action0 = 2131361973;
			
			public const int action_bar = 2131361933;
			
			public const int action_bar_activity_content = 2131361793;
			
			public const int action_bar_container = 2131361932;
			
			public const int action_bar_root = 2131361928;
			
			public const int action_bar_spinner = 2131361794;
			
			public const int action_bar_subtitle = 2131361898;
			
			public const int action_bar_title = 2131361897;
			
			public const int action_container = 2131361970;
			
			public const int action_context_bar = 2131361934;
			
			public const int action_divider = 2131361977;
			
			public const int action_image = 2131361971;
			
			public const int action_menu_divider = 2131361795;
			
			public const int action_menu_presenter = 2131361796;
			
			public const int action_mode_bar = 2131361930;
			
			public const int action_mode_bar_stub = 2131361929;
			
			public const int action_mode_close_button = 2131361899;
			
			public const int action_text = 2131361972;
			
			public const int actions = 2131361986;
			
			public const int activity_chooser_view_content = 2131361900;
			
			public const int add = 2131361838;
			
			public const int alertTitle = 2131361919;
			
			public const int all = 2131361892;
			
			public const int always = 2131361855;
			
			public const int async = 2131361893;
			
			public const int auto = 2131361869;
			
			public const int beginning = 2131361846;
			
			public const int blocking = 2131361894;
			
			public const int bottom = 2131361860;
			
			public const int bottomtab_navarea = 2131361949;
			
			public const int bottomtab_tabbar = 2131361950;
			
			public const int browser_actions_header_text = 2131361952;
			
			public const int browser_actions_menu_item_icon = 2131361954;
			
			public const int browser_actions_menu_item_text = 2131361955;
			
			public const int browser_actions_menu_items = 2131361953;
			
			public const int browser_actions_menu_view = 2131361951;
			
			public const int buttonPanel = 2131361906;
			
			public const int cancel_action = 2131361974;
			
			public const int center = 2131361868;
			
			public const int center_horizontal = 2131361873;
			
			public const int center_vertical = 2131361874;
			
			public const int checkbox = 2131361926;
			
			public const int chronometer = 2131361982;
			
			public const int clip_horizontal = 2131361889;
			
			public const int clip_vertical = 2131361890;
			
			public const int collapseActionView = 2131361856;
			
			public const int container = 2131361958;
			
			public const int content = 2131361922;
			
			public const int contentFrame = 2131361995;
			
			public const int contentPanel = 2131361909;
			
			public const int coordinator = 2131361959;
			
			public const int custom = 2131361916;
			
			public const int customPanel = 2131361915;
			
			public const int decor_content_parent = 2131361931;
			
			public const int default_activity_button = 2131361903;
			
			public const int design_bottom_sheet = 2131361961;
			
			public const int design_menu_item_action_area = 2131361966;
			
			public const int design_menu_item_action_area_stub = 2131361965;
			
			public const int design_menu_item_text = 2131361964;
			
			public const int design_navigation_view = 2131361963;
			
			public const int disableHome = 2131361831;
			
			public const int edit_query = 2131361935;
			
			public const int end = 2131361847;
			
			public const int end_padder = 2131361988;
			
			public const int enterAlways = 2131361862;
			
			public const int enterAlwaysCollapsed = 2131361863;
			
			public const int exitUntilCollapsed = 2131361864;
			
			public const int expand_activities_button = 2131361901;
			
			public const int expanded_menu = 2131361925;
			
			public const int fill = 2131361886;
			
			public const int fill_horizontal = 2131361891;
			
			public const int fill_vertical = 2131361875;
			
			public const int filled = 2131361887;
			
			public const int @fixed = 2131361884;
			
			public const int flyoutcontent_appbar = 2131361968;
			
			public const int flyoutcontent_recycler = 2131361969;
			
			public const int forever = 2131361895;
			
			public const int ghost_view = 2131361802;
			
			public const int group_divider = 2131361921;
			
			public const int home = 2131361797;
			
			public const int homeAsUp = 2131361832;
			
			public const int icon = 2131361905;
			
			public const int icon_group = 2131361987;
			
			public const int ifRoom = 2131361857;
			
			public const int image = 2131361902;
			
			public const int info = 2131361983;
			
			public const int italic = 2131361896;
			
			public const int item_touch_helper_previous_elevation = 2131361792;
			
			public const int labeled = 2131361870;
			
			public const int largeLabel = 2131361957;
			
			public const int left = 2131361876;
			
			public const int line1 = 2131361820;
			
			public const int line3 = 2131361821;
			
			public const int listMode = 2131361828;
			
			public const int list_item = 2131361904;
			
			public const int main_appbar = 2131361989;
			
			public const int main_tablayout = 2131361991;
			
			public const int main_toolbar = 2131361990;
			
			public const int main_viewpager = 2131361992;
			
			public const int masked = 2131361997;
			
			public const int media_actions = 2131361976;
			
			public const int message = 2131361948;
			
			public const int middle = 2131361848;
			
			public const int mini = 2131361881;
			
			public const int mtrl_child_content_container = 2131361812;
			
			public const int mtrl_internal_children_alpha_tag = 2131361813;
			
			public const int multiply = 2131361839;
			
			public const int navigation_header_container = 2131361962;
			
			public const int never = 2131361858;
			
			public const int none = 2131361833;
			
			public const int normal = 2131361829;
			
			public const int notification_background = 2131361985;
			
			public const int notification_main_column = 2131361979;
			
			public const int notification_main_column_container = 2131361978;
			
			public const int outline = 2131361888;
			
			public const int parallax = 2131361879;
			
			public const int parentPanel = 2131361908;
			
			public const int parent_matrix = 2131361803;
			
			public const int pin = 2131361880;
			
			public const int progress_circular = 2131361798;
			
			public const int progress_horizontal = 2131361799;
			
			public const int radio = 2131361927;
			
			public const int right = 2131361877;
			
			public const int right_icon = 2131361984;
			
			public const int right_side = 2131361980;
			
			public const int save_image_matrix = 2131361804;
			
			public const int save_non_transition_alpha = 2131361805;
			
			public const int save_scale_type = 2131361806;
			
			public const int screen = 2131361840;
			
			public const int scroll = 2131361865;
			
			public const int scrollIndicatorDown = 2131361914;
			
			public const int scrollIndicatorUp = 2131361910;
			
			public const int scrollView = 2131361911;
			
			public const int scrollable = 2131361885;
			
			public const int search_badge = 2131361937;
			
			public const int search_bar = 2131361936;
			
			public const int search_button = 2131361938;
			
			public const int search_close_btn = 2131361943;
			
			public const int search_edit_frame = 2131361939;
			
			public const int search_go_btn = 2131361945;
			
			public const int search_mag_icon = 2131361940;
			
			public const int search_plate = 2131361941;
			
			public const int search_src_text = 2131361942;
			
			public const int search_voice_btn = 2131361946;
			
			public const int select_dialog_listview = 2131361947;
			
			public const int selected = 2131361871;
			
			public const int shellcontent_appbar = 2131361993;
			
			public const int shellcontent_toolbar = 2131361994;
			
			public const int shortcut = 2131361923;
			
			public const int showCustom = 2131361834;
			
			public const int showHome = 2131361835;
			
			public const int showTitle = 2131361836;
			
			public const int smallLabel = 2131361956;
			
			public const int snackbar_action = 2131361814;
			
			public const int snackbar_text = 2131361815;
			
			public const int snap = 2131361866;
			
			public const int snapMargins = 2131361867;
			
			public const int spacer = 2131361907;
			
			public const int split_action_bar = 2131361800;
			
			public const int src_atop = 2131361841;
			
			public const int src_in = 2131361842;
			
			public const int src_over = 2131361843;
			
			public const int start = 2131361878;
			
			public const int status_bar_latest_event_content = 2131361975;
			
			public const int stretch = 2131361883;
			
			public const int submenuarrow = 2131361924;
			
			public const int submit_area = 2131361944;
			
			public const int tabMode = 2131361830;
			
			public const int tag_transition_group = 2131361822;
			
			public const int tag_unhandled_key_event_manager = 2131361823;
			
			public const int tag_unhandled_key_listeners = 2131361824;
			
			public const int text = 2131361825;
			
			public const int text2 = 2131361826;
			
			public const int textSpacerNoButtons = 2131361913;
			
			public const int textSpacerNoTitle = 2131361912;
			
			public const int textStart = 2131361882;
			
			public const int text_input_password_toggle = 2131361967;
			
			public const int textinput_counter = 2131361816;
			
			public const int textinput_error = 2131361817;
			
			public const int textinput_helper_text = 2131361818;
			
			public const int time = 2131361981;
			
			public const int title = 2131361827;
			
			public const int titleDividerNoCustom = 2131361920;
			
			public const int title_template = 2131361918;
			
			public const int top = 2131361861;
			
			public const int topPanel = 2131361917;
			
			public const int touch_outside = 2131361960;
			
			public const int transition_current_scene = 2131361807;
			
			public const int transition_layout_save = 2131361808;
			
			public const int transition_position = 2131361809;
			
			public const int transition_scene_layoutid_cache = 2131361810;
			
			public const int transition_transform = 2131361811;
			
			public const int uniform = 2131361844;
			
			public const int unlabeled = 2131361872;
			
			public const int up = 2131361801;
			
			public const int useLogo = 2131361837;
			
			public const int view_offset_helper = 2131361819;
			
			public const int visible = 2131361996;
			
			public const int withText = 2131361859;
			
			public const int wrap_content = 2131361845;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			public const int abc_config_activityDefaultDur = 2131623936;
			
			public const int abc_config_activityShortDur = 2131623937;
			
			public const int cancel_button_image_alpha = 2131623938;
			
			public const int config_tooltipAnimTime = 2131623939;
			
			public const int design_snackbar_text_max_lines = 2131623940;
			
			public const int app_bar_elevation_anim_duration = 2131623941;
			
			public const int bottom_sheet_slide_duration = 2131623942;
			
			public const int design_tab_indicator_anim_duration_ms = 2131623943;
			
			public const int hide_password_duration = 2131623944;
			
			public const int mtrl_btn_anim_delay_ms = 2131623945;
			
			public const int mtrl_btn_anim_duration_ms = 2131623946;
			
			public const int mtrl_chip_anim_duration = 2131623947;
			
			public const int mtrl_tab_indicator_anim_duration_ms = 2131623948;
			
			public const int show_password_duration = 2131623949;
			
			public const int status_bar_notification_info_maxnum = 2131623950;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Interpolator {
			
			public const int mtrl_fast_out_linear_in = 2131099648;
			
			public const int mtrl_fast_out_slow_in = 2131099649;
			
			public const int mtrl_linear = 2131099650;
			
			public const int mtrl_linear_out_slow_in = 2131099651;
			
			static Interpolator() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Interpolator() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_title_item = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int abc_action_bar_up_container = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int abc_action_menu_item_layout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int abc_action_menu_layout = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int abc_action_mode_bar = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int abc_action_mode_close_item_material = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int abc_activity_chooser_view = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int abc_activity_chooser_view_list_item = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int abc_alert_dialog_button_bar_material = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int abc_alert_dialog_material = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int abc_alert_dialog_title_material = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int abc_cascading_menu_item_layout = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int abc_dialog_title_material = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int abc_expanded_menu_layout = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int abc_list_menu_item_checkbox = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int abc_list_menu_item_icon = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int abc_list_menu_item_layout = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int abc_list_menu_item_radio = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int abc_popup_menu_header_item_layout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int abc_popup_menu_item_layout = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int abc_screen_content_include = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int abc_screen_simple = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int abc_screen_simple_overlay_action_mode = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int abc_screen_toolbar = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int abc_search_dropdown_item_icons_2line = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int abc_search_view = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int abc_select_dialog_material = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int abc_tooltip = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int BottomTabLayout = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int browser_actions_context_menu_page = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int browser_actions_context_menu_row = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int design_bottom_navigation_item = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int design_bottom_sheet_dialog = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int design_layout_snackbar = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int design_layout_snackbar_include = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int design_layout_tab_icon = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int design_layout_tab_text = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int design_menu_item_action_area = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int design_navigation_item = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int design_navigation_item_header = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int design_navigation_item_separator = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int design_navigation_item_subheader = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int design_navigation_menu = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int design_navigation_menu_item = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int design_text_input_password_icon = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int FlyoutContent = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int mtrl_layout_snackbar = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int mtrl_layout_snackbar_include = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int notification_action = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int notification_action_tombstone = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int notification_media_action = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int notification_media_cancel_action = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int notification_template_big_media = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int notification_template_big_media_custom = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int notification_template_big_media_narrow = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int notification_template_big_media_narrow_custom = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int notification_template_custom_big = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int notification_template_icon_group = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int notification_template_lines_media = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int notification_template_media = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int notification_template_media_custom = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int notification_template_part_chronometer = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int notification_template_part_time = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int RootLayout = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int select_dialog_item_material = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int select_dialog_multichoice_material = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int select_dialog_singlechoice_material = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int ShellContent = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int support_simple_spinner_dropdown_item = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int zxingscanneractivitylayout = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int zxingscannerfragmentlayout = 2130903110;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Raw {
			
			public const int beep = 2131165184;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public partial class String {
			
			public const int appbar_scrolling_view_behavior = 2131492904;
			
			public const int abc_action_bar_home_description = 2131492864;
			
			public const int abc_action_bar_up_description = 2131492865;
			
			public const int abc_action_menu_overflow_description = 2131492866;
			
			public const int abc_action_mode_done = 2131492867;
			
			public const int abc_activity_chooser_view_see_all = 2131492868;
			
			public const int abc_activitychooserview_choose_application = 2131492869;
			
			public const int abc_capital_off = 2131492870;
			
			public const int abc_capital_on = 2131492871;
			
			public const int abc_font_family_body_1_material = 2131492892;
			
			public const int abc_font_family_body_2_material = 2131492893;
			
			public const int abc_font_family_button_material = 2131492894;
			
			public const int abc_font_family_caption_material = 2131492895;
			
			public const int abc_font_family_display_1_material = 2131492896;
			
			public const int abc_font_family_display_2_material = 2131492897;
			
			public const int abc_font_family_display_3_material = 2131492898;
			
			public const int abc_font_family_display_4_material = 2131492899;
			
			public const int abc_font_family_headline_material = 2131492900;
			
			public const int abc_font_family_menu_material = 2131492901;
			
			public const int abc_font_family_subhead_material = 2131492902;
			
			public const int abc_font_family_title_material = 2131492903;
			
			public const int abc_menu_alt_shortcut_label = 2131492872;
			
			public const int abc_menu_ctrl_shortcut_label = 2131492873;
			
			public const int abc_menu_delete_shortcut_label = 2131492874;
			
			public const int abc_menu_enter_shortcut_label = 2131492875;
			
			public const int abc_menu_function_shortcut_label = 2131492876;
			
			public const int abc_menu_meta_shortcut_label = 2131492877;
			
			public const int abc_menu_shift_shortcut_label = 2131492878;
			
			public const int abc_menu_space_shortcut_label = 2131492879;
			
			public const int abc_menu_sym_shortcut_label = 2131492880;
			
			public const int abc_prepend_shortcut_label = 2131492881;
			
			public const int abc_search_hint = 2131492882;
			
			public const int abc_searchview_description_clear = 2131492883;
			
			public const int abc_searchview_description_query = 2131492884;
			
			public const int abc_searchview_description_search = 2131492885;
			
			public const int abc_searchview_description_submit = 2131492886;
			
			public const int abc_searchview_description_voice = 2131492887;
			
			public const int abc_shareactionprovider_share_with = 2131492888;
			
			public const int abc_shareactionprovider_share_with_application = 2131492889;
			
			public const int abc_toolbar_collapse_description = 2131492890;
			
			public const int bottom_sheet_behavior = 2131492905;
			
			public const int character_counter_content_description = 2131492906;
			
			public const int character_counter_pattern = 2131492907;
			
			public const int fab_transformation_scrim_behavior = 2131492908;
			
			public const int fab_transformation_sheet_behavior = 2131492909;
			
			public const int hide_bottom_view_on_scroll_behavior = 2131492910;
			
			public const int mtrl_chip_close_icon_content_description = 2131492911;
			
			public const int password_toggle_content_description = 2131492912;
			
			public const int path_password_eye = 2131492913;
			
			public const int path_password_eye_mask_strike_through = 2131492914;
			
			public const int path_password_eye_mask_visible = 2131492915;
			
			public const int path_password_strike_through = 2131492916;
			
			public const int search_menu_title = 2131492891;
			
			public const int status_bar_notification_info_overflow = 2131492917;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
