// Stands in for the support library's Android.Support.V4.App.ActivityCompat: permissions asked through the activity (the device grants them).
using Android.App;
using Android.Runtime;

namespace Android.Support.V4.App
{
	[Register("android/support/v4/app/ActivityCompat", DoNotGenerateAcw = true)]
	public class ActivityCompat : Android.Support.V4.Content.ContextCompat
	{
		public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);

		public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) => activity.ShouldShowRequestPermissionRationale(permission);
	}
}
