// Stands in for Mono.Android's Android.App.DownloadManager: fetches the URL with its headers into the destination, then shows a notification.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Uri = Android.Net.Uri;

namespace Android.App
{
	[Register("android/app/DownloadManager", DoNotGenerateAcw = true)]
	public class DownloadManager : Java.Lang.Object
	{
		static long lastId;

		DownloadManager()
		{
		}

		public static DownloadManager FromContext(Context context) => new DownloadManager();

		public long Enqueue(Request request)
		{
			long id = Interlocked.Increment(ref lastId);
			Task.Run(async () =>
			{
				bool done = false;
				try
				{
					using (var message = new HttpRequestMessage(HttpMethod.Get, request.uri.ToString()))
					{
						foreach (var header in request.headers)
							message.Headers.TryAddWithoutValidation(header.Key, header.Value);
						using (var response = await Phone.Http.SendAsync(message, HttpCompletionOption.ResponseHeadersRead))
						using (var output = System.IO.File.Create(request.destination.AbsolutePath))
						{
							response.EnsureSuccessStatusCode();
							await response.Content.CopyToAsync(output);
						}
					}
					done = true;
				}
				catch (Exception e) when (e is HttpRequestException || e is IOException)
				{
					request.destination.Delete();
				}
				if (request.visibility == DownloadVisibility.VisibleNotifyCompleted)
				{
					var view = new Intent(Intent.ActionView).SetDataAndType(Uri.FromFile(request.destination), request.mimeType);
					NotificationManager.Instance.Notify((int)-id, new Notification.Builder(Application.Context).SetContentTitle(request.title)
						.SetContentText(done ? "Download complete" : "Download unsuccessful").SetAutoCancel(true)
						.SetContentIntent(done ? PendingIntent.GetActivity(Application.Context, 0, view, 0) : null).Build());
				}
			});
			return id;
		}

		[Register("android/app/DownloadManager$Request", DoNotGenerateAcw = true)]
		public class Request : Java.Lang.Object
		{
			internal readonly Uri uri;
			internal readonly Dictionary<string, string> headers = new Dictionary<string, string>();
			internal string title, mimeType;
			internal Java.IO.File destination;
			internal DownloadVisibility visibility;

			public Request(Uri uri)
			{
				this.uri = uri;
				destination = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), uri.LastPathSegment);
			}

			public Request AddRequestHeader(string header, string value)
			{
				headers[header] = value;
				return this;
			}

			public Request SetTitle(string title)
			{
				this.title = title;
				return this;
			}

			/// <summary>
			/// The stub drops the description; Android shows it in the download's notification.
			/// </summary>
			public Request SetDescription(string description) => this;

			public Request SetMimeType(string mimeType)
			{
				this.mimeType = mimeType;
				return this;
			}

			public Request SetDestinationInExternalPublicDir(string dirType, string subPath)
			{
				destination = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(dirType), subPath);
				Directory.CreateDirectory(destination.ParentFile.Path);
				return this;
			}

			/// <summary>
			/// Empty in this stub; Android lets the media scanner index the finished file.
			/// </summary>
			public void AllowScanningByMediaScanner()
			{
			}

			public Request SetVisibleInDownloadsUi(bool isVisible) => this;

			public Request SetNotificationVisibility(DownloadVisibility visibility)
			{
				this.visibility = visibility;
				return this;
			}
		}
	}

	/// <summary>
	/// Only one member in this stub; Mono.Android also has Visible, Hidden and
	/// VisibleNotifyOnlyCompletion.
	/// </summary>
	public enum DownloadVisibility
	{
		VisibleNotifyCompleted = 1,
	}
}
