// Stands in for Mono.Android's Android.Widget.Toast: shown to the device for its duration.
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace Android.Widget
{
	[Register("android/widget/Toast", DoNotGenerateAcw = true)]
	public class Toast : Java.Lang.Object
	{
		readonly TextView text;
		readonly ToastLength duration;

		Toast(Context context, string text, ToastLength duration)
		{
			this.text = new TextView(context) { Text = text };
			this.duration = duration;
		}

		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context, text, duration);

		public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context, context.GetString(resId), duration);

		public void Show() => UiThread.Run(() => Overlay.Show("toast", text, null, duration == ToastLength.Long ? 3500 : 2000));
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}
}
