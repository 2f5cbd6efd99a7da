// Stands in for Mono.Android's Android.Manifest: the permissions' names.
namespace Android
{
	public sealed class Manifest
	{
		public static class Permission
		{
			public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
			public const string Camera = "android.permission.CAMERA";
			public const string GetAccounts = "android.permission.GET_ACCOUNTS";
			public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}
}
