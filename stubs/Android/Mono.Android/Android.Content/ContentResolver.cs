// Stands in for Mono.Android's Android.Content.ContentResolver and ContentValues: file:// URIs and the media store's content:// URIs, files under the device's folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Database;
using Android.Provider;
using Android.Runtime;
using Uri = Android.Net.Uri;

namespace Android.Content
{
	[Register("android/content/ContentResolver", DoNotGenerateAcw = true)]
	public class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Instance = new ContentResolver();

		ContentResolver()
		{
		}

		// The file a URI names: the path of a file:// URI, or the file of a media store row.
		static string PathOf(Uri uri) => uri.Scheme == "content" ? MediaStore.PathOf(uri) : uri.Path;

		public Stream OpenInputStream(Uri uri)
		{
			var path = PathOf(uri);
			if (path == null || !System.IO.File.Exists(path))
				throw new Java.IO.FileNotFoundException(uri + ": open failed: ENOENT (No such file or directory)");
			return System.IO.File.OpenRead(path);
		}

		// A file's row (id, display name, size, path); for the media store's table its rows, those whose column equals the argument for "column=?".
		public ICursor Query(Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			var columns = new[] { MediaStore.Images.ImageColumns.Id, OpenableColumns.DisplayName, OpenableColumns.Size, MediaStore.Images.ImageColumns.Data };
			var paths = MediaStore.Paths();
			var rows = paths.Select((path, i) => Row(i + 1, path)).ToList();
			if (!MediaStore.IsTable(uri))
			{
				var path = PathOf(uri);
				if (path == null || !System.IO.File.Exists(path))
					return null;
				rows = new List<object[]> { Row(paths.IndexOf(path) + 1, path) };
			}
			if (selection != null)
			{
				var column = Array.IndexOf(columns, Regex.Match(selection, @"^\s*(\w+)\s*=\s*\?\s*$").Groups[1].Value);
				rows = rows.Where(r => r[column].ToString() == selectionArgs[0]).ToList();
			}
			projection ??= columns;
			return new Cursor(projection, rows.Select(r => projection.Select(c => r[Array.IndexOf(columns, c)]).ToArray()).ToList());
		}

		static object[] Row(int id, string path) => new object[] { id, Path.GetFileName(path), System.IO.File.Exists(path) ? new FileInfo(path).Length : 0L, path };

		// A new row of the media store for the file the values name; its content URI.
		public Uri Insert(Uri url, ContentValues values) => MediaStore.Add(url, values.values[MediaStore.Images.ImageColumns.Data]);
	}

	[Register("android/content/ContentValues", DoNotGenerateAcw = true)]
	public sealed class ContentValues : Java.Lang.Object
	{
		internal readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public void Put(string key, string value) => values[key] = value;
	}
}
