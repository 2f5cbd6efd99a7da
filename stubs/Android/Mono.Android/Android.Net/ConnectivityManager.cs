// Stands in for Mono.Android's Android.Net.ConnectivityManager and NetworkInfo: the device's network, as Phone.Network sets it.
using Android.Runtime;

namespace Android.Net
{
	[Register("android/net/ConnectivityManager", DoNotGenerateAcw = true)]
	public class ConnectivityManager : Java.Lang.Object
	{
		internal const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

		// Wi-Fi or mobile, null when off.
		internal static ConnectivityType? Network = ConnectivityType.Wifi;

		internal ConnectivityManager()
		{
		}

		public NetworkInfo ActiveNetworkInfo => Network is ConnectivityType type ? new NetworkInfo(type) : null;
	}

	[Register("android/net/NetworkInfo", DoNotGenerateAcw = true)]
	public class NetworkInfo : Java.Lang.Object
	{
		internal NetworkInfo(ConnectivityType type)
		{
			Type = type;
		}

		public bool IsConnected => true;

		public ConnectivityType Type { get; }
	}

	public enum ConnectivityType
	{
		Mobile = 0,
		Wifi = 1,
	}
}
