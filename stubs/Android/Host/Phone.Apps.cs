// Part of the device: the other apps installed on it, and the file picker and the camera, answering what the app asked them for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Provider;
using Uri = Android.Net.Uri;

namespace Android.Host
{
	public static partial class Phone
	{
		static string PackagesFile => Path.Combine(DataDir, "packages");

		// The packages of the other apps installed on the device.
		public static IReadOnlyList<string> Packages => File.Exists(PackagesFile) ? File.ReadAllLines(PackagesFile) : new string[0];

		// Installs another app by its package name (kept in the device's data folder for later starts).
		public static void Install(string package)
		{
			if (!Packages.Contains(package))
				File.AppendAllLines(PackagesFile, new[] { package });
		}

		// The camera writes the image at that path to the output the app gave it; the file picker returns the files (one as
		// Data, several as ClipData).
		public static void Answer(params string[] paths)
		{
			var asked = Pending ?? throw new InvalidOperationException("Nothing waits for an answer");
			var uris = paths.Select(p => Uri.FromFile(new Java.IO.File(Path.GetFullPath(p)))).ToList();
			var data = new Intent();
			if (asked.Action == MediaStore.ActionImageCapture)
			{
				File.Copy(paths.Single(), ((Uri)asked.GetParcelableExtra(MediaStore.ExtraOutput)).Path, true);
				data = null;
			}
			else if (uris.Count == 1)
				data.SetData(uris[0]);
			else
			{
				data.ClipData = new ClipData("Files", new[] { "*/*" }, new ClipData.Item((string)null, null, uris[0]));
				foreach (var uri in uris.Skip(1))
					data.ClipData.AddItem(new ClipData.Item((string)null, null, uri));
			}
			Answer(Result.Ok, data);
		}
	}
}
