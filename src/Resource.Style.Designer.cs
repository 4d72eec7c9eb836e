#pragma warning disable 1591

namespace MarutiSandeshaVaahaka {
	
	
	/// <summary>Helper class that wraps R fields that are initialized at Xamarin.Android assembly load time</summary>
	public partial class Resource {
		
		public partial class Style {
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
