// Stands in for the support library's Android.Support.V7.App.ActionBar on a toolbar: the title is the activity's (the one
// the device shows), the subtitle, the logo in place of the title and the up arrow show on the toolbar.
using Android.Host;
using Android.Runtime;
using Android.Support.V7.Widget;

namespace Android.Support.V7.App
{
	[Register("android/support/v7/app/ActionBar", DoNotGenerateAcw = true)]
	public class ActionBar : Java.Lang.Object
	{
		readonly Android.App.Activity activity;
		readonly Toolbar toolbar;

		internal ActionBar(Android.App.Activity activity, Toolbar toolbar)
		{
			this.activity = activity;
			this.toolbar = toolbar;
		}

		public string Title
		{
			get => activity.Title;
			set => activity.Title = value;
		}

		public void SetTitle(int resId) => Title = AppResources.String(resId);

		public void SetSubtitle(int resId) => toolbar.Subtitle = AppResources.String(resId);

		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => toolbar.HomeAsUp = showHomeAsUp;

		// Without its title the bar shows its logo.
		public void SetDisplayShowTitleEnabled(bool showTitle) => toolbar.NoTitle = !showTitle;

		// What draws the bar's icons, which the device does not show.
		public void SetDisplayUseLogoEnabled(bool useLogo)
		{
		}

		public void SetHomeAsUpIndicator(int resId)
		{
		}

		public void SetLogo(int resId) => toolbar.Logo = resId;
	}
}
