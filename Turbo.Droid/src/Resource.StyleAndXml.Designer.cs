#pragma warning disable 1591

namespace Turbo.Droid {
	public partial class Resource {
		public partial class Style {
			// aapt resource value: 0x7F0C019F
			public const int DialogAnimationStyle = 2131493279;
			
			// aapt resource value: 0x7F0C01A0
			public const int HorizontalSlideAnimation = 2131493280;
			
			// aapt resource value: 0x7F0C01A1
			public const int HorizontalSlideDialog = 2131493281;
			
			// aapt resource value: 0x7F0C01A2
			public const int settingsTheme = 2131493282;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Xml {
			// aapt resource value: 0x7F070000
			public const int debug_options = 2131165184;
			
			// aapt resource value: 0x7F070001
			public const int network_security_config = 2131165185;
			
			// aapt resource value: 0x7F070002
			public const int preferences = 2131165186;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
