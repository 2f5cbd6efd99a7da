using Android.App;
using Android.Content;
using System;
using System.Threading;
using Java.IO;
using lv.torvovio.shared;
using Android.Net;
using System.Threading.Tasks;
using lv.torvovio.shared.DB;
using System.Linq;

namespace lv.torvovio.android.services
{
	/// <summary>
	/// Drains the queued upload items one at a time on the IntentService worker thread; a static
	/// flag keeps a second start from running a parallel drain while one is active.
	/// </summary>
	[Service]
	public class UploadFromDBService : IntentService
	{
		public const string IntentActionStart = "lv.torvovio.android.intent.START";

		DatabaseConnection db;
		CancellationTokenSource cts;
		int retries = 0;

		private static bool uploadInProgress = false;
		public static bool UploadInProgress { get { return uploadInProgress; } }

		public static Intent StartIntent
		{
			get
			{
				Intent startIntent = new Intent(Application.Context, typeof(UploadFromDBService));
				startIntent.SetAction(UploadFromDBService.IntentActionStart);

				return startIntent;
			}
		}

		public UploadFromDBService() { }

		public override void OnCreate()
		{
			base.OnCreate();

			if (!Xamarin.Forms.Forms.IsInitialized)
				Xamarin.Forms.Forms.Init(Application.Context, Android.OS.Bundle.Empty);

			db = new DatabaseConnection();
		}

		protected override void OnHandleIntent(Intent intent)
		{
			// Only the start action runs the loop, and a second start intent that arrives while a
			// drain is running is ignored rather than queued.
			if (intent.Action == IntentActionStart && !uploadInProgress)
			{
				cts = new CancellationTokenSource();
				uploadInProgress = true;

				try
				{
					// The loop ends only when the table is empty, so every pass must delete,
					// rotate or re-save the head item; the retries counter forces a delete after
					// 10 failed attempts.
					while (db.Count<lv.torvovio.shared.models.AutoUploadItem>() > 0)
					{
						cts.Token.ThrowIfCancellationRequested();
						UploadItem().GetAwaiter().GetResult();
					}
				}
				catch (OperationCanceledException) { }
				finally
				{
					// The drain disposes the database on its own thread, since a stop can come
					// while it is still using it.
					db.Dispose();
				}
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();

			// Cancelling stops the drain loop at its next check and is passed into the upload, and
			// the flag is cleared so a later start can run again. A drain that ran disposes the
			// database itself when it ends.
			cts.Cancel();
			if (!uploadInProgress)
				db.Dispose();

			uploadInProgress = false;
		}

		private async Task UploadItem()
		{
			try
			{
				// Always works on the head row, which is why failed items are moved to the end or
				// deleted instead of being skipped.
				var item = db.First<lv.torvovio.shared.models.AutoUploadItem>();
				Java.IO.File file = new Java.IO.File(item.Path);

				Android.Net.Uri uri = Android.Net.Uri.FromFile(file);

				var parent = new lv.torvovio.shared.models.FolderBuilder().Hash(item.FolderHash).Build();

				UploadingFile upload = new lv.torvovio.shared.models.UploadingFileBuilder()
						.Name(file.Name)
						.MimeType(MimeTypeMap.GetMimeType(file.Name))
						.Parent(parent)
						.Size(file.Length())
						.Build();

				var uploadLink = await ApiController.GetUploadAddKeyAsync(item.FolderHash, PrefHelper.PHPSessionId);

				// Try to upload file
				if (uploadLink != null)
				{
					var uploadStatus = UploadHelper.UploadFile(this, uri, upload, file.Length(), uploadLink, null, 0, cts.Token);

					// Once uploaded, or in case of client or fatal server error, delete item from DB so that no repeated retries are needed
					if (uploadStatus == UploadHelper.UploadStatus.Ok || uploadStatus == UploadHelper.UploadStatus.Error || retries >= 10)
					{
						file.Delete();
						db.DeleteItem<lv.torvovio.shared.models.AutoUploadItem>(item.ID);
						retries = 0;
					}
					// In case upload folder is invalid create a new folder and upload to that folder
					else if (uploadStatus == UploadHelper.UploadStatus.FolderDeleted)
					{
						// The new folder reuses the last path segment, so "/Camera" is recreated
						// as "Camera" under the root.
						var folderName = PrefHelper.InstantUploadPhotosFolderPath.Split('/').Last();

						// If using the same folder for photos and videos [which is by default] create a new folder
						if (PrefHelper.InstantUploadPhotoFolderHash == PrefHelper.InstantUploadVideoFolderHash)
						{
							// One folder serves both media types here, so both hashes and both
							// paths are moved to the new folder together.
							Folder folder = await ApiController.CreateFolderAsync(folderName, PrefHelper.PHPSessionId, PrefHelper.RootHash, "PRIVATE");

							item.FolderHash = PrefHelper.InstantUploadVideoFolderHash = PrefHelper.InstantUploadPhotoFolderHash = folder.Hash;
							PrefHelper.InstantUploadVideosFolderPath = PrefHelper.InstantUploadPhotosFolderPath = string.Format("/{0}", folder.Name);
						}
						else
						{
							// If not using the same folder create different folders for photos and videos
							// Determine which path to edit by checking the current file's mimetype
							if (upload.MimeType.StartsWith("image", StringComparison.OrdinalIgnoreCase))
							{
								Folder folder = await ApiController.CreateFolderAsync(folderName, PrefHelper.PHPSessionId, PrefHelper.RootHash, "PRIVATE");

								item.FolderHash = PrefHelper.InstantUploadPhotoFolderHash = folder.Hash;
								PrefHelper.InstantUploadPhotosFolderPath = string.Format("/{0}", folder.Name);
							}
							else
							{
								var newFolderName = PrefHelper.InstantUploadVideosFolderPath.Split('/').Last();
								Folder folder = await ApiController.CreateFolderAsync(newFolderName, PrefHelper.PHPSessionId, PrefHelper.RootHash, "PRIVATE");

								item.FolderHash = PrefHelper.InstantUploadVideoFolderHash = folder.Hash;
								PrefHelper.InstantUploadVideosFolderPath = string.Format("/{0}", folder.Name);
							}
						}

						// The item is saved with its new folder hash and stays at the head, so the
						// next pass uploads it into the recreated folder.
						db.SaveItem(item);
					}
					else
						retries++;
				}
				else
				{
					// If null rotate the item to the end of the DB
					// Occurs in case of server error where the UploadKey can't be retrieved
					db.DeleteItem<lv.torvovio.shared.models.AutoUploadItem>(item.ID);
					// Resetting the ID to 0 makes the save insert a new row, which moves the item
					// to the end of the queue.
					item.ID = 0;
					db.SaveItem(item);
				}
			}
			catch (OperationCanceledException)
			{
				// Rethrown so the loop in OnHandleIntent stops; other exceptions are not caught
				// here.
				throw;
			}
		}
	}
}
