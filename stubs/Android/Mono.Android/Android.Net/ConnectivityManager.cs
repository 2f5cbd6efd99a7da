// Stands in for Mono.Android's Android.Net.ConnectivityManager and NetworkInfo: the device's network, as Phone.Network sets it.
using System.Net;
using System.Net.Http;
using Android.Runtime;

namespace Android.Net
{
	[Register("android/net/ConnectivityManager", DoNotGenerateAcw = true)]
	public class ConnectivityManager : Java.Lang.Object
	{
		internal const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

		static readonly IWebProxy online = HttpClient.DefaultProxy;
		static ConnectivityType? network = ConnectivityType.Wifi;

		// Wi-Fi or mobile, null when off: then no request reaches a server (they go to a proxy that isn't there).
		internal static ConnectivityType? Network
		{
			get => network;
			set
			{
				network = value;
#pragma warning disable SYSLIB0014
				WebRequest.DefaultWebProxy = HttpClient.DefaultProxy = value == null ? new WebProxy("http://127.0.0.1:9") : online;
#pragma warning restore SYSLIB0014
			}
		}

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
