// Stands in for Mono.Android's Activity.StartIntentSenderForResult, which Google sign-in calls to resolve a failed connection.
using Android.Content;

namespace Android.App
{
	public partial class Activity
	{
		// The sender's intent goes to the app that takes it (Play services' account chooser is not on the device).
		public void StartIntentSenderForResult(IntentSender intent, int requestCode, Intent fillInIntent, ActivityFlags flagsMask, ActivityFlags flagsValues, int extraFlags) =>
			intent.pendingIntent.Send();
	}
}
