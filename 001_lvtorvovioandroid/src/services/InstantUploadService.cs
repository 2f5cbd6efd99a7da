/*
 * Takes an automatic upload request made of a file URI and a target folder hash. If uploading is
 * allowed now, it forwards both to UploadService with the auto-upload flag set. Otherwise it
 * copies the file into the app's personal folder and stores an AutoUploadItem with the copy's path
 * and the hash in the database for later. OnCreate makes sure Xamarin.Forms is initialised before
 * intents are handled.
 */
using System;
using System.IO;

using Android.App;
using Android.Content;
using Android.Net;
using Android.Util;
using Xamarin.Forms;

using lv.torvovio.android.tracking;
using lv.torvovio.shared;
using lv.torvovio.shared.DB;
using lv.torvovio.shared.models;

namespace lv.torvovio.android.services
{
	[Service]
	public class InstantUploadService : IntentService
	{
		const string TAG = "InstantUploadService";

		public InstantUploadService () { }

		public static bool CanUploadNow
		{
			get {
				// With the Wi-Fi-only preference on, a mobile-only connection returns false.
				if (PrefHelper.SyncOnlyViaWiFi)
				{
					return NetworkHelper.IsWifiConnected;
				}
				return NetworkHelper.IsConnected;
			}
		}

		public override void OnCreate ()
		{
			base.OnCreate ();
			// The guard keeps Forms.Init from running again when something else in the process
			// already did it.
			if (!Forms.IsInitialized)
			{
				Forms.Init(Android.App.Application.Context, Android.OS.Bundle.Empty);
			}
		}

		protected override void OnHandleIntent (Intent intent)
		{
			Log.Debug (TAG, "OnHandleIntent");
			string folderHash = intent.GetStringExtra ("lv.torvovio.extra.FOLDER_HASH");
			// A missing or blank folder hash ends the request with nothing uploaded or queued.
			if (string.IsNullOrWhiteSpace (folderHash))
			{
				return;
			}
			if (CanUploadNow)
			{
				Intent checkIntent = new Intent (this, typeof(UploadService));
				checkIntent.SetAction ("lv.torvovio.UPLOAD");
				checkIntent.PutExtra ("android.intent.extra.STREAM", intent.Data);
				checkIntent.PutExtra ("lv.torvovio.extra.FOLDER_HASH", folderHash);
				checkIntent.PutExtra ("lv.torvovio.extra.AUTO_UPLOAD", true);

				StartService (checkIntent);
			}
			else
			{
				try
				{
                    // Any exception from the copy or the database save is swallowed here and only
                    // reported to analytics.
                    var path = Copy(intent.Data);

                    using (var db = new DatabaseConnection ())
                    {
                        db.SaveItem (new AutoUploadItem (path, folderHash));
                    }
                }
                catch
                {
                    Analytics.Instance.TrackEvent(EventCategory.Upload, "Failed to copy file for automatic upload");
                }
			}
		}

        string Copy (Android.Net.Uri source)
        {
            // Copies the URI's content into the personal folder under the source's file name and
            // returns the copy's absolute path.
            var input = ContentResolver.OpenInputStream(source);

            var toFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var name = GetFileName(source);
            var toFile = new Java.IO.File(toFolder, name);
            var folderPath = new Java.IO.File(toFolder).CanonicalPath;
            // Canonical paths resolve "..": a name like "../x" lands outside the folder and is
            // rejected. The added separator stops a sibling folder such as "files2" from passing
            // as "files".
            if (!toFile.CanonicalPath.StartsWith(folderPath + Java.IO.File.Separator, StringComparison.Ordinal))
            {
                input.Close();
                throw new IOException("File name resolves outside the target folder");
            }
            // A file already in the folder with the same name is overwritten.
            var output = new Java.IO.FileOutputStream(toFile);

            try
            {
                byte[] buffer = new byte[4 * 1024]; // or other buffer size
                int read;
                // Read returns -1 at end of stream, so the loop ends on any value that is not
                // positive.
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                }

                return toFile.AbsolutePath;
            }
            catch (Exception) { throw; }
            finally
            {
                // Both streams close whether the copy succeeds or throws.
                input.Close();
                output.Close();
            }
        }

        string GetFileName (Android.Net.Uri uri)
        {
            // File URIs give the name from their last path segment, and other URIs ask their
            // content provider for the display-name column.
            if (uri.Scheme == "file")
            {
                return uri.LastPathSegment;
            }
            else
            {
                var projection = new [] { "_display_name" };
                using (var cursor = ContentResolver.Query(uri, projection, null, null, null))
                {
					// A null cursor or an empty result falls through to return null.
					if (cursor != null && cursor.Count > 0)
					{
						var columnIndex = cursor.GetColumnIndex("_display_name");
						cursor.MoveToFirst();
						string result = cursor.GetString(columnIndex);
						cursor.Close();
						return result;
					}
                }
            }
            return null;
        }
    }
}
