// Stands in for Mono.Android's Android.App.Notification, NotificationManager and PendingIntent: notifications kept for the device to show and tap.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Support.V4.App;

namespace Android.App
{
	[Register("android/app/Notification", DoNotGenerateAcw = true)]
	public class Notification : Java.Lang.Object
	{
		internal record State(string Title = null, string Text = null, int Max = 0, int Progress = 0, bool Indeterminate = false, bool AutoCancel = false,
			bool Ongoing = false, PendingIntent ContentIntent = null, PendingIntent DeleteIntent = null, List<NotificationCompat.Action> Actions = null, List<string> Lines = null);

		internal readonly State state;

		internal Notification(State state)
		{
			this.state = state;
		}

		public string Title => state.Title;

		public string Text => state.Text;

		// Title: text [progress/max] with its lines and (its actions).
		public override string ToString() => state.Title + ": " + state.Text + (state.Indeterminate ? " [...]" : state.Max > 0 ? " [" + state.Progress + "/" + state.Max + "]" : "") +
			string.Concat(state.Lines.Select(l => " | " + l)) + (state.Actions.Count > 0 ? " (" + string.Join(", ", state.Actions.Select(a => a.Title)) + ")" : "");

		[Register("android/app/Notification$Builder", DoNotGenerateAcw = true)]
		public class Builder : NotificationBuilder<Builder>
		{
			public Builder(Context context) : base(context)
			{
			}
		}
	}

	[Register("android/app/NotificationManager", DoNotGenerateAcw = true)]
	public class NotificationManager : Java.Lang.Object
	{
		static readonly List<(int id, Notification notification)> shown = new List<(int, Notification)>();

		NotificationManager()
		{
		}

		internal static readonly NotificationManager Instance = new NotificationManager();

		public static NotificationManager FromContext(Context context) => Instance;

		// The device's notifications, oldest first.
		internal static List<Notification> Shown
		{
			get
			{
				lock (shown)
					return shown.Select(s => s.notification).ToList();
			}
		}

		public void Notify(int id, Notification notification)
		{
			lock (shown)
			{
				int i = shown.FindIndex(s => s.id == id);
				if (i < 0)
					shown.Add((id, notification));
				else
					shown[i] = (id, notification);
			}
		}

		public void Cancel(int id)
		{
			lock (shown)
				shown.RemoveAll(s => s.id == id);
		}

		internal static void Cancel(Notification notification)
		{
			lock (shown)
				shown.RemoveAll(s => s.notification == notification);
		}

		public void CancelAll()
		{
			lock (shown)
				shown.Clear();
		}
	}

	// An intent the app hands to the device, to start an activity or a service when the user taps.
	[Register("android/app/PendingIntent", DoNotGenerateAcw = true)]
	public sealed class PendingIntent : Java.Lang.Object
	{
		readonly Intent intent;
		readonly Action<Intent> send;
		readonly PendingIntentFlags flags;
		bool sent;

		PendingIntent(Intent intent, Action<Intent> send, PendingIntentFlags flags)
		{
			this.intent = intent;
			this.send = send;
			this.flags = flags;
		}

		/// <summary>
		/// The context and request code are ignored, and each call makes a new pending intent; on
		/// Android, equal intents with the same request code share one, which UpdateCurrent and
		/// CancelCurrent then update or replace.
		/// </summary>
		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) =>
			new PendingIntent(intent, i => Phone.Launch(Application.Context, i, null), flags);

		public static PendingIntent GetService(Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) =>
			new PendingIntent(intent, i => Application.Context.StartService(i), flags);

		public IntentSender IntentSender => new IntentSender(this);

		// An activity no app of the device's has goes to another app (Phone.Outbox); a one-shot intent goes once.
		public void Send()
		{
			// A second send of a one-shot intent throws InvalidOperationException here, where
			// Android throws PendingIntent.CanceledException.
			if (sent && flags.HasFlag(PendingIntentFlags.OneShot))
				throw new InvalidOperationException("The one-shot pending intent was sent already");
			sent = true;
			try
			{
				send(intent);
			}
			catch (ActivityNotFoundException)
			{
				Phone.Outbox.Add(intent);
			}
		}
	}

	[Flags]
	public enum PendingIntentFlags
	{
		OneShot = 0x40000000,
		CancelCurrent = 0x10000000,
		UpdateCurrent = 0x8000000,
	}
}
