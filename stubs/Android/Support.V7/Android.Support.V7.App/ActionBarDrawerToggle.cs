// Stands in for the support library's Android.Support.V7.App.ActionBarDrawerToggle, which draws the bar's drawer icon only.
using Android.App;
using Android.Runtime;
using Android.Support.V4.Widget;

namespace Android.Support.V7.App
{
	[Register("android/support/v7/app/ActionBarDrawerToggle", DoNotGenerateAcw = true)]
	public class ActionBarDrawerToggle : Java.Lang.Object
	{
		public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
		{
		}

		public void SyncState()
		{
		}

		public void OnDrawerSlide(Android.Views.View drawerView, float slideOffset)
		{
		}
	}
}
