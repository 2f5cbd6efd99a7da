/*
 * Shows storage usage as a preference summary and opens an upgrade page when tapped. The summary
 * is first built from the usage values cached in PrefHelper, then refreshed from the server in the
 * background, which also updates that cache. A tap tries a Custom Tab first, then falls back to a
 * plain view intent, and finally to a snackbar when no app can open the link.
 */
namespace lv.torvovio.android
{
    using System;
    using System.Text;
    using Android.Util;
    using Android.Views;
	using Android.Widget;
	using Android.Preferences;
	using Android.Content;
	using lv.torvovio.shared;
	using Android.Graphics;
	using Android.Runtime;
	using Android.Support.CustomTabs;
	using Android.Net;
	using Android.App;
	using lv.torvovio.android.tracking;
	using Android.Support.V4.Content;
	using Android.Support.Design.Widget;

    public class StoragePreference : Android.Preferences.Preference
    {
		public StoragePreference(Context context) : base(context) { }
		public StoragePreference(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public StoragePreference(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
		public StoragePreference(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes): base(context, attrs, defStyleAttr, defStyleRes){ }
		public StoragePreference(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer){	}

		protected override View OnCreateView(ViewGroup parent)
		{
			var usedMb = PrefHelper.UsedMB;
			var availableMb = PrefHelper.AvailableMB;

			// If either cached value is zero, the existing summary is kept until the server reply
			// arrives; float.Epsilon guards the floating-point comparison of UsedMB.
			if (Math.Abs(usedMb) > float.Epsilon && availableMb != 0)
			{
				var data = new StorageData(usedMb, availableMb);

				Summary = string.Format(
					"{0} {1} / {2}",
					Context.GetString(Resource.String.storage_used),
					data.UsedData,
					data.TotalData);
			}
			
			// Not awaited, so the server is queried each time the row's view is built, and the
			// summary changes later when the reply comes.
			UpdateSummaryAsync();

			return base.OnCreateView(parent);
		}

        protected override void OnClick()
        {
            base.OnClick();
			var builder = new CustomTabsIntent.Builder();
			builder.SetToolbarColor(ContextCompat.GetColor(Context, Resource.Color.colorPrimary))
						  .SetShowTitle(true)
						  .SetStartAnimations(Context, Resource.Animation.TabSlideIn, Resource.Animation.TabSlideOut)
						  .SetExitAnimations(Context, Resource.Animation.TabSlideInReverse, Resource.Animation.TabSlideOutReverse);
			var intent = builder.Build();

			var url = Application.Context.GetString(Resource.String.UpgradeUrl);
			// The launch waits for the service connection callback, which opens the URL and then
			// unbinds. If BindService returns false, that callback never runs, so a plain view
			// intent is used instead.
			var manager = new CustomTabsActivityManager(Context as Android.App.Activity);

			manager.CustomTabsServiceConnected += (name, client) =>
			{
				manager.LaunchUrl(url, intent);
				manager.UnbindService();
			};

			bool connected = manager.BindService();
            if (!connected)
            {
                var responseIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                try
                {
                    Context.StartActivity(responseIntent);
                }
                catch (ActivityNotFoundException)
                {
                    // Only hosts that expose a CoordinatorLayout show the message; anywhere else,
                    // the failure passes silently.
                    var act = Context as Activity;
                    if (act is ICoordLayoutActivity)
                        Snackbar.Make((act as ICoordLayoutActivity).CoordinatorLayout,
                                                            Resource.String.msg_no_webview,
                                                            Snackbar.LengthShort).Show();
                }

            }

            Analytics.Instance.TrackEvent(EventCategory.Settings, "Upgrade storage");
        }

        /// <summary>
        /// Skips the request when offline. When the reply has data, both MB values are cached for
        /// the next OnCreateView, and the summary is rebuilt in the same format used there.
        /// </summary>
        async void UpdateSummaryAsync()
        {
			if(NetworkHelper.IsConnected)
			{
				StorageData data = await ApiController.GetStorageData(PrefHelper.PHPSessionId);
				if (data.HasData)
				{
					PrefHelper.UsedMB = data.UsedMB;
					PrefHelper.AvailableMB = data.TotalMB;
					base.Summary = string.Format("{0} {1} / {2}", Context.GetString(Resource.String.storage_used), data.UsedData, data.TotalData);
				}
			}
		}
	}
}
