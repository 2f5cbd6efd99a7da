// Stands in for the support library's Android.Support.V4.App.NotificationCompat: builds the same notifications as Notification.Builder.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace Android.Support.V4.App
{
	[Register("android/support/v4/app/NotificationCompat", DoNotGenerateAcw = true)]
	public class NotificationCompat : Java.Lang.Object
	{
		[Register("android/support/v4/app/NotificationCompat$Builder", DoNotGenerateAcw = true)]
		public class Builder : NotificationBuilder<Builder>
		{
			public Builder(Context context) : base(context)
			{
			}

			public IList<Action> MActions => actions;

			public Builder AddAction(int icon, string title, PendingIntent intent)
			{
				actions.Add(new Action(icon, title, intent));
				return this;
			}

			public Builder SetOngoing(bool ongoing) => Set(state with { Ongoing = ongoing });

			public Builder SetDeleteIntent(PendingIntent intent) => Set(state with { DeleteIntent = intent });

			public Builder SetStyle(InboxStyle style)
			{
				this.style = style;
				return this;
			}
		}

		[Register("android/support/v4/app/NotificationCompat$Action", DoNotGenerateAcw = true)]
		public class Action : Java.Lang.Object
		{
			/// <summary>
			/// The icon is dropped here; the library's Action keeps it as its Icon.
			/// </summary>
			public Action(int icon, string title, PendingIntent intent)
			{
				Title = title;
				ActionIntent = intent;
			}

			public string Title { get; }

			public PendingIntent ActionIntent { get; }
		}

		// The lines shown when the notification is expanded, and a summary under them.
		[Register("android/support/v4/app/NotificationCompat$InboxStyle", DoNotGenerateAcw = true)]
		public class InboxStyle : Java.Lang.Object
		{
			readonly List<string> lines = new List<string>();
			string summary;

			public InboxStyle(Builder builder)
			{
				builder.SetStyle(this);
			}

			public InboxStyle AddLine(string line)
			{
				lines.Add(line);
				return this;
			}

			public InboxStyle SetSummaryText(string summary)
			{
				this.summary = summary;
				return this;
			}

			internal List<string> Lines() => summary == null ? lines.ToList() : lines.Append(summary).ToList();
		}
	}
}
