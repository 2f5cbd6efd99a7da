using Android.App;
using Android.Util;

namespace lv.torvovio.android
{
	public static class DisplayMetricsConvertor
	{
		/// <summary>
		/// Converts density-independent pixels to screen pixels, e.g. 24 dp to 48 px at density 2.0.
		/// </summary>
		public static int GetScreenPixels(int dp)
		{
			return (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, Application.Context.Resources.DisplayMetrics);
		}
	}
}
