// Part of the device: the file picker and the camera, answering what the app asked them for.
using System;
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
