/*
 * Tells whether an app package is installed: the package manager's lookup either succeeds or
 * throws NameNotFoundException.
 */
using Android.App;
using Android.Content.PM;

namespace lv.torvovio.android
{
	public static class AndroidUtils
	{
		public static bool IsPackageInstalled(string packageName)
		{
			try
			{
				Application.Context.PackageManager.GetPackageInfo(packageName, 0);
				return true;
			}
			catch (PackageManager.NameNotFoundException)
			{
				return false;
			}
		}
	}
}
