// Stands in for Mono.Android's Android.Content.IntentSender: a pending intent handed to another activity.
using System;
using Android.App;
using Android.Runtime;

namespace Android.Content
{
	[Register("android/content/IntentSender", DoNotGenerateAcw = true)]
	public class IntentSender : Java.Lang.Object
	{
		internal readonly PendingIntent pendingIntent;

		internal IntentSender(PendingIntent pendingIntent)
		{
			this.pendingIntent = pendingIntent;
		}

		public class SendIntentException : Exception
		{
		}
	}
}
