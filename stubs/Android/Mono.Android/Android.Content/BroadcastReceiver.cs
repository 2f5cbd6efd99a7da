// Stands in for Mono.Android's Android.Content.BroadcastReceiver, its attribute and IntentFilter: the app's receivers found by their attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Host;
using Android.Runtime;

namespace Android.Content
{
	[Register("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public BroadcastReceiver()
		{
		}

		protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract void OnReceive(Context context, Intent intent);

		// Each [BroadcastReceiver] class of the app whose [IntentFilter] takes the intent's action gets it in a new instance, on the UI thread.
		internal static void Deliver(Intent intent)
		{
			foreach (var type in Phone.App.GetTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && t.GetCustomAttribute<BroadcastReceiverAttribute>() != null &&
				t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action))))
				UiThread.Post(() => ((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(Application.Context, intent));
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public bool Enabled { get; set; }

		public string Name { get; set; }
	}

	[Register("android/content/IntentFilter", DoNotGenerateAcw = true)]
	public class IntentFilter : Java.Lang.Object
	{
		internal readonly List<string> actions = new List<string>();

		public IntentFilter(string action)
		{
			actions.Add(action);
		}
	}
}
