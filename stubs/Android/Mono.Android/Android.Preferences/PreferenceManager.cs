// Stands in for Mono.Android's Android.Preferences.PreferenceManager, its storage side: the app's default shared preferences.
using System.IO;
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace Android.Preferences
{
	[Register("android/preference/PreferenceManager", DoNotGenerateAcw = true)]
	public partial class PreferenceManager : Java.Lang.Object
	{
		public static ISharedPreferences GetDefaultSharedPreferences(Context context) =>
			PreferencesFile.Get(Path.Combine(Phone.DataDir, "shared_prefs", AppResources.Package + "_preferences.xml"));
	}
}
