/*
 * Holds UploadService's upload loop and its walk of a local folder tree. EnqueueFolderAsync walks
 * the tree breadth-first, finds or creates the matching remote folders and fills uploadQueue.
 * UploadFiles then drains that queue one file at a time, fetching an add key for each file, and
 * moves failures into failedUploads. Both methods share the service's notification builder and
 * manager, the CancellationTokenSource cts and the shouldCancelAll flag. Listeners get events for
 * each item: enqueued, cancelled, missing on disk or failed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Support.V4.App;
using Android.Util;
using lv.torvovio.shared;
using lv.torvovio.shared.DB;
using lv.torvovio.shared.models;
using Uri = Android.Net.Uri;

namespace lv.torvovio.android
{
    public partial class UploadService
    {
        /// <summary>
        /// Uploads the queue item by item. A lost network ends the run with NetworkLost and the
        /// item still in currentUpload, for UploadFilesWrapper to put back and wait; failed items
        /// go to the failed uploads, which the final notification offers to retry.
        /// </summary>
        private async Task<UploadStatus> UploadFiles()
        {
            // The count is checked before each item, so items added while the loop runs are
            // uploaded in this same run.
            while (uploadQueue.CurrentCount > 0)
            {
                currentUpload = uploadQueue.Dequeue();

                // This check runs before every item, not only at the start, so a connection that
                // drops between files stops the run before the next request.
                if (!NetworkHelper.IsConnected)
                {
                    return UploadStatus.NetworkLost;
                }

                // Before each upload the notification is reset to 0 of 100 and shows this file's
                // name.
                notifBuilder.SetContentTitle(notifTitle).SetContentText(currentUpload.Item.Name).SetProgress(100, 0, false);
                notifManager.Notify(NOTIFICATION_ID, notifBuilder.Build());

                UploadHelper.UploadStatus result;
                try
                {
                    // A new add key is fetched for every file, from the hash of the remote folder
                    // the file goes into. If this call throws, the catches below handle it just as
                    // they handle a failed upload.
                    string addKey = await ApiController.GetUploadAddKeyAsync(currentUpload.Item.Parent.Hash, PrefHelper.PHPSessionId);
                    result = UploadHelper.UploadFile(this, currentUpload, addKey, cts.Token, OnUploadProgress);
                }
                catch (OperationCanceledException)
                {
                    // A cancelled token stays cancelled, so the uploads after this one get a new one.
                    cts = new CancellationTokenSource();
                    // A cancelled file is reported, but it is not retried and not counted as
                    // failed.
                    FileUploadCanceled?.Invoke(this, currentUpload.Item);

                    // When shouldCancelAll is set, every file still in the queue is also reported
                    // as cancelled and the run stops; otherwise only this file is skipped.
                    if (shouldCancelAll)
                    {
                        // The flag is reset first, so the next cancellation skips only one file
                        // unless the flag is set again.
                        shouldCancelAll = false;
                        // The queue is enumerated, not dequeued, so the files reported here are
                        // still in uploadQueue after the return.
                        foreach (QueueItem item in uploadQueue)
                        {
                            FileUploadCanceled?.Invoke(this, item.Item);
                        }
                        return UploadStatus.UploadCancelled;
                    }
                    continue;
                }
                catch (Java.IO.FileNotFoundException)
                {
                    // A file that is gone from disk is reported by name and dropped: it is not
                    // counted as failed and not retried.
                    FileNotFound?.Invoke(this, currentUpload.Item.Name);
                    continue;
                }
                catch (Exception e)
                {
                    // Any other exception counts as a plain error, so the file joins the failed
                    // uploads below just as it would after a server error.
                    Log.Error(TAG, "Upload of {0} failed: {1}", currentUpload.Item.Name, e.Message);
                    result = UploadHelper.UploadStatus.Error;
                }

                // Every helper result other than Ok maps to Error here, FileSizeError included;
                // result is kept so that size errors can be told apart below.
                UploadStatus status = result == UploadHelper.UploadStatus.Ok ? UploadStatus.Ok : UploadStatus.Error;
                // An error while offline is reported as NetworkLost, and this method then neither
                // marks the file failed nor queues it again.
                if (status == UploadStatus.Error && !NetworkHelper.IsConnected)
                {
                    status = UploadStatus.NetworkLost;
                }
                HandleUploadResult(status);

                if (status == UploadStatus.Ok)
                {
                    OnSuccessfulUpload(currentUpload);
                }
                else if (status == UploadStatus.Error)
                {
                    // Only size errors get the extra notification; the file is still queued as
                    // failed like any other error.
                    if (result == UploadHelper.UploadStatus.FileSizeError)
                    {
                        MakeFileSizeNotification();
                    }
                    // The flag is set before FileUploadError is raised, so listeners already see
                    // it.
                    currentUpload.Item.FailedToUpload = true;
                    failedUploads.Enqueue(currentUpload);
                    FileUploadError?.Invoke(this, currentUpload.Item);
                }
            }

            // Returns HasFailedUploads when any item is left in failedUploads at the end, and Ok
            // otherwise.
            return failedUploads.CurrentCount > 0 ? UploadStatus.HasFailedUploads : UploadStatus.Ok;
        }

        /// <summary>
        /// Makes the remote copy of a local folder tree under the FOLDER_HASH folder and queues its
        /// files. For a sync upload, a remote folder of the same name is used when there is one,
        /// and every folder gets a SyncFolder row, is announced and is watched by FolderSyncService.
        /// </summary>
        private async Task EnqueueFolderAsync(Intent intent)
        {
            // The path of the ExtraStream Uri is made canonical, so the paths saved in SyncFolder
            // rows and sent to FolderSyncService match the canonical paths that FolderObserver
            // reports.
            var root = new Java.IO.File(new Java.IO.File(((Uri)intent.GetParcelableExtra(Intent.ExtraStream)).Path).CanonicalPath);
            bool sync = intent.GetBooleanExtra(IntentExtraSyncUpload, false);

            var notification = new NotificationCompat.Builder(this)
                .SetSmallIcon(Resource.Drawable.ic_stat_notify_)
                .SetContentTitle(notifTitle)
                .SetContentText(root.Name);
            // One is added for the root next to the CountSubfolders result, e.g. a result of 4
            // gives a progress bar of 5 steps.
            int folderCount = await CountSubfolders(root) + 1;
            int foldersDone = 0;

            // Each entry is a local folder and the hash of the remote folder it goes into.
            var folders = new Queue<KeyValuePair<Java.IO.File, string>>();
            // The walk is breadth-first: the root is paired with the target folder hash from the
            // intent, and each subfolder is queued with the hash of its new remote parent once
            // that folder exists.
            folders.Enqueue(new KeyValuePair<Java.IO.File, string>(root, intent.GetStringExtra("lv.torvovio.extra.FOLDER_HASH")));
            while (folders.Count > 0)
            {
                var next = folders.Dequeue();
                Java.IO.File directory = next.Key;
                string parentHash = next.Value;
                // The progress shows folders started, not folders finished, so the first folder
                // shows 0 of folderCount.
                notifManager.Notify(CREATE_FOLDER_NOTIFICATION_ID, notification.SetProgress(folderCount, foldersDone++, false).Build());

                // Only a sync upload looks for an existing folder of the same name; a plain upload
                // always creates a new folder.
                Folder folder = sync ? await ApiController.TryFindFolderAsync(directory.Name, parentHash, PrefHelper.PHPSessionId) : null;
                bool existed = folder != null;
                folder = folder ?? await ApiController.TryCreateFolderAsync(directory.Name, PrefHelper.PHPSessionId, parentHash, 3);
                // When neither lookup gives a folder, this folder is skipped. Its subfolders have
                // not been queued yet, so its whole branch is left out.
                if (folder == null)
                {
                    Log.Error(TAG, "Could not create the remote folder for {0}", directory.Path);
                    continue;
                }

                // A folder that was on the server already keeps the files it holds under the same name.
                var remoteFiles = existed ? await folder.GetChildrenAsync(PrefHelper.PHPSessionId) : new List<Item>();
                // A null listing counts as an empty folder.
                foreach (var file in await directory.ListFilesAsync() ?? new Java.IO.File[0])
                {
                    if (file.IsDirectory)
                    {
                        // Each subfolder takes this folder's remote hash as its parent and is
                        // handled after the folders already waiting in the queue.
                        folders.Enqueue(new KeyValuePair<Java.IO.File, string>(file, folder.Hash));
                        continue;
                    }

                    Uri uri = Uri.FromFile(file);
                    // Only files are matched by name, never folders. A match is recorded as
                    // already synced instead of being uploaded, and the contents are not compared.
                    Item remote = remoteFiles.Find(r => r is File && r.Name == file.Name);
                    if (remote != null)
                    {
                        using (DatabaseConnection dbCon = new DatabaseConnection())
                        {
                            // LastSyncTime is set to the current UTC time, so the file counts as
                            // synced as of this walk.
                            dbCon.SaveItem(new SyncFile { Path = uri.Path, FolderHash = folder.Hash, FileHash = remote.Hash, LastSyncTime = DateTime.UtcNow });
                        }
                        continue;
                    }
                    UploadingFile item = GetFileFromUri(uri, folder.Hash);
                    uploadQueue.Enqueue(new QueueItem(uri, item));
                    FileEnqueued?.Invoke(this, item);
                }

                // In a sync upload each folder, the root and every subfolder alike, gets its own
                // row, event and watcher; a plain upload skips all three.
                if (sync)
                {
                    string localPath = directory.CanonicalPath;
                    using (DatabaseConnection dbCon = new DatabaseConnection())
                    {
                        dbCon.SaveItem(new SyncFolder(localPath, folder.Hash, parentHash));
                    }

                    // SyncAction.None is used because the args report a folder, not a file change.
                    // Listeners tell a folder that was already on the server from a new one by
                    // which event fires.
                    var args = new ItemEventArgs(folder.Hash, parentHash, localPath, folder.Name, SyncAction.None);
                    (existed ? SyncFolderEnabled : SyncFolderCreated)?.Invoke(this, args);

                    // One FolderSyncService start is needed per folder, because a FolderObserver
                    // watches only one folder and not its subfolders.
                    Intent watch = new Intent(this, typeof(FolderSyncService));
                    watch.SetAction(FolderSyncService.IntentActionStartWatching);
                    watch.PutExtra("lv.torvovio.extra.FOLDER_PATH", localPath);
                    watch.PutExtra("lv.torvovio.extra.FOLDER_HASH", folder.Hash);
                    StartService(watch);
                }
            }

            // Cancelled once, after the whole tree has been walked, whether or not any folder
            // failed.
            notifManager.Cancel(CREATE_FOLDER_NOTIFICATION_ID);
        }
    }
}
