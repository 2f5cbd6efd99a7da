// Part of the device: its Google account setting, and Google Play services' push messages, token refreshes and topics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Gcm;
using Android.Gms.Gcm.Iid;
using Android.OS;

namespace Android.Host
{
	public static partial class Phone
	{
		// The Google account signed in on the device.
		public static string Account { get; set; } = "user@example.com";

		internal static string TopicsFile => Path.Combine(DataDir, "gcm-topics");

		// The GCM topics the app subscribed to.
		public static IReadOnlyList<string> Topics => File.Exists(TopicsFile) ? File.ReadAllLines(TopicsFile) : new string[0];

		// A push message reaches the app's GcmListenerService, on a worker thread.
		public static void Push(IDictionary<string, string> data)
		{
			var bundle = new Bundle();
			foreach (var pair in data)
				bundle.PutString(pair.Key, pair.Value);
			OnWorker<GcmListenerService>(service => service.OnMessageReceived(Topics.FirstOrDefault(), bundle));
		}

		// Google Play services makes a new instance ID token and tells the app's InstanceIDListenerService.
		public static void RefreshToken()
		{
			InstanceID.Forget();
			OnWorker<InstanceIDListenerService>(service => service.OnTokenRefresh());
		}

		// Runs the call on a new instance of the app's subclass of T, on a worker thread, while the UI thread keeps running.
		static void OnWorker<T>(Action<T> call)
		{
			UiThread.Enter();
			var type = App.GetTypes().FirstOrDefault(t => t.IsSubclassOf(typeof(T))) ?? throw new InvalidOperationException("The app has no " + typeof(T).Name);
			var service = (T)Activator.CreateInstance(type);
			var work = Task.Run(() =>
			{
				try
				{
					call(service);
				}
				finally
				{
					UiThread.Post(() => { });
				}
			});
			UiThread.WaitUntil(() => work.IsCompleted, int.MaxValue);
			work.GetAwaiter().GetResult();
			UiThread.Idle();
		}
	}
}
