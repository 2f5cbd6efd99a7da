// Stands in for the support library's Android.Support.V4.View.GravityCompat.
namespace Android.Support.V4.View
{
	public static class GravityCompat
	{
		public const int Start = 8388611;
	}
}
