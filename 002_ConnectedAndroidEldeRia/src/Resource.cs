#pragma warning disable 1591

namespace Connected.Android.EldeRia {
	
	
	/// <summary>
	///  Wrapper for all resources.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues() {
			Acr.MvvmCross.Plugins.DeviceInfo.Droid.Resource.String.ApplicationName = global::Connected.Android.EldeRia.Resource.String.ApplicationName;
			Acr.MvvmCross.Plugins.DeviceInfo.Droid.Resource.String.Hello = global::Connected.Android.EldeRia.Resource.String.Hello;
			Acr.MvvmCross.Plugins.Network.Droid.Resource.String.ApplicationName = global::Connected.Android.EldeRia.Resource.String.ApplicationName;
			Acr.MvvmCross.Plugins.Network.Droid.Resource.String.Hello = global::Connected.Android.EldeRia.Resource.String.Hello;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Attribute.ahBarColor = global::Connected.Android.EldeRia.Resource.Attribute.ahBarColor;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Attribute.ahBarLength = global::Connected.Android.EldeRia.Resource.Attribute.ahBarLength;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Attribute.ahBarWidth = global::Connected.Android.EldeRia.Resource.Attribute.ahBarWidth;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Attribute.ahCircleColor = global::Connected.Android.EldeRia.Resource.Attribute.ahCircleColor;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Attribute.ahDelayMillis = global::Connected.Android.EldeRia.Resource.Attribute.ahDelayMillis;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Attribute.ahRadius = global::Connected.Android.EldeRia.Resource.Attribute.ahRadius;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Attribute.ahRimColor = global::Connected.Android.EldeRia.Resource.Attribute.ahRimColor;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Attribute.ahRimWidth = global::Connected.Android.EldeRia.Resource.Attribute.ahRimWidth;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Attribute.ahSpinSpeed = global::Connected.Android.EldeRia.Resource.Attribute.ahSpinSpeed;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Attribute.ahText = global::Connected.Android.EldeRia.Resource.Attribute.ahText;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Attribute.ahTextColor = global::Connected.Android.EldeRia.Resource.Attribute.ahTextColor;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Attribute.ahTextSize = global::Connected.Android.EldeRia.Resource.Attribute.ahTextSize;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Drawable.ic_errorstatus = global::Connected.Android.EldeRia.Resource.Drawable.ic_errorstatus;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Drawable.ic_successstatus = global::Connected.Android.EldeRia.Resource.Drawable.ic_successstatus;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Drawable.roundedbg = global::Connected.Android.EldeRia.Resource.Drawable.roundedbg;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Drawable.roundedbgdark = global::Connected.Android.EldeRia.Resource.Drawable.roundedbgdark;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Id.loadingImage = global::Connected.Android.EldeRia.Resource.Id.loadingImage;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Id.loadingProgressBar = global::Connected.Android.EldeRia.Resource.Id.loadingProgressBar;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Id.loadingProgressWheel = global::Connected.Android.EldeRia.Resource.Id.loadingProgressWheel;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Id.textViewStatus = global::Connected.Android.EldeRia.Resource.Id.textViewStatus;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Layout.loading = global::Connected.Android.EldeRia.Resource.Layout.loading;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Layout.loadingimage = global::Connected.Android.EldeRia.Resource.Layout.loadingimage;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Layout.loadingprogress = global::Connected.Android.EldeRia.Resource.Layout.loadingprogress;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.String.ApplicationName = global::Connected.Android.EldeRia.Resource.String.ApplicationName;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.String.Hello = global::Connected.Android.EldeRia.Resource.String.Hello;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.String.library_name = global::Connected.Android.EldeRia.Resource.String.library_name;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Styleable.ProgressWheel = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahBarColor = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahBarColor;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahBarLength = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahBarLength;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahBarWidth = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahBarWidth;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahCircleColor = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahCircleColor;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahDelayMillis = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahDelayMillis;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahRadius = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahRadius;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahRimColor = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahRimColor;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahRimWidth = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahRimWidth;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahSpinSpeed = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahSpinSpeed;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahText = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahText;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahTextColor = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahTextColor;
			Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahTextSize = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahTextSize;
			AndroidHUD.Resource.Attribute.ahBarColor = global::Connected.Android.EldeRia.Resource.Attribute.ahBarColor;
			AndroidHUD.Resource.Attribute.ahBarLength = global::Connected.Android.EldeRia.Resource.Attribute.ahBarLength;
			AndroidHUD.Resource.Attribute.ahBarWidth = global::Connected.Android.EldeRia.Resource.Attribute.ahBarWidth;
			AndroidHUD.Resource.Attribute.ahCircleColor = global::Connected.Android.EldeRia.Resource.Attribute.ahCircleColor;
			AndroidHUD.Resource.Attribute.ahDelayMillis = global::Connected.Android.EldeRia.Resource.Attribute.ahDelayMillis;
			AndroidHUD.Resource.Attribute.ahRadius = global::Connected.Android.EldeRia.Resource.Attribute.ahRadius;
			AndroidHUD.Resource.Attribute.ahRimColor = global::Connected.Android.EldeRia.Resource.Attribute.ahRimColor;
			AndroidHUD.Resource.Attribute.ahRimWidth = global::Connected.Android.EldeRia.Resource.Attribute.ahRimWidth;
			AndroidHUD.Resource.Attribute.ahSpinSpeed = global::Connected.Android.EldeRia.Resource.Attribute.ahSpinSpeed;
			AndroidHUD.Resource.Attribute.ahText = global::Connected.Android.EldeRia.Resource.Attribute.ahText;
			AndroidHUD.Resource.Attribute.ahTextColor = global::Connected.Android.EldeRia.Resource.Attribute.ahTextColor;
			AndroidHUD.Resource.Attribute.ahTextSize = global::Connected.Android.EldeRia.Resource.Attribute.ahTextSize;
			AndroidHUD.Resource.Drawable.ic_errorstatus = global::Connected.Android.EldeRia.Resource.Drawable.ic_errorstatus;
			AndroidHUD.Resource.Drawable.ic_successstatus = global::Connected.Android.EldeRia.Resource.Drawable.ic_successstatus;
			AndroidHUD.Resource.Drawable.roundedbg = global::Connected.Android.EldeRia.Resource.Drawable.roundedbg;
			AndroidHUD.Resource.Drawable.roundedbgdark = global::Connected.Android.EldeRia.Resource.Drawable.roundedbgdark;
			AndroidHUD.Resource.Id.loadingImage = global::Connected.Android.EldeRia.Resource.Id.loadingImage;
			AndroidHUD.Resource.Id.loadingProgressBar = global::Connected.Android.EldeRia.Resource.Id.loadingProgressBar;
			AndroidHUD.Resource.Id.loadingProgressWheel = global::Connected.Android.EldeRia.Resource.Id.loadingProgressWheel;
			AndroidHUD.Resource.Id.textViewStatus = global::Connected.Android.EldeRia.Resource.Id.textViewStatus;
			AndroidHUD.Resource.Layout.loading = global::Connected.Android.EldeRia.Resource.Layout.loading;
			AndroidHUD.Resource.Layout.loadingimage = global::Connected.Android.EldeRia.Resource.Layout.loadingimage;
			AndroidHUD.Resource.Layout.loadingprogress = global::Connected.Android.EldeRia.Resource.Layout.loadingprogress;
			AndroidHUD.Resource.String.library_name = global::Connected.Android.EldeRia.Resource.String.library_name;
			AndroidHUD.Resource.Styleable.ProgressWheel = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel;
			AndroidHUD.Resource.Styleable.ProgressWheel_ahBarColor = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahBarColor;
			AndroidHUD.Resource.Styleable.ProgressWheel_ahBarLength = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahBarLength;
			AndroidHUD.Resource.Styleable.ProgressWheel_ahBarWidth = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahBarWidth;
			AndroidHUD.Resource.Styleable.ProgressWheel_ahCircleColor = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahCircleColor;
			AndroidHUD.Resource.Styleable.ProgressWheel_ahDelayMillis = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahDelayMillis;
			AndroidHUD.Resource.Styleable.ProgressWheel_ahRadius = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahRadius;
			AndroidHUD.Resource.Styleable.ProgressWheel_ahRimColor = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahRimColor;
			AndroidHUD.Resource.Styleable.ProgressWheel_ahRimWidth = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahRimWidth;
			AndroidHUD.Resource.Styleable.ProgressWheel_ahSpinSpeed = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahSpinSpeed;
			AndroidHUD.Resource.Styleable.ProgressWheel_ahText = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahText;
			AndroidHUD.Resource.Styleable.ProgressWheel_ahTextColor = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahTextColor;
			AndroidHUD.Resource.Styleable.ProgressWheel_ahTextSize = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahTextSize;
			Connected.Android.Core.Resource.Attribute.ahBarColor = global::Connected.Android.EldeRia.Resource.Attribute.ahBarColor;
			Connected.Android.Core.Resource.Attribute.ahBarLength = global::Connected.Android.EldeRia.Resource.Attribute.ahBarLength;
			Connected.Android.Core.Resource.Attribute.ahBarWidth = global::Connected.Android.EldeRia.Resource.Attribute.ahBarWidth;
			Connected.Android.Core.Resource.Attribute.ahCircleColor = global::Connected.Android.EldeRia.Resource.Attribute.ahCircleColor;
			Connected.Android.Core.Resource.Attribute.ahDelayMillis = global::Connected.Android.EldeRia.Resource.Attribute.ahDelayMillis;
			Connected.Android.Core.Resource.Attribute.ahRadius = global::Connected.Android.EldeRia.Resource.Attribute.ahRadius;
			Connected.Android.Core.Resource.Attribute.ahRimColor = global::Connected.Android.EldeRia.Resource.Attribute.ahRimColor;
			Connected.Android.Core.Resource.Attribute.ahRimWidth = global::Connected.Android.EldeRia.Resource.Attribute.ahRimWidth;
			Connected.Android.Core.Resource.Attribute.ahSpinSpeed = global::Connected.Android.EldeRia.Resource.Attribute.ahSpinSpeed;
			Connected.Android.Core.Resource.Attribute.ahText = global::Connected.Android.EldeRia.Resource.Attribute.ahText;
			Connected.Android.Core.Resource.Attribute.ahTextColor = global::Connected.Android.EldeRia.Resource.Attribute.ahTextColor;
			Connected.Android.Core.Resource.Attribute.ahTextSize = global::Connected.Android.EldeRia.Resource.Attribute.ahTextSize;
			Connected.Android.Core.Resource.Drawable.ic_errorstatus = global::Connected.Android.EldeRia.Resource.Drawable.ic_errorstatus;
			Connected.Android.Core.Resource.Drawable.ic_successstatus = global::Connected.Android.EldeRia.Resource.Drawable.ic_successstatus;
			Connected.Android.Core.Resource.Drawable.roundedbg = global::Connected.Android.EldeRia.Resource.Drawable.roundedbg;
			Connected.Android.Core.Resource.Drawable.roundedbgdark = global::Connected.Android.EldeRia.Resource.Drawable.roundedbgdark;
			Connected.Android.Core.Resource.Id.loadingImage = global::Connected.Android.EldeRia.Resource.Id.loadingImage;
			Connected.Android.Core.Resource.Id.loadingProgressBar = global::Connected.Android.EldeRia.Resource.Id.loadingProgressBar;
			Connected.Android.Core.Resource.Id.loadingProgressWheel = global::Connected.Android.EldeRia.Resource.Id.loadingProgressWheel;
			Connected.Android.Core.Resource.Id.textViewStatus = global::Connected.Android.EldeRia.Resource.Id.textViewStatus;
			Connected.Android.Core.Resource.Layout.loading = global::Connected.Android.EldeRia.Resource.Layout.loading;
			Connected.Android.Core.Resource.Layout.loadingimage = global::Connected.Android.EldeRia.Resource.Layout.loadingimage;
			Connected.Android.Core.Resource.Layout.loadingprogress = global::Connected.Android.EldeRia.Resource.Layout.loadingprogress;
			Connected.Android.Core.Resource.String.ApplicationName = global::Connected.Android.EldeRia.Resource.String.ApplicationName;
			Connected.Android.Core.Resource.String.Hello = global::Connected.Android.EldeRia.Resource.String.Hello;
			Connected.Android.Core.Resource.String.library_name = global::Connected.Android.EldeRia.Resource.String.library_name;
			Connected.Android.Core.Resource.Styleable.ProgressWheel = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel;
			Connected.Android.Core.Resource.Styleable.ProgressWheel_ahBarColor = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahBarColor;
			Connected.Android.Core.Resource.Styleable.ProgressWheel_ahBarLength = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahBarLength;
			Connected.Android.Core.Resource.Styleable.ProgressWheel_ahBarWidth = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahBarWidth;
			Connected.Android.Core.Resource.Styleable.ProgressWheel_ahCircleColor = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahCircleColor;
			Connected.Android.Core.Resource.Styleable.ProgressWheel_ahDelayMillis = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahDelayMillis;
			Connected.Android.Core.Resource.Styleable.ProgressWheel_ahRadius = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahRadius;
			Connected.Android.Core.Resource.Styleable.ProgressWheel_ahRimColor = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahRimColor;
			Connected.Android.Core.Resource.Styleable.ProgressWheel_ahRimWidth = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahRimWidth;
			Connected.Android.Core.Resource.Styleable.ProgressWheel_ahSpinSpeed = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahSpinSpeed;
			Connected.Android.Core.Resource.Styleable.ProgressWheel_ahText = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahText;
			Connected.Android.Core.Resource.Styleable.ProgressWheel_ahTextColor = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahTextColor;
			Connected.Android.Core.Resource.Styleable.ProgressWheel_ahTextSize = global::Connected.Android.EldeRia.Resource.Styleable.ProgressWheel_ahTextSize;
			Gcm.Client.Resource.String.library_name = global::Connected.Android.EldeRia.Resource.String.library_name;
		}
		
		public partial class Attribute {
			
			public const int MvxBind = 2130771991;
			
			public const int MvxDropDownItemTemplate = 2130771995;
			
			public const int MvxItemTemplate = 2130771994;
			
			public const int MvxLang = 2130771992;
			
			public const int MvxSource = 2130771996;
			
			public const int MvxTemplate = 2130771993;
			
			public const int ahBarColor = 2130771982;
			
			public const int ahBarLength = 2130771990;
			
			public const int ahBarWidth = 2130771989;
			
			public const int ahCircleColor = 2130771987;
			
			public const int ahDelayMillis = 2130771986;
			
			public const int ahRadius = 2130771988;
			
			public const int ahRimColor = 2130771983;
			
			public const int ahRimWidth = 2130771984;
			
			public const int ahSpinSpeed = 2130771985;
			
			public const int ahText = 2130771979;
			
			public const int ahTextColor = 2130771980;
			
			public const int ahTextSize = 2130771981;
			
			public const int calendarBackground = 2130771969;
			
			public const int calendarStyle = 2130771978;
			
			public const int displayMode = 2130771975;
			
			public const int isYearModeCompact = 2130771977;
			
			public const int selectionMode = 2130771974;
			
			public const int showCellDecorations = 2130771973;
			
			public const int showDayNames = 2130771971;
			
			public const int showGridLines = 2130771972;
			
			public const int showTitle = 2130771970;
			
			public const int state_calendar_cell_today = 2130771968;
			
			public const int weekNumberDisplayMode = 2130771976;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Color {
			
			public const int app_color = 2131099651;
			
			public const int app_color2 = 2131099652;
			
			public const int backgroundcolor = 2131099650;
			
			public const int black = 2131099649;
			
			public const int pale_yellow = 2131099655;
			
			public const int text_color = 2131099654;
			
			public const int title_bar_color = 2131099653;
			
			public const int white = 2131099648;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			
			public const int date_text_size_year_mode = 2130968576;
			
			public const int titlebarheight = 2130968577;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public partial class Drawable {
			
			public const int accentbardashboard = 2130837504;
			
			public const int calendar = 2130837505;
			
			public const int deposit = 2130837506;
			
			public const int direct_login = 2130837507;
			
			public const int horizontalruledashboard = 2130837508;
			
			public const int ic_errorstatus = 2130837509;
			
			public const int ic_successstatus = 2130837510;
			
			public const int icon = 2130837511;
			
			public const int icon_tandwiel = 2130837528;
			
			public const int information = 2130837512;
			
			public const int logo = 2130837513;
			
			public const int message_gradient_bck = 2130837514;
			
			public const int messages = 2130837515;
			
			public const int pro_login = 2130837516;
			
			public const int roundedbg = 2130837517;
			
			public const int roundedbgdark = 2130837518;
			
			public const int settings_icon = 2130837519;
			
			public const int splash = 2130837520;
			
			public const int textboxstyle = 2130837521;
			
			public const int titlebar = 2130837522;
			
			public const int TitleIconCalendar = 2130837523;
			
			public const int TitleIconDeposit = 2130837524;
			
			public const int TitleIconInfo = 2130837525;
			
			public const int TitleIconMessage = 2130837526;
			
			public const int TitleIconSettings = 2130837527;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			public const int Block = 2131230727;
			
			public const int CalendarView = 2131230793;
			
			public const int CustomerLogoDashboardBottomLarge = 2131230754;
			
			public const int CustomerLogoDashboardBottomSmall = 2131230753;
			
			public const int Inline = 2131230728;
			
			public const int Month = 2131230724;
			
			public const int Multiple = 2131230721;
			
			public const int MvxBindingTagUnique = 2131230720;
			
			public const int MyButton = 2131230780;
			
			public const int None = 2131230729;
			
			public const int PageTitle = 2131230792;
			
			public const int Range = 2131230722;
			
			public const int RelativeLayout1 = 2131230730;
			
			public const int RelativeLayout3 = 2131230748;
			
			public const int RelativeLayout4 = 2131230752;
			
			public const int RelativeLayoutTitleBar = 2131230773;
			
			public const int Single = 2131230723;
			
			public const int SwipeRefreshLayout = 2131230794;
			
			public const int WebView = 2131230795;
			
			public const int Week = 2131230725;
			
			public const int Year = 2131230726;
			
			public const int activity_webview_textview_title = 2131230731;
			
			public const int bomenBig = 2131230796;
			
			public const int bomenSmall = 2131230797;
			
			public const int btn_calendar = 2131230798;
			
			public const int btn_deposit = 2131230799;
			
			public const int btn_info = 2131230800;
			
			public const int btn_messages = 2131230801;
			
			public const int btn_settings = 2131230802;
			
			public const int calander_item_duration = 2131230760;
			
			public const int calander_item_location = 2131230761;
			
			public const int calander_item_message_color = 2131230758;
			
			public const int calander_item_title = 2131230759;
			
			public const int calander_view_textview_title = 2131230736;
			
			public const int calendarView = 2131230737;
			
			public const int choose_screen_textview_title = 2131230770;
			
			public const int conf_view_version = 2131230791;
			
			public const int config_expl_text = 2131230784;
			
			public const int config_user_account_edit = 2131230785;
			
			public const int detailed_depositday_webview = 2131230756;
			
			public const int detailed_information_webview = 2131230757;
			
			public const int detailed_message_webview = 2131230733;
			
			public const int detailed_online_webview = 2131230783;
			
			public const int direct_login_button = 2131230771;
			
			public const int exampleListView = 2131230739;
			
			public const int imageView = 2131230755;
			
			public const int imageView1 = 2131230776;
			
			public const int imageViewHr1 = 2131230744;
			
			public const int imageViewHr2 = 2131230747;
			
			public const int imageViewHr3 = 2131230751;
			
			public const int imageViewTitle = 2131230735;
			
			public const int linearLayout1 = 2131230742;
			
			public const int list = 2131230803;
			
			public const int loadingImage = 2131230768;
			
			public const int loadingProgressBar = 2131230766;
			
			public const int loadingProgressWheel = 2131230769;
			
			public const int login_screen_email_field = 2131230777;
			
			public const int login_screen_login_btn = 2131230779;
			
			public const int login_screen_password_field = 2131230778;
			
			public const int logout_button = 2131230790;
			
			public const int main_menu_agenda_button = 2131230746;
			
			public const int main_menu_app_title_textview = 2131230741;
			
			public const int main_menu_configuration_button = 2131230749;
			
			public const int main_menu_messages_button = 2131230745;
			
			public const int main_menu_payment_day_button = 2131230750;
			
			public const int main_menu_settings_button = 2131230743;
			
			public const int message_color = 2131230762;
			
			public const int message_date = 2131230764;
			
			public const int message_sender = 2131230765;
			
			public const int message_title = 2131230763;
			
			public const int pro_login_button = 2131230772;
			
			public const int relativeLayout = 2131230740;
			
			public const int relativeLayout1 = 2131230732;
			
			public const int relativeLayout2 = 2131230738;
			
			public const int relativeLayout3 = 2131230734;
			
			public const int scrollView1 = 2131230775;
			
			public const int swipeLayout = 2131230781;
			
			public const int tconf_toggle_push = 2131230789;
			
			public const int textView1 = 2131230774;
			
			public const int textView2 = 2131230786;
			
			public const int textView3 = 2131230787;
			
			public const int textView4 = 2131230788;
			
			public const int textViewStatus = 2131230767;
			
			public const int titleWebImageView = 2131230782;
			
			public const int title_icon = 2131230804;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			public const int CalendarItemOnlineView = 2130903040;
			
			public const int CalendarView = 2130903041;
			
			public const int DashboardView = 2130903042;
			
			public const int DepositDayView = 2130903043;
			
			public const int FirstView = 2130903044;
			
			public const int InformationView = 2130903045;
			
			public const int item_calendar = 2130903046;
			
			public const int item_message = 2130903047;
			
			public const int loading = 2130903048;
			
			public const int loadingimage = 2130903049;
			
			public const int loadingprogress = 2130903050;
			
			public const int LoginChoiceView = 2130903051;
			
			public const int LoginView = 2130903052;
			
			public const int Main = 2130903053;
			
			public const int MessageListView = 2130903054;
			
			public const int MessageView = 2130903055;
			
			public const int OnlineView = 2130903056;
			
			public const int SettingsView = 2130903057;
			
			public const int SplashScreen = 2130903058;
			
			public const int trial_message = 2130903059;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			public const int ApplicationName = 2131165188;
			
			public const int Hello = 2131165187;
			
			public const int activity_settings_explanation = 2131165190;
			
			public const int app_name = 2131165189;
			
			public const int library_name = 2131165186;
			
			public const int trial_message = 2131165184;
			
			public const int trial_message_caption = 2131165185;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			public const int CalendarDefaultStyle = 2131034112;
			
			public const int Theme_CalendarTheme = 2131034113;
			
			public const int Theme_Splash = 2131034114;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable {
			
			// aapt resource value: { 0x7f010000 }
			public static int[] CalendarCellState = new int[] {
					2130771968};
			
			public const int CalendarCellState_state_calendar_cell_today = 0;
			
			public static int[] CalendarTheme = new int[] {
					2130771978};
			
			public const int CalendarTheme_calendarStyle = 0;
			
			// aapt resource value: { 0x7f010017, 0x7f010018 }
			public static int[] MvxBinding = new int[] {
					2130771991,
					2130771992};
			
			public const int MvxBinding_MvxBind = 0;
			
			public const int MvxBinding_MvxLang = 1;
			
			// aapt resource value: { 0x7f010019 }
			public static int[] MvxControl = new int[] {
					2130771993};
			
			public const int MvxControl_MvxTemplate = 0;
			
			// aapt resource value: { 0x7f01001c }
			public static int[] MvxImageView = new int[] {
					2130771996};
			
			public const int MvxImageView_MvxSource = 0;
			
			// aapt resource value: { 0x7f01001a, 0x7f01001b }
			public static int[] MvxListView = new int[] {
					2130771994,
					2130771995};
			
			public const int MvxListView_MvxDropDownItemTemplate = 1;
			
			public const int MvxListView_MvxItemTemplate = 0;
			
			public static int[] ProgressWheel = new int[] {
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
					2130771988,
					2130771989,
					2130771990};
			
			public const int ProgressWheel_ahBarColor = 3;
			
			public const int ProgressWheel_ahBarLength = 11;
			
			public const int ProgressWheel_ahBarWidth = 10;
			
			public const int ProgressWheel_ahCircleColor = 8;
			
			public const int ProgressWheel_ahDelayMillis = 7;
			
			public const int ProgressWheel_ahRadius = 9;
			
			public const int ProgressWheel_ahRimColor = 4;
			
			public const int ProgressWheel_ahRimWidth = 5;
			
			public const int ProgressWheel_ahSpinSpeed = 6;
			
			public const int ProgressWheel_ahText = 0;
			
			public const int ProgressWheel_ahTextColor = 1;
			
			public const int ProgressWheel_ahTextSize = 2;
			
			public static int[] RadCalendarView = new int[] {
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977};
			
			public const int RadCalendarView_calendarBackground = 0;
			
			public const int RadCalendarView_displayMode = 6;
			
			public const int RadCalendarView_isYearModeCompact = 8;
			
			public const int RadCalendarView_selectionMode = 5;
			
			public const int RadCalendarView_showCellDecorations = 4;
			
			public const int RadCalendarView_showDayNames = 2;
			
			public const int RadCalendarView_showGridLines = 3;
			
			public const int RadCalendarView_showTitle = 1;
			
			public const int RadCalendarView_weekNumberDisplayMode = 7;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
