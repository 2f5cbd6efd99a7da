using Android.App;
using Android.Content;
using Android.Net;

namespace lv.torvovio.android
{
	/// <summary>
	/// The state of the active network, as the connectivity service reports it.
	/// </summary>
	public static class NetworkHelper
	{
		static NetworkInfo ActiveNetwork => ((ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo;

		public static bool IsConnected => ActiveNetwork?.IsConnected ?? false;

		public static bool IsWifiConnected
		{
			get
			{
				var network = ActiveNetwork;
				return network != null && network.IsConnected && network.Type == ConnectivityType.Wifi;
			}
		}
	}
}
