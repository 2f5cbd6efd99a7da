// Stands in for HockeyApp's crash reporting: no crash reports are kept or sent.
using Context = global::Android.Content.Context;

namespace HockeyApp.Android
{
	public static class CrashManager
	{
		public static void Register(Context context, string appIdentifier, CrashManagerListener listener)
		{
		}
	}

	public class CrashManagerListener
	{
		public virtual string UserID => null;
	}
}
