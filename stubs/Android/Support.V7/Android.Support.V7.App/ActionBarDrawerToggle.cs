// Stands in for the support library's Android.Support.V7.App.ActionBarDrawerToggle: the bar's home icon, the drawer icon
// that turns into the back arrow as the slide offset goes from 0 to 1.
using Android.App;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;

namespace Android.Support.V7.App
{
	[Register("android/support/v7/app/ActionBarDrawerToggle", DoNotGenerateAcw = true)]
	public class ActionBarDrawerToggle : Java.Lang.Object
	{
		readonly Toolbar toolbar;

		public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
		{
			toolbar = (activity as AppCompatActivity)?.toolbar;
		}

		public void SyncState()
		{
			if (toolbar != null)
				toolbar.Toggle = 0;
		}

		public void OnDrawerSlide(Android.Views.View drawerView, float slideOffset)
		{
			if (toolbar != null)
				toolbar.Toggle = slideOffset;
		}
	}
}
