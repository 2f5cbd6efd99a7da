// Stands in for Mono.Android's Android.Telephony.TelephonyManager: the device has no mobile network, so no country.
using Android.Content;
using Android.Runtime;

namespace Android.Telephony
{
	[Register("android/telephony/TelephonyManager", DoNotGenerateAcw = true)]
	public class TelephonyManager : Java.Lang.Object
	{
		public static TelephonyManager FromContext(Context context) => new TelephonyManager();

		public string NetworkCountryIso => "";
	}
}
