// Stands in for Mono.Android's Android.Util.DisplayMetrics: the device's screen is 720 x 1280 at density 2.
using Android.Runtime;

namespace Android.Util
{
	[Register("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; set; } = 2;

		public int WidthPixels { get; set; } = 720;

		public int HeightPixels { get; set; } = 1280;
	}
}
