#pragma warning disable 1591

namespace MarutiSandeshaVaahaka {
	public partial class Resource {
		public partial class Color {
			
			static Color()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
				}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f080000
			public const int select_excel_button = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int send_button = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int fileNameLabel = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int excelColumnNameTextBox = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int countryCodeTextBox = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int errorLabel = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int SMSRadioButton = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int WhatsappTextMsgRadioButton = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int WhatsappImageMsgRadioBtn = 2131230728;
			
			// aapt resource value: 0x7f080009
			public const int ErrorLabel = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int UserMessageTextBox = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int MessageEditBoxLabel = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int SendButton = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int ImageAttachButton = 2131230733;
			
			// aapt resource value: 0x7f08000e
			public const int ImagePreview = 2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int NoImageText = 2131230735;
			
			// aapt resource value: 0x7f080010
			public const int linear_layout_btn = 2131230736;
			
			// aapt resource value: 0x7f080011
			public const int widget_send_button = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int widget_close_button = 2131230738;
			
			// aapt resource value: 0x7f080013
			public const int sendMsgLabel = 2131230739;
			
			// aapt resource value: 0x7f080014
			public const int msgInstructionLabel = 2131230740;
			
			static Id()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
				}
		}
	}
}
#pragma warning restore 1591
