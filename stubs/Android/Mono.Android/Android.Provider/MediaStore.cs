// Stands in for Mono.Android's Android.Provider.MediaStore, OpenableColumns and Settings: the media store is a list of files kept in the device's folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Android.Content;
using Android.Host;
using Uri = Android.Net.Uri;

namespace Android.Provider
{
	public sealed class MediaStore
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		public const string ExtraOutput = "output";

		static string Table => Path.Combine(Phone.DataDir, "media_store");

		// The files of the media store, row id n being the nth.
		internal static List<string> Paths()
		{
			lock (typeof(MediaStore))
				return System.IO.File.Exists(Table) ? System.IO.File.ReadAllLines(Table).ToList() : new List<string>();
		}

		internal static Uri Add(Uri table, string path)
		{
			lock (typeof(MediaStore))
			{
				System.IO.File.AppendAllLines(Table, new[] { path });
				return Uri.WithAppendedPath(table, Paths().Count.ToString());
			}
		}

		internal static bool IsTable(Uri uri) => uri.Scheme == "content" && !int.TryParse(uri.LastPathSegment, out _);

		internal static string PathOf(Uri uri) => int.TryParse(uri.LastPathSegment, out int id) && id >= 1 && id <= Paths().Count ? Paths()[id - 1] : null;

		public sealed class Images
		{
			public sealed class Media
			{
				public static Uri ExternalContentUri => Uri.Parse("content://media/external/images/media");
			}

			public sealed class ImageColumns
			{
				public const string Id = "_id";
				public const string DisplayName = OpenableColumns.DisplayName;
				public const string Data = "_data";
			}
		}
	}

	public sealed class OpenableColumns
	{
		public const string DisplayName = "_display_name";
		public const string Size = "_size";
	}

	public sealed class Settings
	{
		public sealed class Secure
		{
			public const string AndroidId = "android_id";

			// The device's id: made from its folder, so each device folder is one device.
			public static string GetString(ContentResolver resolver, string name) => name == AndroidId ?
				Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Phone.DataDir))).Substring(0, 16).ToLowerInvariant() : null;
		}
	}
}
