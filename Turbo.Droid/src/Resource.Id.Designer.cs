#pragma warning disable 1591

namespace Turbo.Droid
{
	public partial class Resource
	{
		public partial class Id
		{
			public const int ALT = 2131624011;

			public const int CTRL = 2131624012;

			public const int DraftLayout = 2131624183;

			public const int FUNCTION = 2131624013;

			public const int META = 2131624014;

			public const int OnCourt = 2131624720;

			public const int SHIFT = 2131624015;

			public const int SYM = 2131624016;

			public const int accountLogin = 2131624656;

			public const int action0 = 2131624496;

			public const int actionLayout = 2131624588;

			public const int action_bar = 2131624079;

			public const int action_bar_activity_content = 2131623937;

			public const int action_bar_container = 2131624078;

			public const int action_bar_root = 2131624074;

			public const int action_bar_spinner = 2131623938;

			public const int action_bar_subtitle = 2131624046;

			public const int action_bar_title = 2131624045;

			public const int action_container = 2131624493;

			public const int action_context_bar = 2131624080;

			public const int action_divider = 2131624500;

			public const int action_image = 2131624494;

			public const int action_menu_divider = 2131623939;

			public const int action_menu_presenter = 2131623940;

			public const int action_mode_bar = 2131624076;

			public const int action_mode_bar_stub = 2131624075;

			public const int action_mode_close_button = 2131624047;

			public const int action_text = 2131624495;

			public const int actions = 2131624509;

			public const int activateBorder = 2131624373;

			public const int activateButton = 2131624374;

			public const int activity_chooser_view_content = 2131624048;

			public const int @add = 2131624000;

			public const int addBoostLabel = 2131624388;

			public const int addBoostLayout = 2131624371;

			public const int addPacksLayout = 2131624341;

			public const int adjust_height = 2131623966;

			public const int adjust_width = 2131623967;

			public const int alertTitle = 2131624067;

			public const int all = 2131624037;

			public const int always = 2131624017;

			public const int @and = 2131624665;

			public const int @async = 2131624041;

			public const int athleteArrow = 2131624177;

			public const int athleteDraftItemLayout = 2131624168;

			public const int athleteEmptyCircle = 2131624182;

			public const int athleteEmptyLogo = 2131624181;

			public const int athleteEmptyLogoRing = 2131624423;

			public const int athleteImage = 2131624173;

			public const int athleteInactiveReason = 2131624176;

			public const int athleteInnerRing = 2131624174;

			public const int athleteName = 2131624171;

			public const int athleteNamePpgLayout = 2131624169;

			public const int athleteRecyclerView = 2131624221;

			public const int athleteStar = 2131624175;

			public const int athleteStatsLineContainer = 2131624186;

			public const int audioDiagram = 2131624099;

			public const int audioDiagramContainer = 2131624094;

			public const int audioTxt = 2131624102;

			public const int audio_sync_triangle = 2131624097;

			public const int auto = 2131623972;

			public const int automatic = 2131623975;

			public const int awayBlueLine = 2131624631;

			public const int awayLocation = 2131624630;

			public const int awayLogo = 2131624526;

			public const int awayName = 2131624632;

			public const int awayTeamBgColor = 2131624601;

			public const int awayTeamBgLogo = 2131624603;

			public const int awayTeamBgLogo1 = 2131624604;

			public const int awayTeamLayout = 2131624629;

			public const int backBtn = 2131624117;

			public const int backLayout = 2131624335;

			public const int backToGameBtn = 2131624236;

			public const int badgeIcon = 2131624652;

			public const int beginning = 2131624008;

			public const int blocking = 2131624042;

			public const int blueBoostActiveIcon = 2131624554;

			public const int blueLine = 2131624550;

			public const int bodyLayout = 2131624259;

			public const int bonusBigClipped = 2131624455;

			public const int bonusBigLabel = 2131624453;

			public const int bonusCoinBigLabel = 2131624452;

			public const int bonusZoomContainer = 2131624451;

			public const int boostActivateLayout = 2131624370;

			public const int boostBigClipped = 2131624450;

			public const int boostBigLabel = 2131624448;

			public const int boostCellLayout = 2131624362;

			public const int boostConfirmButtonsLayout = 2131624380;

			public const int boostContainerLayout = 2131624383;

			public const int boostCost = 2131624387;

			public const int boostCostContainer = 2131624384;

			public const int boostCostIcon = 2131624385;

			public const int boostCostX = 2131624386;

			public const int boostDescLayout = 2131624363;

			public const int boostMainLayout = 2131624361;

			public const int boostXpBar = 2131624441;

			public const int boostXpBigLabel = 2131624447;

			public const int boostXpIcon = 2131624442;

			public const int boostXpLabel = 2131624437;

			public const int boostZoomContainer = 2131624446;

			public const int bottom = 2131623986;

			public const int box_count = 2131623984;

			public const int button = 2131623985;

			public const int buttonBarLayout = 2131624634;

			public const int buttonPanel = 2131624054;

			public const int button_add_response = 2131624286;

			public const int button_attachment = 2131624281;

			public const int button_login = 2131624291;

			public const int button_refresh = 2131624287;

			public const int button_send = 2131624282;

			public const int button_update = 2131624295;

			public const int calligraphy_tag_id = 2131623965;

			public const int cancelActivateButton = 2131624381;

			public const int cancel_action = 2131624497;

			public const int cancel_button = 2131624108;

			public const int center = 2131623989;

			public const int center_horizontal = 2131624027;

			public const int center_vertical = 2131624028;

			public const int chartMainLayout = 2131624202;

			public const int chartPlayerPtsContainer = 2131624203;

			public const int checkbox = 2131624070;

			public const int checkmarkSync = 2131624095;

			public const int chronometer = 2131624505;

			public const int clipBonusBigView = 2131624454;

			public const int clipBoostBigView = 2131624449;

			public const int clipLayout = 2131624605;

			public const int clipLayoutColor = 2131624606;

			public const int clipLevelLayout = 2131624457;

			public const int clipMovieLayout = 2131624688;

			public const int clip_horizontal = 2131624033;

			public const int clip_vertical = 2131624034;

			public const int clockAndAdjusters = 2131624742;

			public const int clockIcon = 2131624364;

			public const int clockState = 2131624721;

			public const int cloneAthleteArrow = 2131624228;

			public const int cloneAthleteCompassLayout = 2131624227;

			public const int cloneAthleteImage = 2131624226;

			public const int cloneRelativeBottomLayoutBodyWrapper = 2131624225;

			public const int closeBtn = 2131624326;

			public const int closeBtnLayout = 2131624258;

			public const int closeIcon = 2131624233;

			public const int closeLayout = 2131624230;

			public const int coinBoostTab = 2131624329;

			public const int coinIcon = 2131624325;

			public const int coinsEarnedMessage = 2131624465;

			public const int collapseActionView = 2131624018;

			public const int com_facebook_body_frame = 2131624112;

			public const int com_facebook_button_xout = 2131624114;

			public const int com_facebook_device_auth_instructions = 2131624107;

			public const int com_facebook_fragment_container = 2131624104;

			public const int com_facebook_login_fragment_progress_bar = 2131624109;

			public const int com_facebook_smart_instructions_0 = 2131624110;

			public const int com_facebook_smart_instructions_or = 2131624111;

			public const int com_facebook_tooltip_bubble_view_bottom_pointer = 2131624116;

			public const int com_facebook_tooltip_bubble_view_text_body = 2131624115;

			public const int com_facebook_tooltip_bubble_view_top_pointer = 2131624113;

			public const int community = 2131624660;

			public const int confirmActivateButton = 2131624382;

			public const int confirmMessage = 2131624372;

			public const int confirmation_code = 2131624105;

			public const int container = 2131624156;

			public const int contentPanel = 2131624057;

			public const int contestCellBG = 2131624123;

			public const int contestDesc = 2131624133;

			public const int contestEndDate = 2131624132;

			public const int contestName = 2131624131;

			public const int contestNameLayout = 2131624129;

			public const int contestParticipants = 2131624145;

			public const int contestPoints = 2131624119;

			public const int contestPointsDesc = 2131624120;

			public const int contestPointsMatchup = 2131624125;

			public const int contestPointsPlace = 2131624124;

			public const int contestPointsScore = 2131624126;

			public const int contestRankFlag = 2131624140;

			public const int contestRules = 2131624538;

			public const int contestScore = 2131624135;

			public const int contestSliderBlue = 2131624142;

			public const int contestSliderCircle = 2131624144;

			public const int contestSliderRed = 2131624143;

			public const int contestStatsListView = 2131624239;

			public const int contestTop3 = 2131624146;

			public const int contestTotal = 2131624137;

			public const int contestTotalQuestionMark = 2131624138;

			public const int contestWinner = 2131624472;

			public const int contestrulesLink = 2131624522;

			public const int contests = 2131624651;

			public const int contestsContainer = 2131624650;

			public const int contestsDescLbl = 2131624470;

			public const int contestsDescListView = 2131624147;

			public const int contestsDividerLine = 2131624121;

			public const int contestsLbl = 2131624469;

			public const int contestsListView = 2131624471;

			public const int contestsPointsListView = 2131624122;

			public const int coordinator = 2131624157;

			public const int countdownDays = 2131624376;

			public const int countdownHours = 2131624377;

			public const int countdownMinutes = 2131624378;

			public const int countdownSeconds = 2131624379;

			public const int countdownTimerLayout = 2131624375;

			public const int countdownWrapper = 2131624189;

			public const int currentLevel = 2131624562;

			public const int custom = 2131624064;

			public const int customPanel = 2131624063;

			public const int dark = 2131623973;

			public const int darkInnerBase = 2131624691;

			public const int date = 2131624524;

			public const int debugLayout = 2131624663;

			public const int debugMode = 2131624514;

			public const int debugUserId = 2131624664;

			public const int debug_options_fragment = 2131624153;

			public const int decor_content_parent = 2131624077;

			public const int decrement = 2131624745;

			public const int default_activity_button = 2131624051;

			public const int descInnerLayout = 2131624365;

			public const int descLbl1 = 2131624261;

			public const int descLbl2 = 2131624262;

			public const int design_bottom_sheet = 2131624159;

			public const int design_menu_item_action_area = 2131624166;

			public const int design_menu_item_action_area_stub = 2131624165;

			public const int design_menu_item_text = 2131624164;

			public const int design_navigation_view = 2131624163;

			public const int disableHome = 2131623994;

			public const int display_always = 2131623976;

			public const int doneButton = 2131624360;

			public const int draft = 2131624272;

			public const int draftBtn = 2131624242;

			public const int draftCenterContainer = 2131624196;

			public const int draftFanPoints = 2131624213;

			public const int draftFanPointsBottom = 2131624200;

			public const int draftFanPointsLayout = 2131624197;

			public const int draftFanPointsLeft = 2131624198;

			public const int draftFanPointsRight = 2131624199;

			public const int draftHelperText = 2131624229;

			public const int draftPlayerBlueLine = 2131624219;

			public const int draftPlayerName = 2131624220;

			public const int draftPlayerNameLayout = 2131624218;

			public const int draftStartInLbl = 2131624187;

			public const int draftStarter = 2131624215;

			public const int draftStarterLayout = 2131624214;

			public const int draftStarterStar = 2131624216;

			public const int draftTeam = 2131624217;

			public const int draftTeamLogo = 2131624212;

			public const int draftTeamLogoLayout = 2131624201;

			public const int edit_query = 2131624081;

			public const int emptyLeaderboardMessage = 2131624412;

			public const int end = 2131624009;

			public const int endGameAvatar = 2131624254;

			public const int endGameLayout = 2131624237;

			public const int endGamePoints = 2131624256;

			public const int endGameQuarter = 2131624253;

			public const int endGameRank = 2131624255;

			public const int endGameRowLayout = 2131624252;

			public const int endGameTrophy = 2131624257;

			public const int end_padder = 2131624511;

			public const int enterAlways = 2131624022;

			public const int enterAlwaysCollapsed = 2131624023;

			public const int exitUntilCollapsed = 2131624024;

			public const int expand_activities_button = 2131624049;

			public const int expanded_menu = 2131624069;

			public const int expireDate = 2131624678;

			public const int expireLayout = 2131624677;

			public const int facebookBtn = 2131624402;

			public const int facebookLogin = 2131624658;

			public const int fb_login_button = 2131624263;

			public const int fill = 2131624035;

			public const int fill_horizontal = 2131624036;

			public const int fill_vertical = 2131624029;

			public const int finalsBg = 2131624246;

			public const int finalsLayout = 2131624245;

			public const int finalsLayoutTop = 2131624247;

			public const int finalsPoints = 2131624250;

			public const int finalsRank = 2131624249;

			public const int @fixed = 2131624039;

			public const int floatingPlayerLayout = 2131624224;

			public const int followMuteLayout = 2131624556;

			public const int followUserBtn = 2131624557;

			public const int followersBtn = 2131624578;

			public const int followingBtn = 2131624577;

			public const int footerLayout = 2131624602;

			public const int footerLineBreak = 2131624432;

			public const int forever = 2131624043;

			public const int fp = 2131624527;

			public const int fpChartView = 2131624539;

			public const int frameImage = 2131624267;

			public const int frameImageLayout = 2131624266;

			public const int frameLayout1 = 2131624726;

			public const int frameUnlockedMessage = 2131624464;

			public const int frameVariantCancelButton = 2131624573;

			public const int frameVariantPurchaseButton = 2131624574;

			public const int frameVariantsFooter = 2131624572;

			public const int frameVariantsLayout = 2131624570;

			public const int framesHeaderLabel = 2131624568;

			public const int framesLayout = 2131624567;

			public const int framesRecyclerView = 2131624569;

			public const int framesTeamVariantListView = 2131624571;

			public const int friendsBtn = 2131624409;

			public const int fullGameBtn = 2131624599;

			public const int fullGamePrizeItem = 2131624127;

			public const int gameClock = 2131624718;

			public const int gameInfoLayout = 2131624642;

			public const int gameMatchup = 2131624643;

			public const int game_clock = 2131624743;

			public const int gameplay = 2131624192;

			public const int gameplayBg = 2131624193;

			public const int gameplayBgImage = 2131624268;

			public const int gameplayBolt = 2131624194;

			public const int gameplayBolt2 = 2131624195;

			public const int gameplayFrameLayout = 2131624269;

			public const int gameplayLinearLayout = 2131624271;

			public const int gameplayScrollview = 2131624270;

			public const int gemIcon = 2131624321;

			public const int ghost_view = 2131623946;

			public const int globalBtn = 2131624408;

			public const int goTurbo = 2131624694;

			public const int goTurboOn = 2131624703;

			public const int goldBoostActiveIcon = 2131624323;

			public const int hardCurrencyLayout = 2131624319;

			public const int headerAwayTeamName = 2131624618;

			public const int headerAwayTeamScore = 2131624619;

			public const int headerAwayTeamScoreLayout = 2131624617;

			public const int headerBlueLine = 2131624232;

			public const int headerClock = 2131624625;

			public const int headerGameTime = 2131624614;

			public const int headerHomeTeamName = 2131624611;

			public const int headerHomeTeamScore = 2131624612;

			public const int headerHomeTeamScoreLayout = 2131624610;

			public const int headerLayout = 2131624317;

			public const int headerLbl = 2131624231;

			public const int headerLeftSpacer = 2131624609;

			public const int headerNextUp = 2131624613;

			public const int headerPrizes = 2131624616;

			public const int headerPrizesLayout = 2131624615;

			public const int headerRightSpacer = 2131624620;

			public const int home = 2131623941;

			public const int homeAsUp = 2131623995;

			public const int homeBlueLine = 2131624636;

			public const int homeLocation = 2131624635;

			public const int homeLogo = 2131624525;

			public const int homeName = 2131624637;

			public const int homeTeamBgLogo = 2131624607;

			public const int homeTeamBgLogo1 = 2131624608;

			public const int homeTeamLayout = 2131624633;

			public const int howToBodyText = 2131624305;

			public const int howToClose = 2131624302;

			public const int howToCloseContainer = 2131624308;

			public const int howToFooter = 2131624312;

			public const int howToLayoutId = 2131624309;

			public const int howToLogo = 2131624307;

			public const int howToLogoContainer = 2131624306;

			public const int howToPlay = 2131624662;

			public const int howToPrivacy = 2131624314;

			public const int howToRecyclerView = 2131624311;

			public const int howToScrollDots = 2131624315;

			public const int howToTerms = 2131624313;

			public const int howToTitle = 2131624301;

			public const int howToTitleText = 2131624303;

			public const int howToTitleUnderline = 2131624304;

			public const int how_to_triangle = 2131624310;

			public const int icon = 2131624053;

			public const int icon_group = 2131624510;

			public const int icon_only = 2131623969;

			public const int ifRoom = 2131624019;

			public const int image = 2131624050;

			public const int imageLayout = 2131624585;

			public const int imageView2 = 2131624653;

			public const int increment = 2131624746;

			public const int info = 2131624506;

			public const int infoLayout = 2131624659;

			public const int inline = 2131623987;

			public const int innerRowLayout = 2131624593;

			public const int input_email = 2131624277;

			public const int input_message = 2131624279;

			public const int input_name = 2131624276;

			public const int input_password = 2131624290;

			public const int input_subject = 2131624278;

			public const int inviteBtn = 2131624243;

			public const int italic = 2131624044;

			public const int item_touch_helper_previous_elevation = 2131623936;

			public const int label_author = 2131624297;

			public const int label_date = 2131624298;

			public const int label_last_updated = 2131624284;

			public const int label_message = 2131624273;

			public const int label_text = 2131624299;

			public const int label_title = 2131624293;

			public const int label_version = 2131624294;

			public const int large = 2131623978;

			public const int largeLabel = 2131624155;

			public const int lastActive = 2131624592;

			public const int lastActiveLayout = 2131624590;

			public const int lastActiveLbl = 2131624591;

			public const int layoutAvatar = 2131624421;

			public const int layoutInner = 2131624425;

			public const int leaderboardCellBG = 2131624419;

			public const int leaderboardCellPageDivider = 2131624418;

			public const int leaderboardHeaderContestCount = 2131624395;

			public const int leaderboardHeaderDecimalPoints = 2131624399;

			public const int leaderboardHeaderPoints = 2131624398;

			public const int leaderboardHeaderRank = 2131624394;

			public const int leaderboardLbl = 2131624391;

			public const int leaderboardListview = 2131624411;

			public const int leaveGame = 2131624645;

			public const int left = 2131623990;

			public const int lensFlareLayout = 2131624711;

			public const int lensFlareMain = 2131624712;

			public const int level = 2131624456;

			public const int levelBlueLine1 = 2131624459;

			public const int levelBlueLine2 = 2131624460;

			public const int levelClipped = 2131624458;

			public const int levelLayout = 2131624587;

			public const int light = 2131623974;

			public const int line1 = 2131623959;

			public const int line3 = 2131623960;

			public const int linearLayout5 = 2131624393;

			public const int linearLayout6 = 2131624397;

			public const int linearLayoutHeader = 2131624716;

			public const int linearLayoutHeaderBottom = 2131624719;

			public const int linearLayoutHeaderInner = 2131624392;

			public const int linearLayoutHeaderTop = 2131624717;

			public const int linearLayoutPoints = 2131624723;

			public const int lineupRecyclerView = 2131624191;

			public const int lineupRecyclerViewLayout = 2131624190;

			public const int listMode = 2131623992;

			public const int list_attachments = 2131624300;

			public const int list_feedback_messages = 2131624288;

			public const int list_item = 2131624052;

			public const int liveSyncLine = 2131624101;

			public const int liveSyncRelativeLayout = 2131624100;

			public const int liveSyncTxt = 2131624096;

			public const int loadingspinner = 2131624223;

			public const int loadingspinnerbg = 2131624222;

			public const int loginButtonLayout = 2131624564;

			public const int lvlDivide = 2131624429;

			public const int mainContainer = 2131624188;

			public const int masked = 2131624749;

			public const int media_actions = 2131624499;

			public const int menu = 2131624185;

			public const int menuBackBtn = 2131624474;

			public const int message = 2131624683;

			public const int messagesContainer = 2131624462;

			public const int messagingLabel = 2131624722;

			public const int messenger_send_button = 2131624475;

			public const int middle = 2131624010;

			public const int mini = 2131624038;

			public const int modalBG = 2131624481;

			public const int modalBody = 2131624476;

			public const int modalDismiss = 2131624480;

			public const int modalInner = 2131624477;

			public const int modalMsg = 2131624479;

			public const int modalOk = 2131624747;

			public const int modalRejoin = 2131624482;

			public const int modalTitle = 2131624478;

			public const int multiply = 2131624001;

			public const int myRankArrowBottom = 2131624733;

			public const int myRankArrowTop = 2131624730;

			public const int myRankJumpBottom = 2131624734;

			public const int myRankJumpTop = 2131624731;

			public const int myRankPosition = 2131624732;

			public const int name = 2131624426;

			public const int nameLayout = 2131624586;

			public const int navigation_header_container = 2131624162;

			public const int meltaniaBtn = 2131624403;

			public const int meltaniaLogin = 2131624657;

			public const int meltania_forgot_password_container = 2131624486;

			public const int meltania_login_button = 2131624491;

			public const int meltania_login_button_container = 2131624489;

			public const int meltania_login_cancel_button = 2131624490;

			public const int meltania_login_create_account = 2131624488;

			public const int meltania_login_forgot_password = 2131624487;

			public const int meltania_logo = 2131624515;

			public const int meltania_password = 2131624485;

			public const int meltania_username = 2131624484;

			public const int nbaloadingspinner = 2131624492;

			public const int never = 2131624020;

			public const int never_display = 2131623977;

			public const int nextGameBtn = 2131624244;

			public const int nextLevel = 2131624563;

			public const int nextLevelIndicator = 2131624443;

			public const int nextLevelLabel = 2131624445;

			public const int noGamesLabel = 2131624626;

			public const int noGamesLink = 2131624627;

			public const int none = 2131623968;

			public const int normal = 2131623979;

			public const int notNowBtn = 2131624264;

			public const int notification_background = 2131624508;

			public const int notification_main_column = 2131624502;

			public const int notification_main_column_container = 2131624501;

			public const int nudgeBtn = 2131624589;

			public const int offsetButtonsContainer = 2131624744;

			public const int oldLevelLabel = 2131624444;

			public const int onboardingAdvertisement = 2131624518;

			public const int onboardingHowToTxt = 2131624516;

			public const int onboardingLayoutId = 2131624512;

			public const int onboardingTriangle = 2131624513;

			public const int open_graph = 2131623981;

			public const int pack1 = 2131624343;

			public const int pack1Gem = 2131624344;

			public const int pack1GemCount = 2131624346;

			public const int pack1Layout = 2131624342;

			public const int pack1Price = 2131624347;

			public const int pack1X = 2131624345;

			public const int pack2 = 2131624349;

			public const int pack2Gem = 2131624350;

			public const int pack2GemCount = 2131624352;

			public const int pack2Layout = 2131624348;

			public const int pack2Price = 2131624353;

			public const int pack2X = 2131624351;

			public const int pack3 = 2131624355;

			public const int pack3Gem = 2131624356;

			public const int pack3GemCount = 2131624358;

			public const int pack3Layout = 2131624354;

			public const int pack3Price = 2131624359;

			public const int pack3X = 2131624357;

			public const int packsLayout = 2131624337;

			public const int page = 2131623982;

			public const int pageIndicatorLayout = 2131624316;

			public const int paralaxFrameLayout = 2131624727;

			public const int parallax = 2131624031;

			public const int parentPanel = 2131624056;

			public const int parent_matrix = 2131623947;

			public const int period = 2131624180;

			public const int period1 = 2131624413;

			public const int period2 = 2131624414;

			public const int period3 = 2131624415;

			public const int period4 = 2131624416;

			public const int pin = 2131624032;

			public const int play = 2131624517;

			public const int playAgainBtn = 2131624598;

			public const int player = 2131624430;

			public const int playerCelebrationImage = 2131624714;

			public const int playerImage = 2131624713;

			public const int playerName = 2131624178;

			public const int playerNumberView = 2131624428;

			public const int points = 2131624431;

			public const int poweredBy = 2131624523;

			public const int ppg = 2131624170;

			public const int presenceIndicator = 2131624584;

			public const int presenceLayout = 2131624583;

			public const int presentedBy = 2131624149;

			public const int presentedBySponsor = 2131624130;

			public const int presentedBySponsorLogo = 2131624150;

			public const int privacyLink = 2131624521;

			public const int privateBtn = 2131624407;

			public const int privateLeaderboard = 2131624644;

			public const int prizeDate = 2131624537;

			public const int prizeDesc = 2131624152;

			public const int prizeHistoryListview = 2131624581;

			public const int prizeHistoryView = 2131624580;

			public const int prizeLayout = 2131624118;

			public const int prizeMatchup = 2131624535;

			public const int prizeRecyclerView = 2131624639;

			public const int prizeRedeem = 2131624134;

			public const int prizeType = 2131624536;

			public const int productDesc = 2131624340;

			public const int productName = 2131624366;

			public const int productPage = 2131624339;

			public const int productQuantity = 2131624368;

			public const int productState = 2131624369;

			public const int productTitle = 2131624338;

			public const int productX = 2131624367;

			public const int productsLayout = 2131624332;

			public const int productsListView = 2131624333;

			public const int profileHeaderLayout = 2131624542;

			public const int profileLayout = 2131624541;

			public const int profilesRecyclerView = 2131624582;

			public const int progressBar = 2131624561;

			public const int progressBarBackground = 2131624439;

			public const int progressBarContainer = 2131624438;

			public const int progressLayout = 2131624434;

			public const int progressLevelLabel = 2131624559;

			public const int progressLevelLayout = 2131624558;

			public const int progressMarker = 2131624560;

			public const int progress_bar = 2131624106;

			public const int progress_circular = 2131623942;

			public const int progress_horizontal = 2131623943;

			public const int purchaseBackBtn = 2131624336;

			public const int purchasePacksLayout = 2131624334;

			public const int q1Circle = 2131624205;

			public const int q2Circle = 2131624207;

			public const int q3Circle = 2131624209;

			public const int q4Circle = 2131624211;

			public const int quarterPrizeContainer = 2131624528;

			public const int quarterPrizeQuarter = 2131624532;

			public const int quarterPrizeScore = 2131624533;

			public const int quarterlyPrizeItem = 2131624128;

			public const int radio = 2131624072;

			public const int rank = 2131624420;

			public const int rankLbl = 2131624151;

			public const int rankingContainer = 2131624483;

			public const int redeem = 2131624534;

			public const int redeemTicket = 2131624680;

			public const int regularXpBar = 2131624440;

			public const int regularXpIndicator = 2131624436;

			public const int regularXpLabel = 2131624435;

			public const int relativeBottomLayoutBodyWrapper = 2131624172;

			public const int relativeLayoutAllButtons = 2131624400;

			public const int relativeLayoutBody = 2131624715;

			public const int relativeLayoutButtons = 2131624406;

			public const int relativeLayoutConfetti = 2131624251;

			public const int relativeLayoutFooter = 2131624410;

			public const int relativeLayoutHeader = 2131624390;

			public const int relativeLayoutMain = 2131624389;

			public const int relativeLayoutMyRank = 2131624729;

			public const int relativeLayoutSlider = 2131624728;

			public const int relativeLayoutSocial = 2131624575;

			public const int relativeLayoutSocialButtons = 2131624401;

			public const int relativeLayoutTurbo = 2131624685;

			public const int relativeLayoutTurboMain = 2131624684;

			public const int relativeLayoutTurboRing = 2131624706;

			public const int relativeLayoutTurboSlots = 2131624707;

			public const int relativeTopLayoutBodyWrapper = 2131624179;

			public const int right = 2131623991;

			public const int rightArrow = 2131624473;

			public const int right_icon = 2131624507;

			public const int right_side = 2131624503;

			public const int saveLbl = 2131624260;

			public const int save_image_matrix = 2131623948;

			public const int save_non_transition_alpha = 2131623949;

			public const int save_scale_type = 2131623950;

			public const int schedule = 2131624647;

			public const int scheduleLayout = 2131624646;

			public const int scheduleMainLayout = 2131624600;

			public const int schedulePageLayout = 2131624628;

			public const int schedulePrizeLayout = 2131624638;

			public const int scheduleRecyclerView = 2131624622;

			public const int scoreLbl = 2131624596;

			public const int scoreMessage = 2131624597;

			public const int scoringLargePointLabel = 2131624710;

			public const int screen = 2131624002;

			public const int scroll = 2131624025;

			public const int scrollIndicatorDown = 2131624062;

			public const int scrollIndicatorUp = 2131624058;

			public const int scrollView = 2131624059;

			public const int scrollable = 2131624040;

			public const int search_badge = 2131624083;

			public const int search_bar = 2131624082;

			public const int search_button = 2131624084;

			public const int search_close_btn = 2131624089;

			public const int search_edit_frame = 2131624085;

			public const int search_go_btn = 2131624091;

			public const int search_mag_icon = 2131624086;

			public const int search_plate = 2131624087;

			public const int search_src_text = 2131624088;

			public const int search_voice_btn = 2131624092;

			public const int select_dialog_listview = 2131624093;

			public const int setBoostButton = 2131624566;

			public const int setBoostLayout = 2131624565;

			public const int settingsScrollview = 2131624640;

			public const int shadow = 2131624692;

			public const int shortcut = 2131624071;

			public const int showCustom = 2131623996;

			public const int showHome = 2131623997;

			public const int showTitle = 2131623998;

			public const int sliderInnerLayout = 2131624141;

			public const int sliderLayout = 2131624139;

			public const int small = 2131623980;

			public const int smallLabel = 2131624154;

			public const int snackbar_action = 2131624161;

			public const int snackbar_text = 2131624160;

			public const int snap = 2131624026;

			public const int socialDivider = 2131624405;

			public const int socialLayout = 2131624648;

			public const int socialMessage = 2131624404;

			public const int softCurrencyLayout = 2131624322;

			public const int soundsGood = 2131624103;

			public const int spacer = 2131624055;

			public const int split_action_bar = 2131623944;

			public const int sponsorInterstitial = 2131624234;

			public const int sponsorLogo = 2131624235;

			public const int src_atop = 2131624003;

			public const int src_in = 2131624004;

			public const int src_over = 2131624005;

			public const int standard = 2131623970;

			public const int start = 2131624030;

			public const int statChartLayout = 2131624540;

			public const int statsAssists = 2131624738;

			public const int statsBlocks = 2131624740;

			public const int statsBtn = 2131624576;

			public const int statsFooterLayout = 2131624240;

			public const int statsHeaderLayout = 2131624238;

			public const int statsMessage = 2131624241;

			public const int statsPoints = 2131624735;

			public const int statsQ1 = 2131624204;

			public const int statsQ2 = 2131624206;

			public const int statsQ3 = 2131624208;

			public const int statsQ4 = 2131624210;

			public const int statsRebounds = 2131624737;

			public const int statsSteals = 2131624739;

			public const int statsTurnovers = 2131624741;

			public const int statsView = 2131624579;

			public const int status_bar_latest_event_content = 2131624498;

			public const int submenuarrow = 2131624073;

			public const int submit_area = 2131624090;

			public const int support = 2131624661;

			public const int tabLayout = 2131624327;

			public const int tabMessage = 2131624331;

			public const int tabMessageLayout = 2131624330;

			public const int tabMode = 2131623993;

			public const int tag_transition_group = 2131623961;

			public const int teamBodyLayout = 2131624621;

			public const int teamLogo = 2131624594;

			public const int teamName = 2131624595;

			public const int teamVsLayout = 2131624623;

			public const int text = 2131623962;

			public const int text2 = 2131623963;

			public const int textSpacerNoButtons = 2131624061;

			public const int textSpacerNoTitle = 2131624060;

			public const int textView5 = 2131624396;

			public const int textView7 = 2131624736;

			public const int text_headline = 2131624289;

			public const int text_input_password_toggle = 2131624167;

			public const int textinput_counter = 2131623956;

			public const int textinput_error = 2131623957;

			public const int ticket1invite1 = 2131624668;

			public const int ticket2invite1 = 2131624670;

			public const int ticket2invite2 = 2131624671;

			public const int ticket3invite1 = 2131624673;

			public const int ticket3invite2 = 2131624674;

			public const int ticket3invite3 = 2131624675;

			public const int ticketBg = 2131624666;

			public const int ticketDescription = 2131624679;

			public const int ticketLayout = 2131624681;

			public const int ticketOneSlotContainer = 2131624667;

			public const int ticketRecyclerView = 2131624682;

			public const int ticketThreeSlotContainer = 2131624672;

			public const int ticketTwoSlotContainer = 2131624669;

			public const int time = 2131624504;

			public const int title = 2131623964;

			public const int titleDividerNoCustom = 2131624068;

			public const int title_template = 2131624066;

			public const int toolbar = 2131624098;

			public const int top = 2131623988;

			public const int topBodyLayout = 2131624433;

			public const int topMenuBar = 2131624184;

			public const int topPanel = 2131624065;

			public const int tos = 2131624265;

			public const int tosLink = 2131624520;

			public const int tosTitle = 2131624519;

			public const int total = 2131624417;

			public const int totalContestLblLayout = 2131624136;

			public const int totalPrizeContainer = 2131624531;

			public const int totalPrizeNthPosition = 2131624529;

			public const int totalPrizePlaceLabel = 2131624530;

			public const int touch_outside = 2131624158;

			public const int tournamentHeader = 2131624248;

			public const int tournamentRules = 2131624148;

			public const int tournamentsLayout = 2131624649;

			public const int transition_current_scene = 2131623951;

			public const int transition_layout_save = 2131623952;

			public const int transition_position = 2131623953;

			public const int transition_scene_layoutid_cache = 2131623954;

			public const int transition_transform = 2131623955;

			public const int trophyIcon = 2131624468;

			public const int turboArrow = 2131624704;

			public const int turboButtonContainer = 2131624693;

			public const int turboButtonLabel = 2131624705;

			public const int turboButtonWebview = 2131624690;

			public const int turboCircle1 = 2131624696;

			public const int turboCircle2 = 2131624697;

			public const int turboCircle3 = 2131624698;

			public const int turboCircle4 = 2131624699;

			public const int turboCircle5 = 2131624700;

			public const int turboCircle6 = 2131624701;

			public const int turboCircle7 = 2131624702;

			public const int turboHue = 2131624687;

			public const int turboMovie = 2131624689;

			public const int turboMultiplier = 2131624709;

			public const int turboMultiplierContainer = 2131624708;

			public const int turboPoints = 2131624724;

			public const int turboPointsLbl = 2131624725;

			public const int turboRing = 2131624686;

			public const int turboSmallDotContainer = 2131624695;

			public const int uniform = 2131624006;

			public const int unknown = 2131623983;

			public const int up = 2131623945;

			public const int useLogo = 2131623999;

			public const int userAvatar = 2131624422;

			public const int userCurrencyLayout = 2131624318;

			public const int userDetailsLayout = 2131624546;

			public const int userDisplayLayout = 2131624461;

			public const int userEmptyLogo = 2131624467;

			public const int userEmptyLogoRing = 2131624545;

			public const int userFrame = 2131624424;

			public const int userHardCurrency = 2131624320;

			public const int userId = 2131624547;

			public const int userImage = 2131624466;

			public const int userImageLayout = 2131624544;

			public const int userInfoLayout = 2131624641;

			public const int userLayout = 2131624543;

			public const int userLevel = 2131624552;

			public const int userLevelXpLayout = 2131624551;

			public const int userName = 2131624549;

			public const int userNameLayout = 2131624548;

			public const int userSoftCurrency = 2131624324;

			public const int userXp = 2131624555;

			public const int userXpLbl = 2131624553;

			public const int versusCircle = 2131624624;

			public const int view_header = 2131624292;

			public const int view_offset_helper = 2131623958;

			public const int visible = 2131624748;

			public const int web_update_details = 2131624296;

			public const int wide = 2131623971;

			public const int winXp = 2131624655;

			public const int windowsXpLayout = 2131624654;

			public const int withText = 2131624021;

			public const int wrap_content = 2131624007;

			public const int wrapper_attachments = 2131624280;

			public const int wrapper_feedback = 2131624275;

			public const int wrapper_feedback_scroll = 2131624274;

			public const int wrapper_messages = 2131624283;

			public const int wrapper_messages_buttons = 2131624285;

			public const int xp = 2131624676;

			public const int xpBoostTab = 2131624328;

			public const int xpEarnedMessage = 2131624463;

			public const int xpLevel = 2131624427;

			public const int activity_draft_view = 2131624750;

			public const int addPacks_productDesc = 2131624751;

			public const int addPacks_productPage = 2131624752;

			public const int addPacks_productTitle = 2131624753;

			public const int aqua_loading_gray = 2131624754;

			public const int arrow = 2131624755;

			public const int athlete_ARROW = 2131624756;

			public const int athlete_image = 2131624757;

			public const int athlete_inactiveReason = 2131624758;

			public const int athlete_INNERRING = 2131624759;

			public const int athlete_Name = 2131624760;

			public const int athlete_score = 2131624761;

			public const int athlete_star = 2131624762;

			public const int athleteStatus = 2131624763;

			public const int audioSyncWebView = 2131624764;

			public const int avatar_frame = 2131624765;

			public const int away_team_bg_color = 2131624766;

			public const int away_team_bg_logo = 2131624767;

			public const int away_team_bg_logo1 = 2131624768;

			public const int back_button = 2131624769;

			public const int back_contest_point = 2131624770;

			public const int back_image = 2131624771;

			public const int backButton = 2131624772;

			public const int blue_boost_active_icon = 2131624773;

			public const int blueline = 2131624774;

			public const int bota_list_hr = 2131624775;

			public const int bottomDraftPlayerName = 2131624776;

			public const int bottomDraftPlayerPPGLeft = 2131624777;

			public const int bottomDraftPlayerPPGRight = 2131624778;

			public const int bottomDraftPlayerTeamName = 2131624779;

			public const int bottomDraftTeamLogo = 2131624780;

			public const int bottomDraftTeamLogoContainer = 2131624781;

			public const int bottomDraftUniform = 2131624782;

			public const int bottomPlayerStatusText = 2131624783;

			public const int bottomScrollerLayout = 2131624784;

			public const int btn_close_modal_error = 2131624785;

			public const int btn_modal_YES = 2131624786;

			public const int button_back = 2131624787;

			public const int button_no = 2131624788;

			public const int button_yes = 2131624789;

			public const int checkmarkImgView = 2131624790;

			public const int clippedLayout = 2131624791;

			public const int clonePlayerHeadShot = 2131624792;

			public const int cloneViewCell = 2131624793;

			public const int close = 2131624794;

			public const int closebtn = 2131624795;

			public const int confirmButtons = 2131624796;

			public const int contest_footer_image = 2131624797;

			public const int contest_points_list_row_fcpgame_no = 2131624798;

			public const int contest_points_list_row_matchup = 2131624799;

			public const int contest_points_list_row_score = 2131624800;

			public const int contest_points_listview = 2131624801;

			public const int contest_prize = 2131624802;

			public const int contest_prize_redeem_btn = 2131624803;

			public const int contest_rank_line = 2131624804;

			public const int contestNameFullscreenText = 2131624805;

			public const int contests_description_list = 2131624806;

			public const int contests_end_time = 2131624807;

			public const int contests_list = 2131624808;

			public const int contests_list_row_position = 2131624809;

			public const int contests_list_row_title = 2131624810;

			public const int contests_seeRanks_btn = 2131624811;

			public const int contests_title = 2131624812;

			public const int currentlevel_label = 2131624813;

			public const int divider_line = 2131624814;

			public const int dotcontainer = 2131624815;

			public const int down_arrow_green = 2131624816;

			public const int down_arrow_text_green = 2131624817;

			public const int draftCloneCompassPoint = 2131624818;

			public const int draftCompleteLoadingElements = 2131624819;

			public const int draftCompleteMsg = 2131624820;

			public const int draftContent = 2131624821;

			public const int DraftPercent = 2131624822;

			public const int draftPlayerHeadShot = 2131624823;

			public const int draftPlayerTeam = 2131624824;

			public const int draftTeamTriCode = 2131624825;

			public const int EmptySocialMessage = 2131624826;

			public const int end_game_msg = 2131624827;

			public const int endOfSeasonMessage = 2131624828;

			public const int entryFeeFullscreenText = 2131624829;

			public const int exit = 2131624830;

			public const int expandedContestDetailsLayout = 2131624831;

			public const int expireDateTimeContainer = 2131624832;

			public const int facebook_login = 2131624833;

			public const int facebook_privacy = 2131624834;

			public const int facebook_terms = 2131624835;

			public const int facebookbtn = 2131624836;

			public const int followersbtn = 2131624837;

			public const int followingbtn = 2131624838;

			public const int followingPresenceContainer = 2131624839;

			public const int followingPresenceDot = 2131624840;

			public const int followuserbtn = 2131624841;

			public const int followUserText = 2131624842;

			public const int forgot_password_text = 2131624843;

			public const int fp_count = 2131624844;

			public const int frame_img = 2131624845;

			public const int frame_recycler_view = 2131624846;

			public const int framesHeader = 2131624847;

			public const int FramesRow_RelativeLayout = 2131624848;

			public const int FramesRow_TeamLogo = 2131624849;

			public const int FramesRow_TeamWordmark = 2131624850;

			public const int frameteamvariant_list_view = 2131624851;

			public const int framevariant_container = 2131624852;

			public const int friendsBtnImg = 2131624853;

			public const int fullcirclecontainer = 2131624854;

			public const int fullcirclecontainerouter = 2131624855;

			public const int fullgame = 2131624856;

			public const int fullgame_button_text = 2131624857;

			public const int gameplay_page = 2131624858;

			public const int gameplay_player_name = 2131624859;

			public const int gameplayDraftContainer = 2131624860;

			public const int gameplayHudStatsAssists = 2131624861;

			public const int gameplayHudStatsBlocks = 2131624862;

			public const int gameplayHudStatsPoints = 2131624863;

			public const int gameplayHudStatsRebounds = 2131624864;

			public const int gameplayHudStatsSteals = 2131624865;

			public const int gameplayHudStatsTurnovers = 2131624866;

			public const int gameplayTriangle = 2131624867;

			public const int gemCount1 = 2131624868;

			public const int gemCount2 = 2131624869;

			public const int gemCount3 = 2131624870;

			public const int gold_boost_active_icon = 2131624871;

			public const int gradientUnderline = 2131624872;

			public const int graph_point_1 = 2131624873;

			public const int graph_point_1_label = 2131624874;

			public const int graph_point_2_label = 2131624875;

			public const int graph_point_3_label = 2131624876;

			public const int graph_point_4_label = 2131624877;

			public const int graphPoint1Center = 2131624878;

			public const int graphPoint2Center = 2131624879;

			public const int graphPoint3Center = 2131624880;

			public const int graphPoint4Center = 2131624881;

			public const int hardCurrency = 2131624882;

			public const int header = 2131624883;

			public const int header_away_team_color = 2131624884;

			public const int header_away_team_content = 2131624885;

			public const int header_away_team_name = 2131624886;

			public const int header_away_team_score = 2131624887;

			public const int header_away_team_score_layout = 2131624888;

			public const int header_clock = 2131624889;

			public const int header_clock_title = 2131624890;

			public const int header_game_time = 2131624891;

			public const int header_home_team_name = 2131624892;

			public const int header_home_team_score = 2131624893;

			public const int header_home_team_score_layout = 2131624894;

			public const int header_left_spacer = 2131624895;

			public const int header_next_up = 2131624896;

			public const int header_prizes = 2131624897;

			public const int header_prizes_layout = 2131624898;

			public const int header_right_spacer = 2131624899;

			public const int headerText = 2131624900;

			public const int headshot_img_view = 2131624901;

			public const int historyGraphView = 2131624902;

			public const int home_team_bg_logo = 2131624903;

			public const int home_team_bg_logo1 = 2131624904;

			public const int idUnderlineBackground = 2131624905;

			public const int img_addBoostButton = 2131624906;

			public const int inAppPurchasesListView = 2131624907;

			public const int inAppPurchasesListView_productsLayout = 2131624908;

			public const int info_btn_back = 2131624909;

			public const int info_title = 2131624910;

			public const int infoBackground = 2131624911;

			public const int ivHistoryAwayTeamBW = 2131624912;

			public const int ivHistoryHomeTeamBW = 2131624913;

			public const int ivMugshotFrame = 2131624914;

			public const int layoutMyPrizePodium = 2131624915;

			public const int layoutPeriodPrize = 2131624916;

			public const int leaderboard_row_athlete = 2131624917;

			public const int leaderboard_row_divider = 2131624918;

			public const int leaderboard_row_emptyicon = 2131624919;

			public const int leaderboard_row_emptyring = 2131624920;

			public const int leaderboard_row_level = 2131624921;

			public const int leaderboard_row_points = 2131624922;

			public const int leaderboard_row_rank = 2131624923;

			public const int leaderboard_row_top_cut = 2131624924;

			public const int leaderboard_row_user = 2131624925;

			public const int leaderboard_row_user_frame = 2131624926;

			public const int leaderboard_row_user_icon = 2131624927;

			public const int leaderboardBoosted = 2131624928;

			public const int leaderboardDay = 2131624929;

			public const int leaderboardEarly = 2131624930;

			public const int leaderboardEmptyMessage = 2131624931;

			public const int leaderboardLate = 2131624932;

			public const int leaderboardTotal = 2131624933;

			public const int lens_flare_layout = 2131624934;

			public const int levelLinearLayout = 2131624935;

			public const int light0 = 2131624936;

			public const int light1 = 2131624937;

			public const int light2 = 2131624938;

			public const int light3 = 2131624939;

			public const int light4 = 2131624940;

			public const int light5 = 2131624941;

			public const int light6 = 2131624942;

			public const int lineup_recyclerView = 2131624943;

			public const int list_row_image = 2131624944;

			public const int loading = 2131624945;

			public const int loading_image = 2131624946;

			public const int loading_img = 2131624947;

			public const int loading_overlay = 2131624948;

			public const int loading_profile = 2131624949;

			public const int loadingImg = 2131624950;

			public const int loadingView = 2131624951;

			public const int loginBtnSocial = 2131624952;

			public const int logoBolt = 2131624953;

			public const int long_term_list_detail = 2131624954;

			public const int main_button_container = 2131624955;

			public const int meltania_login_base_view = 2131624956;

			public const int meltania_login_errors_container = 2131624957;

			public const int meltania_login_password = 2131624958;

			public const int meltania_login_password_edittext = 2131624959;

			public const int meltania_login_title_text = 2131624960;

			public const int meltania_login_username = 2131624961;

			public const int meltania_login_username_edittext = 2131624962;

			public const int Menu = 2131624963;

			public const int messagetext = 2131624964;

			public const int ministerwheelback = 2131624965;

			public const int ministerwheelfwd = 2131624966;

			public const int modal_box = 2131624967;

			public const int modal_error_body = 2131624968;

			public const int modal_error_title = 2131624969;

			public const int movie = 2131624970;

			public const int my_points_decimal = 2131624971;

			public const int my_points_whole = 2131624972;

			public const int my_rank = 2131624973;

			public const int my_rank_outof = 2131624974;

			public const int my_username = 2131624975;

			public const int nbabtn = 2131624976;

			public const int new_awards_badge = 2131624977;

			public const int nextlevel_label = 2131624978;

			public const int nudgeUserText = 2131624979;

			public const int offsettext = 2131624980;

			public const int opp_game_list_item_abbrev = 2131624981;

			public const int opp_game_list_item_status = 2131624982;

			public const int Pack1 = 2131624983;

			public const int Pack2 = 2131624984;

			public const int Pack3 = 2131624985;

			public const int player_pick_question = 2131624986;

			public const int playerchoice_container = 2131624987;

			public const int playerFaceShotView = 2131624988;

			public const int playerStatsMainLeftBottomGraphLabel = 2131624989;

			public const int playerStatsMainLeftTopGraphLabel = 2131624990;

			public const int playerStatsMainRightBottomGraphLabel = 2131624991;

			public const int playerStatsMainRightTopGraphLabel = 2131624992;

			public const int position_view = 2131624993;

			public const int privacy_policy_link = 2131624994;

			public const int prize_detail_header = 2131624995;

			public const int prize_detail_subheader = 2131624996;

			public const int prize_detail_view_contests_btn = 2131624997;

			public const int prizeFullLbl = 2131624998;

			public const int prizehistory = 2131624999;

			public const int prizehistory_list_view = 2131625000;

			public const int prizeQuarterLbl = 2131625001;

			public const int productImage = 2131625002;

			public const int profile_avatar_body = 2131625003;

			public const int profile_avatar_shadow_image = 2131625004;

			public const int profile_name = 2131625005;

			public const int profile_pic = 2131625006;

			public const int profileCellLevelText = 2131625007;

			public const int profileCellMugshot = 2131625008;

			public const int profileCellNameText = 2131625009;

			public const int profileCellPointsText = 2131625010;

			public const int profiles_list_view = 2131625011;

			public const int progress = 2131625012;

			public const int progress_marker = 2131625013;

			public const int progress_text_view = 2131625014;

			public const int progressbar_background = 2131625015;

			public const int progresslevel_label = 2131625016;

			public const int rankLabel = 2131625017;

			public const int rankslider = 2131625018;

			public const int register_text = 2131625019;

			public const int relativegameplayviewIndicator = 2131625020;

			public const int render_placeholder = 2131625021;

			public const int rl_rowBackground = 2131625022;

			public const int scheduleAway1 = 2131625023;

			public const int scheduleAway2 = 2131625024;

			public const int scheduleAwayBlueLine = 2131625025;

			public const int scheduleAwayIcon = 2131625026;

			public const int scheduleHome1 = 2131625027;

			public const int scheduleHome2 = 2131625028;

			public const int scheduleHomeBlueLine = 2131625029;

			public const int scheduleHomeIcon = 2131625030;

			public const int schedulePrizeList = 2131625031;

			public const int scheduleRecycler = 2131625032;

			public const int scheduleTopRow = 2131625033;

			public const int see_contest_rules_btn = 2131625034;

			public const int seeAllGames = 2131625035;

			public const int selected_athlete_performance_graph = 2131625036;

			public const int setboostlayout = 2131625037;

			public const int settings = 2131625038;

			public const int settings_close_button = 2131625039;

			public const int settings_forfeit = 2131625040;

			public const int settings_gameplay = 2131625041;

			public const int settings_item_help_and_settings = 2131625042;

			public const int settings_item_how_to = 2131625043;

			public const int settings_item_log_out = 2131625044;

			public const int settings_item_long_term = 2131625045;

			public const int settings_item_switch_games = 2131625046;

			public const int settings_loader_icon = 2131625047;

			public const int settings_loader_overlay = 2131625048;

			public const int settings_login_pro = 2131625049;

			public const int settings_login_pro_account = 2131625050;

			public const int settings_login_pro_fb_account = 2131625051;

			public const int settings_login_pro_id = 2131625052;

			public const int settings_login_pro_id_text = 2131625053;

			public const int settings_matchup = 2131625054;

			public const int settings_play_contests = 2131625055;

			public const int settings_private = 2131625056;

			public const int settings_profile = 2131625057;

			public const int settings_schedule = 2131625058;

			public const int signupBtn = 2131625059;

			public const int SocialButtons = 2131625060;

			public const int softCurrency = 2131625061;

			public const int spinner = 2131625062;

			public const int spinner_add_container = 2131625063;

			public const int spinner_container = 2131625064;

			public const int spinner_image = 2131625065;

			public const int sponsor_image = 2131625066;

			public const int startgame = 2131625067;

			public const int statsbtn = 2131625068;

			public const int statsview = 2131625069;

			public const int term_of_use_link = 2131625070;

			public const int testChange = 2131625071;

			public const int ticketBgIv = 2131625072;

			public const int ticketExpireDate = 2131625073;

			public const int ticketPurpose = 2131625074;

			public const int total_ranks = 2131625075;

			public const int totalPrizingFullscreenText = 2131625076;

			public const int turbo_clock = 2131625077;

			public const int turbo_clock_state = 2131625078;

			public const int turbo_large_point = 2131625079;

			public const int turbo_on_court_player_label = 2131625080;

			public const int turbo_period = 2131625081;

			public const int turbo_period_score = 2131625082;

			public const int turbo_period_score_label = 2131625083;

			public const int turbo_player_celebration_image = 2131625084;

			public const int turbo_player_image = 2131625085;

			public const int turbo_scoring_action_message_label = 2131625086;

			public const int turbo_scoring_lens_flare_main = 2131625087;

			public const int turboButton = 2131625088;

			public const int turboFrame = 2131625089;

			public const int turboOff = 2131625090;

			public const int turboOn = 2131625091;

			public const int turboOuterRing = 2131625092;

			public const int turboShakeView = 2131625093;

			public const int turboSmallRow = 2131625094;

			public const int tv_availableBoostCount = 2131625095;

			public const int tv_availableBoostCount_label = 2131625096;

			public const int tv_buttonBorder = 2131625097;

			public const int tv_buyButton = 2131625098;

			public const int tv_cancelOption = 2131625099;

			public const int tv_clock_mins = 2131625100;

			public const int tv_clock_secs = 2131625101;

			public const int tv_clock_sets = 2131625102;

			public const int tv_clock_tens = 2131625103;

			public const int tv_confirmOption = 2131625104;

			public const int tv_confirmText = 2131625105;

			public const int tv_header = 2131625106;

			public const int tv_productActivate = 2131625107;

			public const int tv_productCost = 2131625108;

			public const int tv_productCost_label = 2131625109;

			public const int tv_productDetail = 2131625110;

			public const int tv_productName = 2131625111;

			public const int tvGreenDot = 2131625112;

			public const int tvTimestampView = 2131625113;

			public const int txt_contest_point_description = 2131625114;

			public const int txt_contest_point_title = 2131625115;

			public const int txtViewPeriodTitle = 2131625116;

			public const int txtViewPointsScore = 2131625117;

			public const int txtViewPosition = 2131625118;

			public const int txtViewPrizeScore = 2131625119;

			public const int txtViewSeeMore = 2131625120;

			public const int txtViewTimeHistory = 2131625121;

			public const int txtViewYourPosition = 2131625122;

			public const int up_arrow_red = 2131625123;

			public const int up_arrow_text_red = 2131625124;

			public const int user_img = 2131625125;

			public const int user_rank = 2131625126;

			public const int user_score = 2131625127;

			public const int user_score_slider = 2131625128;

			public const int user_score_spinner = 2131625129;

			public const int userempty_logo = 2131625130;

			public const int userempty_logo_ring = 2131625131;

			public const int webView = 2131625132;

			public const int xp_label = 2131625133;

			public const int xpIcon = 2131625134;
		}
	}
}
#pragma warning restore 1591
