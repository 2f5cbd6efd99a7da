/*
 * Stores the app's settings in the default shared preferences. Each typed property reads its key
 * on every get and writes it with a synchronous Commit on every set, so nothing is cached between
 * calls. Strings, booleans, ints, floats and times each use their own typed getter and setter. The
 * instant-upload entries go through ChooseFolderPreference under the two pref_sync keys, and times
 * are stored as longs of UTC ticks.
 */
using System;
using Android.App;
using Android.Content;
using Android.Preferences;

namespace lv.torvovio.android
{
	/// <summary>
	/// The app's settings, kept in the default shared preferences. Unset strings read as "". The
	/// instant-upload values are the ones the settings screen keeps under the keys of its
	/// ChooseFolderPreference entries, and the Wi-Fi choice is its check box.
	/// </summary>
	public static class PrefHelper
	{
		/// <summary>
		/// These keys are shared with ChooseFolderPreference, which stores the enabled state, the
		/// folder hash and the path of the photo and video settings under one of them each.
		/// </summary>
		const string SYNC_PHOTOS = "pref_sync_photos";
		const string SYNC_VIDEOS = "pref_sync_videos";

		/// <summary>
		/// Fetched again on every access rather than held in a field; every property and ClearAll
		/// go through it.
		/// </summary>
		static ISharedPreferences Prefs => PreferenceManager.GetDefaultSharedPreferences(Application.Context);

		/// <summary>
		/// Each string property uses its own name as its key, e.g. Email is stored under "Email",
		/// so renaming a property leaves its old value unread.
		/// </summary>
		public static string PHPSessionId { get => GetString(nameof(PHPSessionId)); set => SetString(nameof(PHPSessionId), value); }
		public static string RootHash { get => GetString(nameof(RootHash)); set => SetString(nameof(RootHash), value); }
		public static string RootKey { get => GetString(nameof(RootKey)); set => SetString(nameof(RootKey), value); }
		public static string Email { get => GetString(nameof(Email)); set => SetString(nameof(Email), value); }
		public static string Password { get => GetString(nameof(Password)); set => SetString(nameof(Password), value); }
		public static string GoogleToken { get => GetString(nameof(GoogleToken)); set => SetString(nameof(GoogleToken), value); }
		public static string UserName { get => GetString(nameof(UserName)); set => SetString(nameof(UserName), value); }
		public static string AvatarPath { get => GetString(nameof(AvatarPath)); set => SetString(nameof(AvatarPath), value); }
		public static string ProfileBackground { get => GetString(nameof(ProfileBackground)); set => SetString(nameof(ProfileBackground), value); }
		public static string PhotoFolderHash { get => GetString(nameof(PhotoFolderHash)); set => SetString(nameof(PhotoFolderHash), value); }
		public static string ApiCountryCode { get => GetString(nameof(ApiCountryCode)); set => SetString(nameof(ApiCountryCode), value); }
		public static string CountryCode { get => GetString(nameof(CountryCode)); set => SetString(nameof(CountryCode), value); }

		public static bool InstantUploadPhotosEnabled { get => ChooseFolderPreference.GetState(SYNC_PHOTOS); set => ChooseFolderPreference.SetState(SYNC_PHOTOS, value); }
		public static bool InstantUploadVideosEnabled { get => ChooseFolderPreference.GetState(SYNC_VIDEOS); set => ChooseFolderPreference.SetState(SYNC_VIDEOS, value); }
		/// <summary>
		/// ChooseFolderPreference may give null here, and the ?? keeps these properties to the same
		/// empty-string rule as the plain strings.
		/// </summary>
		public static string InstantUploadPhotoFolderHash { get => ChooseFolderPreference.GetFolder(SYNC_PHOTOS) ?? string.Empty; set => ChooseFolderPreference.SetFolder(SYNC_PHOTOS, value); }
		public static string InstantUploadVideoFolderHash { get => ChooseFolderPreference.GetFolder(SYNC_VIDEOS) ?? string.Empty; set => ChooseFolderPreference.SetFolder(SYNC_VIDEOS, value); }
		public static string InstantUploadPhotosFolderPath { get => ChooseFolderPreference.GetPath(SYNC_PHOTOS) ?? string.Empty; set => ChooseFolderPreference.SetPath(SYNC_PHOTOS, value); }
		public static string InstantUploadVideosFolderPath { get => ChooseFolderPreference.GetPath(SYNC_VIDEOS) ?? string.Empty; set => ChooseFolderPreference.SetPath(SYNC_VIDEOS, value); }
		/// <summary>
		/// There is no setter here, and an unset key reads as false.
		/// </summary>
		public static bool SyncOnlyViaWiFi => Prefs.GetBoolean("pref_sync_wifi", false);

		/// <summary>
		/// The boolean defaults differ: SavePhotos and both tutorial flags read true until they are
		/// set, while GcmTokenSent reads false.
		/// </summary>
		public static bool SavePhotos { get => Prefs.GetBoolean(nameof(SavePhotos), true); set => Prefs.Edit().PutBoolean(nameof(SavePhotos), value).Commit(); }
		public static bool GcmTokenSent { get => Prefs.GetBoolean(nameof(GcmTokenSent), false); set => Prefs.Edit().PutBoolean(nameof(GcmTokenSent), value).Commit(); }
		public static bool ShouldShowSyncTutorial1 { get => Prefs.GetBoolean(nameof(ShouldShowSyncTutorial1), true); set => Prefs.Edit().PutBoolean(nameof(ShouldShowSyncTutorial1), value).Commit(); }
		public static bool ShouldShowSyncTutorial2 { get => Prefs.GetBoolean(nameof(ShouldShowSyncTutorial2), true); set => Prefs.Edit().PutBoolean(nameof(ShouldShowSyncTutorial2), value).Commit(); }

		/// <summary>
		/// Reads 0 until a value is stored.
		/// </summary>
		public static int PreviousVersion { get => Prefs.GetInt(nameof(PreviousVersion), 0); set => Prefs.Edit().PutInt(nameof(PreviousVersion), value).Commit(); }
		public static DateTime LastCacheClearTime { get => GetTime(nameof(LastCacheClearTime)); set => SetTime(nameof(LastCacheClearTime), value); }
		public static DateTime LastSyncTime { get => GetTime(nameof(LastSyncTime)); set => SetTime(nameof(LastSyncTime), value); }
		/// <summary>
		/// Each key must keep the type it was written with, float for UsedMB and int for
		/// AvailableMB, because shared preferences throws when a key is read through a getter of
		/// another type.
		/// </summary>
		public static float UsedMB { get => Prefs.GetFloat(nameof(UsedMB), 0); set => Prefs.Edit().PutFloat(nameof(UsedMB), value).Commit(); }
		public static int AvailableMB { get => Prefs.GetInt(nameof(AvailableMB), 0); set => Prefs.Edit().PutInt(nameof(AvailableMB), value).Commit(); }

		/// <summary>
		/// Removes every key, including the session id, the credentials, the tokens, the tutorial
		/// flags and the instant-upload entries, so afterwards each property reads its default.
		/// </summary>
		public static void ClearAll()
		{
			Prefs.Edit().Clear().Commit();
		}

		static string GetString(string key)
		{
			// Callers only need to test for an empty string: no string property in this class
			// returns null.
			return Prefs.GetString(key, null) ?? string.Empty;
		}

		static void SetString(string key, string value)
		{
			Prefs.Edit().PutString(key, value).Commit();
		}

		/// <summary>
		/// Times are kept in UTC ticks, so local and UTC values compare alike with UtcNow; an unset
		/// time reads as DateTime.MinValue.
		/// </summary>
		static DateTime GetTime(string key)
		{
			// Kind Utc keeps a later ToUniversalTime from shifting the value again, as it would
			// for an Unspecified value.
			return new DateTime(Prefs.GetLong(key, 0), DateTimeKind.Utc);
		}

		static void SetTime(string key, DateTime value)
		{
			// A Local value is moved to UTC first, e.g. 12:00 at UTC+2 is stored as the ticks of
			// 10:00 UTC; an Unspecified value is treated as local.
			Prefs.Edit().PutLong(key, value.ToUniversalTime().Ticks).Commit();
		}
	}
}
