// Stands in for Mono.Android's Android.OS.Build and BuildVersionCodes: the device runs Android 6.0 (API 23, the app's target).
namespace Android.OS
{
	public static class Build
	{
		public static class VERSION
		{
			public static BuildVersionCodes SdkInt => BuildVersionCodes.M;
		}
	}

	public enum BuildVersionCodes
	{
		JellyBeanMr2 = 18,
		M = 23,
	}

	// Stands in for Mono.Android's Android.OS.IBinder (services return none).
	public interface IBinder : Android.Runtime.IJavaObject
	{
	}
}
