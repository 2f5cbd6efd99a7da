/*
 * Moves files between the device and the server: it downloads through WebClient, uploads through
 * multipart POST requests built by hand on HttpURLConnection, replaces a stored file's content,
 * and fetches thumbnails. The session id from PrefHelper.PHPSessionId is sent as a cookie on
 * downloads and is passed to the follow-up calls that complete file info or fetch keys. Both
 * UploadFile overloads stream the source in 8192-byte chunks, check the cancellation token between
 * chunks, and read the same server replies: "file_size_error", a JSON error result, or a FileHash.
 * They differ in progress reporting, and only the second records a RecentUpload in the local
 * database. ModifyFile first fetches a delete key and an add key before it sends its own multipart
 * body.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text.Format;
using Android.Util;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using System;
using lv.torvovio.shared;
using System.IO;
using Newtonsoft.Json.Linq;
using System.Text;
using System.ComponentModel;
using lv.torvovio.shared.models;
using Xamarin;
using Console = System.Console;
using Android.App;
using lv.torvovio.shared.DB;
using lv.torvovio.android.tracking;
using Android.Provider;

namespace lv.torvovio.android
{
	/// <summary>
	/// Stateless helpers; every method builds its own connection or client, so calls share nothing
	/// but PrefHelper's session id and the objects passed in.
	/// </summary>
	public static class UploadHelper
    {
        /// <summary>
        /// Log tag shared by all Log calls in this class.
        /// </summary>
        private const string TAG = "UploadHelper";

        /// <summary>
        /// Returns the WebClient once the transfer has started, so the caller can cancel it;
        /// progress and completion arrive later through the two callbacks, which run on WebClient's
        /// event threads.
        /// </summary>
        public static async Task<WebClient> DownloadFileAsync(Item item, string filePath, string mimeType,
            Action<long, long> progressListener, Action<AsyncCompletedEventArgs> fileUploadedListener)
        {
            // A null item is not a Folder, so the type check passes for null and the null check
            // below still runs.
            if (item is Folder)
            {
                throw new ArgumentException("item can't be of type Folder");
            }

            if (item == null)
            {
                throw new NullReferenceException("item can't be null");
            }

            // Handlers and headers are attached before the hash lookup awaits, so they are in
            // place when the download starts.
            var client = new WebClient();

            var now = DateTime.UtcNow;
            // Whole seconds since the Unix epoch in UTC, truncated to int; used as the value of
            // the per-folder cookie.
            TimeSpan span = now.Subtract(new DateTime(1970, 1, 1));
            int rn = (int)span.TotalSeconds;

            // Builds a Cookie header such as "PHPSESSID=abc; uvH1=1234567; " where H1 is the
            // parent folder's hash; without a parent hash only the session cookie is sent.
            StringBuilder sb = new StringBuilder().AppendFormat("{0}={1}; ", "PHPSESSID", PrefHelper.PHPSessionId);
            if (!string.IsNullOrEmpty(item.Parent?.Hash)) sb.AppendFormat("{0}{1}={2}; ", "uv", item.Parent.Hash, rn);

            client.Headers.Add(System.Net.HttpRequestHeader.Cookie, sb.ToString());

            client.DownloadProgressChanged += (sender, e) => progressListener(e.BytesReceived, e.TotalBytesToReceive);
            client.DownloadFileCompleted += (sender, e) =>
            {
                fileUploadedListener(e);
            };

            // Get the hash
            if (string.IsNullOrEmpty(item.Hash))
            {
                // Asks the server for the hash using the session id; a false result aborts before
                // any request is made, and the exception reaches the caller through the returned
                // task.
                if (!await item.FindHashAsync(PrefHelper.PHPSessionId))
                {
                    throw new ArgumentException("Item's hash was null and failed to get the hash", "item");
                }
            }

            // Only the exact mimeType "image" downloads the big thumbnail instead of the file
            // itself; any other value, null included, gets the full file.
            string url = mimeType == "image" ? ApiUrls.BigThumbnail(item.Hash) : ApiUrls.DownloadFile(item.Hash);

            // Starts the download in the background and returns at once; the file at filePath is
            // complete only when DownloadFileCompleted fires.
            client.DownloadFileAsync(new Uri(url), filePath);

            return client;
        }

        /// <summary>
        /// Blocking upload of a queued item; returns a status for server-side outcomes, rethrows
        /// cancellation, and rethrows other exceptions unless the server had already answered 200.
        /// </summary>
        public static UploadStatus UploadFile(Context context, QueueItem item, string addKey, CancellationToken? ct, FileProgressListener progressListener = null)
        {
            // Analytics and Xamarin.Forms are set up here only if not yet initialized, since the
            // code below tracks events and uses shared models.
            if (!Analytics.Instance.Initialized)
            {
                Analytics.Instance.Initialize(Application.Context);
            }
            if (!global::Xamarin.Forms.Forms.IsInitialized)
            {
                global::Xamarin.Forms.Forms.Init(context, null);
            }

            var file = item.Item;

            try
            {
                Log.Info(TAG, string.Format("Starting upload: {0}", item.Item.Name));
                // Checks for cancellation before the content stream and connection are opened, so
                // a cancelled item costs no request.
                ct?.ThrowIfCancellationRequested();
                using (var stream = Application.Context.ContentResolver.OpenInputStream(item.Uri))
				{
					// The target folder is the parent's hash, and addKey goes into the URL; a null
					// Parent throws here and is handled by the generic catch.
					var url = new Java.Net.URL(ApiUrls.UploadFile(file.Parent.Hash, addKey));
					var connection = (Java.Net.HttpURLConnection)url.OpenConnection();
					// The boundary is built from the current tick count in hex, so each request
					// gets a new one that is unlikely to occur in the file bytes.
					string boundary = "------------" + DateTime.Now.Ticks.ToString("x");
					connection.DoInput = true;
					connection.DoOutput = true;
					connection.UseCaches = false;
					connection.RequestMethod = "POST";
					connection.SetRequestProperty("Connection", "Keep-Alive");
					connection.SetRequestProperty("ENCTYPE", "multipart/form-data");
					connection.SetRequestProperty("Content-Type", "multipart/form-data;boundary=" + boundary);

                    // Chunked streaming sends the body as it is written instead of buffering the
                    // whole file to learn its length.
                    connection.SetChunkedStreamingMode(8192);

					using (var dos = new Java.IO.DataOutputStream(connection.OutputStream))
					{
                        // Write parts of the body
                        var sb = new StringBuilder();
                        // One form part named Filedata; its Content-Type is guessed from the file
                        // name's extension.
                        sb.Append("--" + boundary + "\r\n");
						sb.Append("Content-Disposition: form-data; name=\"Filedata\"; filename=\"" + file.Name + "\"\r\n");
						sb.Append("Content-Type: " + MimeTypeMap.GetMimeType(file.Name) + "\r\n\r\n");

						dos.WriteBytes(sb.ToString());

                        // Write the file
                        var buf = new byte[8192];
						// Reads the first chunk before the loop; a Read returning 0 ends the loop,
						// so an empty source sends an empty file part.
						int buflen = stream.Read(buf, 0, buf.Length);
						long total = 0;
                        int percentage = 0;
                        DateTime lastCheck = DateTime.Now;
                        TimeSpan checkDelay = TimeSpan.FromSeconds(1);
                        // Checking the token on every chunk means a cancel stops the upload
                        // mid-body and the request is never completed.
                        while (buflen > 0)
						{
                            ct?.ThrowIfCancellationRequested();

                            dos.Write(buf, 0, buflen);
                            total += buflen;
                            // Percent of bytes sent, using the item's recorded size; for example
                            // 32768 of 100000 bytes gives 32, and since 32 minus 0 is at least 25,
                            // the listener fires.
                            var pct = (int)((total * 100) / file.Size);
							// every after a second or after each 25% emit the listener
							if (DateTime.Now - lastCheck >= checkDelay || pct - percentage >= 25)
							{
                                percentage = pct;
                                lastCheck = DateTime.Now;
                                file.Percentage = pct;
                                progressListener?.Invoke(pct);
                            }
							buflen = stream.Read(buf, 0, buf.Length);
						}

						// Write the rest of the body
						dos.WriteBytes("\r\n--" + boundary + "--\r\n");
						dos.Flush();
						Log.Info(TAG, "Wrote last bytes for the request");

						Log.Info(TAG, "Response code from server: {0}", connection.ResponseCode.ToString());
						// Reading ResponseCode finishes the request and waits for the server's
						// status line.
						if (connection.ResponseCode == Java.Net.HttpStatus.Ok)
						{
							// Set before the body is read so that a later exception is still
							// treated as a completed upload by the generic catch.
							file.Percentage = 100;

							using var sr = new StreamReader(connection.InputStream);
                            ct?.ThrowIfCancellationRequested();
                            var result = sr.ReadToEnd();
                            ct?.ThrowIfCancellationRequested();

                            Log.Info(TAG, "Response text from server: {0}", result);

							// The server reports an oversize file as this plain-text body rather
							// than as JSON.
							if (result == "file_size_error")
                            {
                                Analytics.Instance.TrackEvent(global::lv.torvovio.android.tracking.EventCategory.Upload, "Failed upload", "File size error");
                                return UploadStatus.FileSizeError;
                            }

							// A body that isn't JSON throws JsonReaderException, which the first
							// catch turns into Error.
							var resp = JObject.Parse(result);
							// An error result is a failed upload; a deleted folder is told apart.
							if (resp["Result"].ToString() == "error")
							{
								// error
								if (resp["Message"].ToString() == "folder_deleted")
								{
									return UploadStatus.FolderDeleted;
								}
								return UploadStatus.Error;
							}
							else if (resp["FileHash"] == null)
							{
                                Analytics.Instance.TrackEvent(global::lv.torvovio.android.tracking.EventCategory.Upload, "Failed upload", "Returned file hash is null");
                                return UploadStatus.Error;
                            }

							// The hash the server assigned identifies the uploaded file for later
							// calls; the upload date is local time.
							file.Hash = resp["FileHash"].ToString();
                            file.UploadDate = DateTime.Now;

                            // Extra file details are fetched in the background without waiting, so
                            // Ok is returned before they arrive.
                            Task.Run(() => file.CompleteFileInfoAsync(PrefHelper.PHPSessionId));

                            return UploadStatus.Ok;
                        }
                        // Any status other than 200 ends here as Error, after the status is sent
                        // to analytics.
                        Analytics.Instance.TrackEvent(global::lv.torvovio.android.tracking.EventCategory.Upload, "Failed upload", "Response code=" + connection.ResponseCode);
                        return UploadStatus.Error;
                    }
                }
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                // Reached when the 200 response body could not be parsed as JSON.
                Log.Info(TAG, "Invalid json was returned");
                Analytics.Instance.TrackEvent(global::lv.torvovio.android.tracking.EventCategory.Upload, "Failed upload", "JsonReaderException");
                return UploadStatus.Error;
            }
            catch (OperationCanceledException)
            {
                // Cancellation is logged and rethrown unchanged, even after a 200 response, so
                // callers can tell it apart from failures.
                Log.Info(TAG, "Upload canceled");
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception, from opening the stream to handling the response, ends up
                // here.
                Log.Error(TAG, "Exception thrown: {0}\n{1}", ex.Message, ex.StackTrace);

				// Check the percentage for completion
				if (file.Percentage == 100)
				{
					Log.Info(TAG, "Don't worry, everything is fine, file was uploaded before the exception was thrown");

					// Percentage is 100 once the server has answered 200, and it can also reach
					// 100 in the loop when the last chunk triggers an update, so the file is
					// treated as uploaded.
					return UploadStatus.Ok;
				}
                Analytics.Instance.TrackEvent(global::lv.torvovio.android.tracking.EventCategory.Upload, "Failed upload", "An exception was thrown");
                // Rethrows with the original stack trace when the upload can't be shown to have
                // finished.
                throw;
            }
        }

        /// <summary>
        /// Same upload as the queue overload but for a bare URI and UploadingFile: progress goes to
        /// an optional notification, the caller supplies the size, and a successful upload is saved
        /// as a RecentUpload.
        /// </summary>
        public static UploadStatus UploadFile(Context context, Android.Net.Uri fileUri, UploadingFile file, long size, string addKey, Notification.Builder notifBuilder, int notifId, CancellationToken? ct)
        {
            if (!Analytics.Instance.Initialized)
            {
                Analytics.Instance.Initialize(Application.Context);
            }
            if (!global::Xamarin.Forms.Forms.IsInitialized)
            {
                global::Xamarin.Forms.Forms.Init(context, null);
            }

            // The database connection spans the whole upload so both the success path and the
            // catch-all can save the RecentUpload.
            using (var db = new DatabaseConnection())
            {
                try
                {
                    Log.Debug(TAG, string.Format("Starting upload: {0}", file.Name));
                    ct?.ThrowIfCancellationRequested();
                    // Open a HTTP connection to the URL
                    using (var stream2 = Application.Context.ContentResolver.OpenInputStream(fileUri))
                    {
                        // A null Parent throws here; the bare catch below rethrows it unless
                        // Percentage is already 100.
                        var url = new Java.Net.URL(ApiUrls.UploadFile(file.Parent.Hash, addKey));
                        var conn = (Java.Net.HttpURLConnection)url.OpenConnection();

                        // Allow Inputs & Outputs
                        string boundary = "------------" + DateTime.Now.Ticks.ToString("x");
                        conn.DoInput = true;
                        conn.DoOutput = true;
                        conn.UseCaches = false;

                        // Set HTTP method to POST
                        conn.RequestMethod = "POST";
                        conn.SetRequestProperty("Connection", "Keep-Alive");
                        conn.SetRequestProperty("ENCTYPE", "multipart/form-data");
                        conn.SetRequestProperty("Content-Type", "multipart/form-data;boundary=" + boundary);

                        conn.SetChunkedStreamingMode(8192);

                        using (var dos = new Java.IO.DataOutputStream(conn.OutputStream))
                        {
                            // Write parts of the body
                            var sb = new StringBuilder();
                            sb.Append("--" + boundary + "\r\n");
                            sb.Append("Content-Disposition: form-data; name=\"Filedata\"; filename=\"" + file.Name + "\"\r\n");
                            sb.Append("Content-Type: " + MimeTypeMap.GetMimeType(file.Name) + "\r\n\r\n");

                            dos.WriteBytes(sb.ToString());

                            // Write the file
                            var buf = new byte[8192];
                            int buflen = stream2.Read(buf, 0, buf.Length);
                            // Fetched once before the loop and used only when a notification
                            // builder was passed in.
                            NotificationManager notificationManager = Application.Context.GetSystemService(Context.NotificationService) as NotificationManager;

                            long total = 0;
                            int lastpct = 0;
                            while (buflen > 0)
                            {
                                ct?.ThrowIfCancellationRequested();

                                dos.Write(buf, 0, buflen);
                                total += buflen;
                                // Percent uses the size argument, not a size stored on the file;
                                // for example 24576 of 1000000 bytes gives 2.
                                var pct = (int)((total * 100) / size);
                                // Updates fire only when progress has grown by more than one
                                // point, so the notification moves in steps of at least 2: 0, 2, 4
                                // and so on.
                                if (pct - lastpct > 1)
                                {
                                    lastpct = pct;
                                    if (notifBuilder != null)
                                    {
										notifBuilder.SetProgress(100, pct, false);
										notificationManager.Notify(notifId, notifBuilder.Build());
                                    }
									file.Percentage = pct;
                                }
                                buflen = stream2.Read(buf, 0, buf.Length);
                            }

                            // Write the rest of the body
                            dos.WriteBytes("\r\n--" + boundary + "--\r\n");
                            dos.Flush();
                            Log.Debug(TAG, "Wrote last bytes");

                            Log.Debug(TAG, "Response from server: {0}", conn.ResponseCode.ToString());
                            if (conn.ResponseCode == Java.Net.HttpStatus.Ok)
                            {
                                // As in the other overload, 100 marks the server's 200 so the
                                // catch-all can treat later failures as success.
                                file.Percentage = 100;

                                using var sr = new StreamReader(conn.InputStream);
                                var result = sr.ReadToEnd();
                                Log.Debug(TAG, "Response from server: {0}", result);
                                if (result == "file_size_error")
                                {
                                    Log.Debug(TAG, "File size error");
                                    Analytics.Instance.TrackEvent(global::lv.torvovio.android.tracking.EventCategory.Upload, "Failed upload", "File size error");
                                    return UploadStatus.FileSizeError;
                                }

                                var resp = JObject.Parse(result);
                                if (resp["Result"].ToString() == "error")
                                {
                                    // error
                                    if (resp["Message"].ToString() == "folder_deleted")
                                    {
                                        return UploadStatus.FolderDeleted;
                                    }
                                    return UploadStatus.Error;
                                }
                                else if (resp["FileHash"] == null)
                                {
                                    Log.Debug(TAG, "File hash is null");
                                    Analytics.Instance.TrackEvent(global::lv.torvovio.android.tracking.EventCategory.Upload, "Failed upload", "Returned file hash is null");
                                    return UploadStatus.Error;
                                }

                                // standard response
                                file.Hash = resp["FileHash"].ToString();
                                file.UploadDate = DateTime.Now;

                                Task.Run(() => file.CompleteFileInfoAsync(PrefHelper.PHPSessionId));
                                Log.Debug(TAG, "Saving the item in db");
                                // The upload is recorded locally only after the hash and date are
                                // set, so the saved RecentUpload carries them.
                                db.SaveItem(new RecentUpload(file));
                                Log.Debug(TAG, "Upload successful");

                                return UploadStatus.Ok;
                            }
                            Analytics.Instance.TrackEvent(global::lv.torvovio.android.tracking.EventCategory.Upload, "Failed upload", "Response code=" + conn.ResponseCode);
                            return UploadStatus.Error;
                        }
                    }
                }
                catch (Newtonsoft.Json.JsonReaderException)
                {
                    // Unlike the other overload, a parse failure is not logged, only tracked.
                    Analytics.Instance.TrackEvent(global::lv.torvovio.android.tracking.EventCategory.Upload, "Failed upload", "JsonReaderException");
                    return UploadStatus.Error;
                }
                catch
                {
                    // Check the percentage for completion
                    if (file.Percentage == 100)
                    {
                        // This catch has no type, so it also catches cancellation; once the server
                        // had answered 200 the upload is recorded and reported Ok instead of
                        // rethrown.
                        db.SaveItem(new RecentUpload(file));
                        return UploadStatus.Ok;
                    }
                    Log.Debug(TAG, "Unexpected exception");
                    Analytics.Instance.TrackEvent(global::lv.torvovio.android.tracking.EventCategory.Upload, "Failed upload", "An exception was thrown");
                    // Below 100 percent, cancellation and other errors are rethrown to the caller.
                    throw;
                }
            }
        }

        /// <summary>
        /// Replaces the content of an existing file with a local file; uri.Path must be a readable
        /// file system path, since both the name and the bytes come from it.
        /// </summary>
        public static async Task<UploadStatus> ModifyFile(Android.Net.Uri uri, string fileHash, string folderHash)
        {
            var file = new Java.IO.File(uri.Path);

            // The delete key and the add key are fetched one after another before the connection
            // opens; both go into the request below.
            var fileDeleteKey = await ApiController.GetFileDeleteKey(folderHash, fileHash, PrefHelper.PHPSessionId);
            var gaKey = await ApiController.GetUploadAddKeyAsync(folderHash, PrefHelper.PHPSessionId);

            // The add key is used in the modify URL, much like addKey in the uploads.
            var url = new Java.Net.URL(ApiUrls.ModifyFile(folderHash, gaKey));
            var conn = (Java.Net.HttpURLConnection)url.OpenConnection();

            // Allow Inputs && Outputs
            string boundary = "------------" + DateTime.Now.Ticks.ToString("x");
            conn.DoInput = true;
            conn.DoOutput = true;
            conn.UseCaches = false;

            // Set HTTP method to POST
            conn.RequestMethod = "POST";
            conn.SetRequestProperty("Connection", "Keep-Alive");
            conn.SetRequestProperty("ENCTYPE", "multipart/form-data");
            conn.SetRequestProperty("Content-Type", "multipart/form-data;boundary=" + boundary);

            conn.SetChunkedStreamingMode(8192);

            using (var dos = new Java.IO.DataOutputStream(conn.OutputStream))
            {
                // Write parts of the body
                var sb = new StringBuilder();

                // Three parts: the target FileHash, its FileDeleteKey, and the new file data, in
                // that order.
                sb.Append(string.Format("--{0}\r\n", boundary));
                sb.Append("Content-Disposition: form-data; name=\"FileHash\"\r\n\r\n");
                sb.Append(string.Format("{0}\r\n", fileHash));

                sb.Append(string.Format("--{0}\r\n", boundary));
                sb.Append("Content-Disposition: form-data; name=\"FileDeleteKey\"\r\n\r\n");
                sb.Append(string.Format("{0}\r\n", fileDeleteKey));

                sb.Append(string.Format("--{0}\r\n", boundary));
                sb.Append("Content-Disposition: form-data; name=\"Filedata\"; filename=\"" + file.Name + "\"\r\n");
                sb.Append("Content-Type: " + MimeTypeMap.GetMimeType(file.Name) + "\r\n\r\n");

                dos.WriteBytes(sb.ToString());

                // Write the file
                try
                {
                    // A read failure ends the request without its closing boundary, so no empty or
                    // partial file replaces the content, and the modify fails.
                    using (var stream = System.IO.File.Open(uri.Path, FileMode.Open, FileAccess.Read))
                    {
                        // Same 8192-byte chunking as the uploads, with no progress reporting and
                        // no cancellation check.
                        var buf = new byte[8192];
                        int buflen = stream.Read(buf, 0, buf.Length);

                        long total = 0;
                        while (buflen > 0)
                        {
                            dos.Write(buf, 0, buflen);
                            total += buflen;
                            buflen = stream.Read(buf, 0, buf.Length);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error goes to the console, not to Log.
                    Console.WriteLine(ex.Message);
                    return UploadStatus.Error;
                }

                // Write the rest of the body
                dos.WriteBytes(string.Format("\r\n--{0}--\r\n", boundary));
                dos.Flush();
            }

            // Only a 200 whose body is neither the size error nor an error result is Ok.
            if (conn.ResponseCode == Java.Net.HttpStatus.Ok)
            {
                // A 200 response is read in full before it is judged.
                using var sr = new StreamReader(conn.InputStream);
                var result = sr.ReadToEnd();
                Log.Debug(TAG, "Response from server: {0}", result);
                if (result == "file_size_error")
                {
                    return UploadStatus.FileSizeError;
                }
                // The Result lookup is null-safe, so a JSON body without a Result key counts as
                // Ok; a non-JSON body makes Parse throw out of this method.
                return JObject.Parse(result)["Result"]?.ToString() == "error" ? UploadStatus.Error : UploadStatus.Ok;
            }

            // Any status other than 200 is Error, with no analytics event.
            return UploadStatus.Error;
        }

        /// <summary>
        /// Returns null on any failure: download error, empty data, or bytes that don't decode as
        /// an image.
        /// </summary>
        public static async Task<Bitmap> DownlaodThumbnailAsync(string hash)
        {
            WebClient wc = new WebClient();
            // One-byte placeholder; it is either replaced by the download or never reached, since
            // a failed download returns first.
            byte[] bytes = new byte[1];

            try
            {
                // The thumbnail address is built from the configured thumbnail host plus the hash
                // as a query value.
                bytes = await wc.DownloadDataTaskAsync(new Uri(lv.torvovio.shared.Settings.Address("http://thumbs.example") + "/thumb.php?i=" + hash));
            }
            catch (Exception ex)
            {
                // The failure is reported as a warning and then swallowed, so callers only see
                // null.
                Insights.Report(ex, "message", "Kaut kas nav ar UploadHelper.DownloadThumbnailAsync", Insights.Severity.Warning);
                return null;
            }

            // An empty response skips decoding and returns null.
            if (bytes.Length > 0)
            {
                // DecodeByteArrayAsync gives null for data it can't decode, which the next check
                // turns into a null result.
                var image = await BitmapFactory.DecodeByteArrayAsync(bytes, 0, bytes.Length);
                if (image == null)
                {
                    return null;
                }

                // Need to resize image to be the proper size
                var displayMetrics = Application.Context.Resources.DisplayMetrics;
                // 32 density-independent pixels in physical pixels; at a density of 2.0 this gives
                // 64, and the thumbnail becomes 64 by 64.
                var height = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 32, displayMetrics);
                // Scaled to a square of that side without filtering, whatever the source's aspect
                // ratio.
                var resizedBitmap = Bitmap.CreateScaledBitmap(image, height, height, false);

                return resizedBitmap;
            }

            return null;
        }

		/// <summary>
		/// Result of the upload and modify calls, chosen from the server's reply.
		/// </summary>
		public enum UploadStatus
		{
			/// <summary>
			/// The server accepted the file; the upload overloads also set a file hash first.
			/// </summary>
			Ok = 0,

			/// <summary>
			/// Covers any non-200 status, JSON with an error result, a missing FileHash, and
			/// unparsable JSON.
			/// </summary>
			Error = 1,

			/// <summary>
			/// The server's plain "file_size_error" body.
			/// </summary>
			FileSizeError = 2,

			/// <summary>
			/// Only for an error result whose Message is "folder_deleted"; ModifyFile never returns
			/// it.
			/// </summary>
			FolderDeleted = 3
		}
	}
}
