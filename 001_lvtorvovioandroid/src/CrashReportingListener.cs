/*
 * Supplies crash reports with a user identifier read from the device's secure Android ID setting.
 */
using System;
using Android.App;
using Android.Provider;
using Android.Content;

namespace lv.torvovio.android
{
	public class CrashReportingListener : HockeyApp.Android.CrashManagerListener
	{
		public override String UserID
		{
			get
			{
				return Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
			}
		}
	}
}
