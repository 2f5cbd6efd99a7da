// Stands in for Mono.Android's Android.Content.PM.PackageManager, PackageInfo and ApplicationInfo: the app, and the packages installed on
// the device (Phone.Install).
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Host;
using Android.Runtime;

namespace Android.Content.PM
{
	[Register("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
	public class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new PackageManager();

		PackageManager()
		{
		}

		// The app's version code from the AndroidManifest.xml in its build output; another installed app's is 1.
		public PackageInfo GetPackageInfo(string packageName, [GeneratedEnum] PackageInfoFlags flags)
		{
			if (Phone.Packages.Contains(packageName))
				return new PackageInfo(1);
			if (packageName != AppResources.Package)
				throw new NameNotFoundException(packageName);
			var manifest = XDocument.Load(Path.Combine(Path.GetDirectoryName(AppResources.Folder), "AndroidManifest.xml")).Root;
			return new PackageInfo((int?)manifest.Attribute(AppResources.AndroidNs + "versionCode") ?? 0);
		}

		public class NameNotFoundException : Exception
		{
			public NameNotFoundException(string name) : base(name)
			{
			}
		}
	}

	[Register("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
	public class PackageInfo : Java.Lang.Object
	{
		internal PackageInfo(int versionCode)
		{
			VersionCode = versionCode;
		}

		public int VersionCode { get; }
	}

	[Flags]
	public enum PackageInfoFlags
	{
		MatchAll = 0x20000,
	}

	// The app's private folder: its files and database, apart from the external storage.
	[Register("android/content/pm/ApplicationInfo", DoNotGenerateAcw = true)]
	public class ApplicationInfo : Java.Lang.Object
	{
		internal ApplicationInfo(string dataDir)
		{
			DataDir = dataDir;
		}

		public string DataDir { get; }
	}
}
