/*
 * Registers as the Xamarin.Forms dependency for the shared ILog, writing each line at Android info
 * level.
 */
[assembly: Xamarin.Forms.Dependency(typeof(lv.torvovio.android.utils.Log))]

namespace lv.torvovio.android.utils
{
	public class Log : lv.torvovio.shared.ILog
	{
		public Log() { }

		public void WriteLine(string tag, string message)
		{
			Android.Util.Log.Info(tag, message);
		}
	}
}
