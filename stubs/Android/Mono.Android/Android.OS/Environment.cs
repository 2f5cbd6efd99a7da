// Stands in for Mono.Android's Android.OS.Environment: the external storage is the folder sdcard in the device's folder.
using Android.Host;

namespace Android.OS
{
	public static class Environment
	{
		public const string DirectoryDownloads = "Download";
		public const string DirectoryPictures = "Pictures";

		public static Java.IO.File ExternalStorageDirectory => Phone.Dir("sdcard");

		public static Java.IO.File GetExternalStoragePublicDirectory(string type) => Phone.Dir("sdcard/" + type);
	}
}
