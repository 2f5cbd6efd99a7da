// Stands in for Mono.Android's Android.Content.Context, its services side: starting services, broadcasts, the content resolver, packages.
using System;
using Android.App;
using Android.Content.PM;
using Android.Host;

namespace Android.Content
{
	public partial class Context
	{
		public const string NotificationService = "notification";
		public const string ConnectivityService = "connectivity";

		public virtual ContentResolver ContentResolver => ContentResolver.Instance;

		public virtual PackageManager PackageManager => PackageManager.Instance;

		public virtual ApplicationInfo ApplicationInfo => new ApplicationInfo(FilesDir.AbsolutePath);

		// The service starts (made first when not running) on the UI thread after this returns.
		public virtual ComponentName StartService(Intent service)
		{
			var type = Service.Resolve(service);
			if (type == null)
				return null;
			UiThread.Post(() => Service.Start(type, service));
			return new ComponentName(this, type);
		}

		public virtual bool StopService(Intent service)
		{
			var type = Service.Resolve(service);
			return type != null && Service.Stop(type);
		}

		// Reaches the app's receivers whose [IntentFilter] takes it.
		public virtual void SendBroadcast(Intent intent) => BroadcastReceiver.Deliver(intent);
	}
}
