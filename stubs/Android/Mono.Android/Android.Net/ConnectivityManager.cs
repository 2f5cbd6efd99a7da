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

		// Asked at each request, so a client made while the network was on (or off) follows it.
		internal static readonly IWebProxy Proxy = new NetworkProxy();

		static ConnectivityManager()
		{
#pragma warning disable SYSLIB0014
			WebRequest.DefaultWebProxy = HttpClient.DefaultProxy = Proxy;
#pragma warning restore SYSLIB0014
		}

		// Wi-Fi or mobile, null when off: then no new request reaches a server (they go to a proxy that isn't there).
		internal static ConnectivityType? Network { get; set; } = ConnectivityType.Wifi;

		class NetworkProxy : IWebProxy
		{
			public ICredentials Credentials { get; set; }

			public System.Uri GetProxy(System.Uri destination) => new System.Uri("http://127.0.0.1:9");

			public bool IsBypassed(System.Uri host) => Network != null;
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
