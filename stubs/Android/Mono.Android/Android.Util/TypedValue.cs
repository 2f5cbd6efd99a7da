// Stands in for Mono.Android's Android.Util.TypedValue and ComplexUnitType: dimensions in pixels.
namespace Android.Util
{
	public class TypedValue : Java.Lang.Object
	{
		public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit == ComplexUnitType.Dip ? value * metrics.Density : value;
	}

	public enum ComplexUnitType
	{
		Dip = 1,
	}
}
