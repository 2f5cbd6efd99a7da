// Part of the device: its notifications, its network, broadcasts, and files other apps share into the app.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Support.V4.Content;
using Uri = Android.Net.Uri;

namespace Android.Host
{
	public static partial class Phone
	{
		// The device's HTTP (cookies only as the app sets them), for the download manager and Java's HttpURLConnection.
		internal static readonly HttpClient Http = new HttpClient(new HttpClientHandler { UseCookies = false, Proxy = ConnectivityManager.Proxy }) { Timeout = Timeout.InfiniteTimeSpan };

		internal static Type ResolveActivity(Intent intent) => Resolve(intent);

		// The notifications shown, oldest first.
		public static IReadOnlyList<Notification> Notifications => NotificationManager.Shown;

		// Taps notification n (its content intent, and an auto-cancel one goes), or its action with that title.
		public static void TapNotification(int n, string action = null)
		{
			UiThread.Enter();
			var notification = Notifications.ElementAtOrDefault(n) ?? throw new InvalidOperationException("There is no notification " + n);
			var state = notification.state;
			var intent = action == null ? state.ContentIntent : state.Actions.FirstOrDefault(a => string.Equals(a.Title, action, StringComparison.OrdinalIgnoreCase))?.ActionIntent ??
				throw new InvalidOperationException("Notification " + n + " has no action " + action);
			if (action == null && state.AutoCancel)
				NotificationManager.Cancel(notification);
			intent?.Send();
			UiThread.Idle();
		}

		// "wifi", "mobile" or "off" ("on" is Wi-Fi); a change is broadcast as android.net.conn.CONNECTIVITY_CHANGE.
		public static string Network
		{
			get => ConnectivityManager.Network?.ToString().ToLowerInvariant() ?? "off";
			set
			{
				UiThread.Enter();
				ConnectivityManager.Network = value switch
				{
					"on" or "wifi" => ConnectivityType.Wifi,
					"mobile" => ConnectivityType.Mobile,
					"off" => null,
					_ => throw new ArgumentException("The network is on, wifi, mobile or off", nameof(value)),
				};
				Broadcast(ConnectivityManager.ConnectivityAction);
			}
		}

		// Another part of the device broadcasts an action, with a file's URI as its data when a path is given.
		public static void Broadcast(string action, string path = null)
		{
			UiThread.Enter();
			var intent = new Intent(action);
			if (path != null)
				intent.SetData(Uri.FromFile(new Java.IO.File(path)));
			Application.Context.SendBroadcast(intent);
			UiThread.Idle();
		}

		// Another app shares files into the app: ACTION_SEND with EXTRA_STREAM for one, ACTION_SEND_MULTIPLE with their URIs for several.
		public static void Send(params string[] paths)
		{
			var uris = paths.Select(p => (IParcelable)Uri.FromFile(new Java.IO.File(p))).ToList();
			var intent = new Intent(uris.Count == 1 ? Intent.ActionSend : Intent.ActionSendMultiple).SetType("*/*");
			if (uris.Count == 1)
				intent.PutExtra(Intent.ExtraStream, uris[0]);
			else
				intent.PutParcelableArrayListExtra(Intent.ExtraStream, uris);
			StartActivity(intent);
		}

		// When the app ends, its services, receivers, notifications and preferences read go, and the network is Wi-Fi again.
		static void StopServices()
		{
			Service.Clear();
			LocalBroadcastManager.Clear();
			NotificationManager.Instance.CancelAll();
			PreferencesFile.Clear();
			ConnectivityManager.Network = ConnectivityType.Wifi;
		}
	}
}
