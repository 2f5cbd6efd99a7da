// Stands in for the support library's Android.Support.V4.Content ContextCompat and LocalBroadcastManager.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.Runtime;

namespace Android.Support.V4.Content
{
	[Register("android/support/v4/content/ContextCompat", DoNotGenerateAcw = true)]
	public class ContextCompat : Java.Lang.Object
	{
		public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);

		public static int GetColor(Context context, int id) => context.Resources.GetColor(id);
	}

	// Receivers registered in the app's process; a broadcast reaches those whose filter takes its action, on the UI thread.
	[Register("android/support/v4/content/LocalBroadcastManager", DoNotGenerateAcw = true)]
	public sealed class LocalBroadcastManager : Java.Lang.Object
	{
		static readonly LocalBroadcastManager instance = new LocalBroadcastManager();
		readonly List<(BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(BroadcastReceiver, IntentFilter)>();

		public static LocalBroadcastManager GetInstance(Context context) => instance;

		public void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (receivers)
				receivers.Add((receiver, filter));
		}

		public void UnregisterReceiver(BroadcastReceiver receiver)
		{
			lock (receivers)
				receivers.RemoveAll(r => r.receiver == receiver);
		}

		public bool SendBroadcast(Intent intent)
		{
			List<BroadcastReceiver> taking;
			lock (receivers)
				taking = receivers.Where(r => r.filter.actions.Contains(intent.Action)).Select(r => r.receiver).ToList();
			foreach (var receiver in taking)
				UiThread.Post(() => receiver.OnReceive(Application.Context, intent));
			return taking.Count > 0;
		}

		// The device forgets them when the app ends.
		internal static void Clear()
		{
			lock (instance.receivers)
				instance.receivers.Clear();
		}
	}
}
