// Stands in for the support library's Android.Support.CustomTabs: the device's browser offers custom tabs, and a tab
// launched for a URL is a view intent handed to it (Phone.Outbox).
using System;
using Android.App;
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace Android.Support.CustomTabs
{
	[Register("android/support/customtabs/CustomTabsIntent", DoNotGenerateAcw = true)]
	public sealed class CustomTabsIntent : Java.Lang.Object
	{
		CustomTabsIntent(Intent intent)
		{
			Intent = intent;
		}

		internal Intent Intent { get; }

		[Register("android/support/customtabs/CustomTabsIntent$Builder", DoNotGenerateAcw = true)]
		public sealed class Builder : Java.Lang.Object
		{
			readonly Intent intent = new Intent(Intent.ActionView);

			public Builder SetToolbarColor(int color)
			{
				intent.PutExtra("android.support.customtabs.extra.TOOLBAR_COLOR", color);
				return this;
			}

			public Builder SetShowTitle(bool showTitle)
			{
				intent.PutExtra("android.support.customtabs.extra.TITLE_VISIBILITY", showTitle ? 1 : 0);
				return this;
			}

			// The animations are the browser's to run.
			public Builder SetStartAnimations(Context context, int enterResId, int exitResId) => this;

			public Builder SetExitAnimations(Context context, int enterResId, int exitResId) => this;

			public CustomTabsIntent Build() => new CustomTabsIntent(intent);
		}
	}

	// Binding to the browser's custom tabs service succeeds; the connection is reported on the next UI pass.
	public class CustomTabsActivityManager : Java.Lang.Object
	{
		public CustomTabsActivityManager(Activity activity)
		{
		}

		public event EventHandler<CustomTabsServiceConnectedEventArgs> CustomTabsServiceConnected;

		public bool BindService()
		{
			UiThread.Post(() => CustomTabsServiceConnected?.Invoke(this, new CustomTabsServiceConnectedEventArgs()));
			return true;
		}

		public void LaunchUrl(string url, CustomTabsIntent customTabsIntent) => Phone.Outbox.Add(customTabsIntent.Intent.SetData(Android.Net.Uri.Parse(url)));

		// Nothing is held for a binding, so ending one has nothing to release.
		public void UnbindService()
		{
		}

		public class CustomTabsServiceConnectedEventArgs : EventArgs
		{
		}
	}
}
