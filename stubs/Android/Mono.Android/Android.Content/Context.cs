// Stands in for Mono.Android's Android.Content.Context: the device's one app, its folders under the device's data folder.
using System;
using System.IO;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.Runtime;
using Android.Views;

namespace Android.Content
{
	[Register("android/content/Context", DoNotGenerateAcw = true)]
	public partial class Context : Java.Lang.Object
	{
		public const string LayoutInflaterService = "layout_inflater";

		public Context()
		{
		}

		protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual Context ApplicationContext => Android.App.Application.Context;

		public virtual Resources Resources => Resources.Instance;

		public virtual string PackageName => AppResources.Package;

		public string GetString(int resId) => Resources.GetString(resId);

		public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

		// As on Xamarin.Android, the folder Environment.SpecialFolder.Personal names.
		public virtual Java.IO.File FilesDir => new Java.IO.File(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));

		public virtual Java.IO.File ExternalCacheDir => Phone.Dir("sdcard/Android/data/" + PackageName + "/cache");

		public virtual Java.IO.File GetExternalFilesDir(string type) => Phone.Dir("sdcard/Android/data/" + PackageName + "/files" + (type == null ? "" : "/" + type));

		/// <summary>
		/// The mode is ignored in this stub, and the file is always created or truncated.
		/// </summary>
		public virtual Stream OpenFileOutput(string name, FileCreationMode mode) => new FileStream(Path.Combine(FilesDir.Path, name), FileMode.Create);

		public virtual Java.Lang.Object GetSystemService(string name) => name switch
		{
			NotificationService => Android.App.NotificationManager.Instance,
			ConnectivityService => new Android.Net.ConnectivityManager(),
			LayoutInflaterService => LayoutInflater.From(this),
			InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
			_ => null,
		};

		public virtual void StartActivity(Intent intent) => Phone.Launch(this, intent, null);

		public void StartActivity(Type type) => StartActivity(new Intent(this, type));

		public virtual Permission CheckSelfPermission(string permission) => Phone.Granted.Contains(permission) ? Permission.Granted : Permission.Denied;
	}

	[Flags]
	public enum FileCreationMode
	{
		Private = 0,
		WorldReadable = 1,
	}
}
