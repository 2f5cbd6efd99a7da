// Part of the device: what Notification.Builder and NotificationCompat.Builder share, the notification as it is set up.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Support.V4.App;

namespace Android.Host
{
	public abstract class NotificationBuilder<T> : Java.Lang.Object where T : NotificationBuilder<T>
	{
		internal Notification.State state = new Notification.State();
		internal readonly List<NotificationCompat.Action> actions = new List<NotificationCompat.Action>();
		internal NotificationCompat.InboxStyle style;

		protected NotificationBuilder(Context context)
		{
		}

		internal T Set(Notification.State state)
		{
			this.state = state;
			return (T)this;
		}

		public T SetContentTitle(string title) => Set(state with { Title = title });

		public T SetContentText(string text) => Set(state with { Text = text });

		public T SetSmallIcon(int icon) => (T)this;

		public T SetContentIntent(PendingIntent intent) => Set(state with { ContentIntent = intent });

		public T SetAutoCancel(bool autoCancel) => Set(state with { AutoCancel = autoCancel });

		public T SetProgress(int max, int progress, bool indeterminate) => Set(state with { Max = max, Progress = progress, Indeterminate = indeterminate });

		// What the builder holds now; later changes to the builder don't reach it.
		public Notification Build() => new Notification(state with { Actions = actions.ToList(), Lines = style?.Lines() ?? new List<string>() });
	}
}
