/*
 * Runs as an Android started service that uploads files queued through intents. OnStartCommand
 * turns each intent action into queue changes: it enqueues one file, several files from ClipData
 * or a folder, cancels, retries or drops failed items, or continues after a network wait. It then
 * starts uploadFilesTask unless that task is running or faulted. The task runs UploadFilesWrapper,
 * which awaits UploadFiles again after each network drop, writes the final notification and stops
 * the service unless failed items or a network timeout remain. The queues, the current item and
 * the uploaded list are static, so other code follows progress through the static properties and
 * events, and OnCreate must run before any start command.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using lv.torvovio.shared;
using lv.torvovio.shared.DB;
using lv.torvovio.shared.models;
using Newtonsoft.Json;
using IJavaObject = Android.Runtime.IJavaObject;
using Android.Webkit;
using Java.Util.Concurrent;

using String = System.String;
using Android.Graphics.Drawables.Shapes;
using Android.Graphics.Drawables;
using Android.Support.V4.App;
using StringBuilder = System.Text.StringBuilder;
using Android.Provider;
using Uri = Android.Net.Uri;
using MimeTypeMap = lv.torvovio.shared.MimeTypeMap;
using Android.Database;
using Exception = System.Exception;

namespace lv.torvovio.android
{
    [Service(Enabled = true)]
    public partial class UploadService : Service
    {
        /// <summary>
        /// Android log tag for every Log call in the service.
        /// </summary>
        private const string TAG = "UploadService";
        /// <summary>
        /// Id 0 is shared by the progress notification and its final summary, so each Notify
        /// replaces the previous one. The size-limit notice uses id 1 so it stays separate.
        /// </summary>
        private const int NOTIFICATION_ID = 0;
        private const int FILE_SIZE_NOTIFICATION_ID = 1;
        private const int CREATE_FOLDER_NOTIFICATION_ID = 2;

        /// <summary>
        /// OnStartCommand switches on these actions. The notifications built here send the cancel,
        /// retry-failed, cancel-failed and continue actions back to this service.
        /// </summary>
        public const string IntentActionUpload = "lv.torvovio.UPLOAD";
        public const string IntentActionUploadMultiple = "lv.torvovio.UPLOAD_MULTIPLE";
        public const string IntentActionUploadFolder = "lv.torvovio.UPLOAD_FOLDER";
        public const string IntentActionCancel = "lv.torvovio.CANCEL";
        public const string IntentActionCancelSingle = "lv.torvovio.CANCEL_SINGLE";
        public const string IntentActionRetryFailedUploads = "lv.torvovio.RESTART_FAILED_UPLOADS";
        public const string IntentActionCancelFailedUploads = "lv.torvovio.CANCEL_FAILED_UPLOADS";
        public const string IntentActionContinueUpload = "lv.torvovio.CONTINUE_UPLOAD";

        /// <summary>
        /// The auto-upload flag puts the file into automaticUploads in EnqueueFile. The sync flag
        /// is copied into syncUpload.
        /// </summary>
        public const string IntentExtraAutoUpload = "lv.torvovio.extra.AUTO_UPLOAD";
        public const string IntentExtraSyncUpload = "lv.torvovio.extra.SYNC_UPLOAD";

        /// <summary>
        /// Result of one upload pass. NetworkLost makes UploadFilesWrapper loop again.
        /// HasFailedUploads and TimedOutWaitingForNetwork leave the service running after the pass
        /// ends.
        /// </summary>
        private enum UploadStatus
        {
            Ok,
            NetworkLost,
            Error,
            TimedOutWaitingForNetwork,
            HasFailedUploads,
            UploadCancelled
        }

        /// <summary>
        /// Created in OnCreate. Cancel is called both for cancel-all and for cancelling the item
        /// being uploaded now.
        /// </summary>
        private CancellationTokenSource cts;
        /// <summary>
        /// Static so the public properties can expose it without a service instance. It is replaced
        /// in OnCreate and when failed items are retried.
        /// </summary>
        private static UploadQueue uploadQueue;
        private static UploadQueue failedUploads;
        /// <summary>
        /// Item being sent right now. It is set to null after a network loss and when a run ends.
        /// </summary>
        private static QueueItem currentUpload;
        /// <summary>
        /// Created cold with new Task&lt;Task&gt;, so nothing runs until Start is called. The outer
        /// task completes once UploadFilesWrapper reaches its first await and hands back its inner
        /// task, so for most of a run its status is already RanToCompletion.
        /// </summary>
        private Task uploadFilesTask;
        private NotificationManager notifManager;
        private NotificationCompat.Builder notifBuilder;
        private string notifTitle;
        /// <summary>
        /// Set only by the cancel-all action, together with cts.Cancel. Cancelling just the current
        /// item cancels cts without setting this flag.
        /// </summary>
        private bool shouldCancelAll = false;
        /// <summary>
        /// Files finished in the current run, in finishing order. It feeds the "done/total" text
        /// and the inbox lines, and is cleared when failed items are retried.
        /// </summary>
        private static List<File> recentlyUploaded;
        /// <summary>
        /// Files enqueued with the auto-upload extra. Files from EnqueueMultipleFiles are never
        /// added here.
        /// </summary>
        private static HashSet<File> automaticUploads;
        private bool syncUpload;

        /// <summary>
        /// Set to true right after a start attempt and to false when UploadFilesWrapper ends.
        /// OnStartCommand reads it to decide between building a new task and merging retried items
        /// into a running run.
        /// </summary>
        private static bool uploadInProgress;
        public static bool UploadInProgress => uploadInProgress;
        /// <summary>
        /// Returns null whenever no item is being uploaded.
        /// </summary>
        public static UploadingFile CurrentUpload => currentUpload == null ? null : currentUpload.Item;
        public static UploadQueue UploadQueue => uploadQueue;
        public static UploadQueue FailedUploads => failedUploads;

        /// <summary>
        /// Builds all shared state before the first start command. Because the queues and lists are
        /// static, each new service instance starts them empty again.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();

            notifManager = NotificationManager.FromContext(this);
            PrepareNotification();
            uploadQueue = new UploadQueue();
            failedUploads = new UploadQueue();
            // Not started here; the first OnStartCommand that reaches the start block starts it.
            uploadFilesTask = new Task<Task>(UploadFilesWrapper);
            recentlyUploaded = new List<File>();
            automaticUploads = new HashSet<File>();
            cts = new CancellationTokenSource();
        }

        /// <summary>
        /// Every path returns Sticky, so the system may restart the service after killing it.
        /// </summary>
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // A sticky restart delivers a null intent. Nothing is queued then and the task is not
            // started.
            if (intent == null)
            {
                return StartCommandResult.Sticky;
            }

            // This is read on every start command that enqueues files, so the value from the latest
            // of them decides whether each later successful upload is also saved as a SyncFile.
            if (intent.Action == IntentActionUpload || intent.Action == IntentActionUploadFolder || intent.Action == IntentActionUploadMultiple)
                syncUpload = intent.GetBooleanExtra(IntentExtraSyncUpload, false);

            // A run that ended with failed uploads or a network timeout leaves the service running
            // with its task finished, so what comes next gets a new task and notification builder.
            if (!uploadInProgress && uploadFilesTask.Status == TaskStatus.RanToCompletion)
            {
                PrepareNotification();
                uploadFilesTask = new Task<Task>(UploadFilesWrapper);
            }

            switch (intent.Action)
            {
                case IntentActionUpload:
                    EnqueueFile(intent);
                    break;
                // Enqueuing a folder is asynchronous, so starting the task moves into a
                // continuation that runs after EnqueueFolderAsync finishes. The method returns
                // early and skips the shared start block below.
                case IntentActionUploadFolder:
                    EnqueueFolderAsync(intent).ContinueWith(arg =>
                    {
                        if (uploadFilesTask.Status != TaskStatus.Running && uploadFilesTask.Status != TaskStatus.Faulted)
                        {
                            Log.Info(TAG, "Starting task after folder has been enqueued");

                            try
                            {
                                uploadFilesTask.Start();
                            }
                            catch (Exception e)
                            {
                                Log.Error(TAG, e.Message);
                                Log.Error(TAG, e.StackTrace);
                            }
                            
                            // This is set even when Start threw, which keeps later start commands
                            // from building a new task.
                            uploadInProgress = true;
                            UploadStarted?.Invoke(this, EventArgs.Empty);
                        }
                    });

                    return StartCommandResult.Sticky;
                case IntentActionUploadMultiple:
                    EnqueueMultipleFiles(intent);
                    break;
                case IntentActionCancel:
                    // The running pass observes cts. Nothing is removed from the queues here.
                    shouldCancelAll = true;
                    cts.Cancel();
                    return StartCommandResult.Sticky;
                case IntentActionCancelSingle:
                    // CancelUpload throws ArgumentNullException when either extra is null or
                    // empty, and nothing here catches it.
                    string filename = intent.GetStringExtra("lv.torvovio.extra.FILE_NAME");
                    string folderHash = intent.GetStringExtra("lv.torvovio.extra.FOLDER_HASH");
                    CancelUpload(filename, folderHash);
                    return StartCommandResult.Sticky;
                case IntentActionRetryFailedUploads:
                    // A run still going puts the failed items back in front of its own queue.
                    if (uploadInProgress)
                    {
                        foreach (QueueItem item in failedUploads)
                        {
                            uploadQueue.AddInFront(item);
                            FileUploadRestart?.Invoke(this, item.Item);
                        }
                        // A new empty queue replaces the old one, so the FailedUploads property
                        // reads empty from now on.
                        failedUploads = new UploadQueue();
                        return StartCommandResult.Sticky;
                    }

                    // With no run going, the failed queue itself becomes the work queue and the
                    // run state is reset. The recently uploaded list is cleared so the summary
                    // counts only this retry, and the new task is started by the block below.
                    uploadQueue = failedUploads;
                    failedUploads = new UploadQueue();
                    currentUpload = null;
                    recentlyUploaded.Clear();
                    uploadFilesTask = new Task<Task>(UploadFilesWrapper);

                    foreach (QueueItem item in uploadQueue)
                    {
                        FileUploadRestart?.Invoke(this, item.Item);
                    }

                    break;
                case IntentActionCancelFailedUploads:
                    // The summary notification is removed first. Then FileUploadCanceled fires for
                    // each failed item, and the service stops without starting a task.
                    notifManager.Cancel(NOTIFICATION_ID);
                    CancelFailedUploads();
                    StopSelf();
                    Dispose();
                    return StartCommandResult.Sticky;
                case IntentActionContinueUpload:
                    // While offline, only a toast is shown and the queue left by the timed-out run
                    // stays as it is for a later tap.
                    if (!NetworkHelper.IsConnected)
                    {
                        Toast.MakeText(this, Resource.String.noInternetConnection, ToastLength.Short).Show();
                        return StartCommandResult.Sticky;
                    }

                    // The old builder had its actions cleared and ongoing turned off by
                    // FinalizeNotification, so a new one is made before uploading resumes.
                    PrepareNotification();
                    uploadFilesTask = new Task<Task>(UploadFilesWrapper);
                    break;
            }


            // When a run is already going, uploadFilesTask is usually RanToCompletion, not
            // Running. Start then throws InvalidOperationException, which the catch only logs, so
            // no second task is started.
            if (uploadFilesTask.Status != TaskStatus.Running && uploadFilesTask.Status != TaskStatus.Faulted)
            {
                Log.Info(TAG, "Starting task");
                try
                {
                    uploadFilesTask.Start();
                }
                catch (Exception e)
                {
                    Log.Error(TAG, e.Message);
                    Log.Error(TAG, e.StackTrace);
                }
                
                uploadInProgress = true;
                UploadStarted?.Invoke(this, EventArgs.Empty);
            }

            return StartCommandResult.Sticky;
        }

        /// <summary>
        /// Returns null, so the service cannot be bound. Clients use the static members and events
        /// instead.
        /// </summary>
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        /// <summary>
        /// Records one finished item. A RecentUpload row is saved and the file is appended to
        /// recentlyUploaded. When syncUpload is on, a SyncFile is also saved, keyed by the local
        /// Uri path and the folder and file hashes, with LastSyncTime in UTC. FileUploaded fires
        /// only after the connection has been disposed.
        /// </summary>
        private void OnSuccessfulUpload(QueueItem item)
        {
            using (DatabaseConnection dbCon = new DatabaseConnection())
            {
                dbCon.SaveItem(new RecentUpload(item.Item));
                recentlyUploaded.Add(item.Item);

                if (syncUpload)
                {
                    SyncFile file = new SyncFile
                    {
                        Path = item.Uri.Path,
                        FolderHash = item.Item.Parent.Hash,
                        FileHash = item.Item.Hash,
                        LastSyncTime = DateTime.UtcNow
                    };

                    dbCon.SaveItem(file);
                }
            }

            FileUploaded?.Invoke(this, item.Item);
        }

        /// <summary>
        /// Runs upload passes until one ends with a status other than NetworkLost. For example, if
        /// the network drops at 40%, the item goes back to the front of the queue and the loop
        /// checks the connection once a second. If it is back after 3 seconds, the status is reset
        /// to NetworkLost and UploadFiles runs again. After 15 offline checks, the loop ends with
        /// TimedOutWaitingForNetwork.
        /// </summary>
        private async Task UploadFilesWrapper()
        {
            UploadStatus status;
            do
            {
                status = await UploadFiles();

                Android.Util.Log.Debug(TAG, "File upload task result: {0}", status);

                // An Error raised while the device is offline is handled the same as a lost
                // network.
                if (status == UploadStatus.NetworkLost || (status == UploadStatus.Error && !NetworkHelper.IsConnected))
                {
                    // An item below 100% is requeued in front. At 100% all data has been sent, so
                    // it is counted as uploaded and its file info is completed if still needed.
                    if (currentUpload.Item.Percentage < 100)
                    {
                        uploadQueue.AddInFront(currentUpload);
                    }
                    else
                    {
                        recentlyUploaded.Add(currentUpload.Item);

                        if (currentUpload.Item.NeedsInfo)
                        {
                            await currentUpload.Item.CompleteFileInfoAsync(PrefHelper.PHPSessionId);
                        }
                    }

                    currentUpload = null;
                    // Thread.Sleep blocks the thread running this continuation for up to 15
                    // seconds.
                    int counter = 0;
                    do
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(1));
                        counter++;
                    }
                    while (NetworkHelper.IsConnected == false && counter < 15);

                    // After fifteen checks the counter is 15 even if the last check found the
                    // network back, so that case also counts as a timeout.
                    if (counter >= 15)
                    {
                        status = UploadStatus.TimedOutWaitingForNetwork;
                    }
                    else
                    {
                        // Setting NetworkLost again makes the outer loop run another pass.
                        status = UploadStatus.NetworkLost;
                    }
                }
            }
            while (status == UploadStatus.NetworkLost);

            // This runs before any state is cleared because it reads recentlyUploaded and
            // uploadQueue.BeginingCount.
            FinalizeNotification(status);

            uploadInProgress = false;
            currentUpload = null;

            UploadEnded?.Invoke(this, EventArgs.Empty);

            // After failed uploads or a network timeout, the queue is kept and the service keeps
            // running so the notification's retry or continue action can resume it. Any other
            // status clears the queue and stops the service.
            if (status != UploadStatus.HasFailedUploads && status != UploadStatus.TimedOutWaitingForNetwork)
            {
                uploadQueue.Clear();
                this.StopSelf();
            }
        }

        /// <summary>
        /// Applies the same network-loss rules as UploadFilesWrapper, synchronously and without
        /// returning a status. An item at 100% also gets a RecentUpload row saved, and its file
        /// info is completed on a background Task.Run that nothing awaits. Only that branch clears
        /// currentUpload and waits up to 15 seconds for the network.
        /// </summary>
        private void HandleUploadResult(UploadStatus status)
        {
            if (status == UploadStatus.NetworkLost || (status == UploadStatus.Error && !NetworkHelper.IsConnected))
            {
                if (currentUpload.Item.Percentage < 100)
                {
                    uploadQueue.AddInFront(currentUpload);
                }
                else
                {
                    recentlyUploaded.Add(currentUpload.Item);

                    using (DatabaseConnection dbCon = new DatabaseConnection())
                    {
                        dbCon.SaveItem(new RecentUpload(currentUpload.Item));
                    }

                    if (currentUpload.Item.NeedsInfo)
                    {
                        UploadingFile uploaded = currentUpload.Item;
                        Task.Run(async () => await uploaded.CompleteFileInfoAsync(PrefHelper.PHPSessionId));
                    }

                    currentUpload = null;
                    int counter = 0;
                    do
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(1));
                        counter++;
                    }
                    while (NetworkHelper.IsConnected == false && counter < 15);
                }
            }
        }

        /// <summary>
        /// The notification's maximum is 100, so percentage is read as 0–100. currentUpload must be
        /// set, because it is the sender of UploadProgressMade.
        /// </summary>
        private void OnUploadProgress(int percentage)
        {
            notifBuilder.SetProgress(100, percentage, false);
            notifManager.Notify(NOTIFICATION_ID, notifBuilder.Build());
            UploadProgressMade?.Invoke(currentUpload.Item, percentage);
        }

        /// <summary>
        /// Turns the progress notification into a dismissable summary under the same id. Clearing
        /// MActions removes the Cancel action. The text is "uploaded/total" plus a singular or
        /// plural word; for example, 3 of 5 gives "3/5 " and the plural string. Error has no case
        /// below, so it shows only this count.
        /// </summary>
        private void FinalizeNotification(UploadStatus status)
        {
            notifBuilder.SetProgress(0, 0, false);
            notifBuilder.SetOngoing(false);
            notifBuilder.MActions.Clear();

            StringBuilder sb = new StringBuilder(recentlyUploaded.Count.ToString()).Append("/")
                                                                                   .Append(uploadQueue.BeginingCount.ToString()).Append(" ");
            // The singular form is used only when exactly one file was uploaded, so 0 also takes
            // the plural.
            if (recentlyUploaded.Count == 1)
            {

                sb.Append(Application.Context.GetString(Resource.String.fileUploadSingular));
            }
            else
            {
                sb.Append(Application.Context.GetString(Resource.String.fileUploadPlural));
            }
            
            notifBuilder.SetContentText(sb.ToString());


            switch (status)
            {
                case UploadStatus.Ok:
                    notifBuilder.SetContentTitle(GetString(Resource.String.uploadCompleted));
                    SetNotificationInboxStyle();
                    break;
                case UploadStatus.HasFailedUploads:
                    notifBuilder.SetContentTitle(GetString(Resource.String.uploadCompleted));
                    SetNotificationInboxStyle();

                    Intent retryIntent = new Intent(Application.Context, typeof(UploadService));
                    retryIntent.SetAction(IntentActionRetryFailedUploads);
                    // Request codes 1 and 2 keep the retry and cancel pending intents apart. With
                    // UpdateCurrent, each new summary replaces their extras.
                    PendingIntent retryFailed = PendingIntent.GetService(Application.Context, 1, retryIntent, PendingIntentFlags.UpdateCurrent);
                    notifBuilder.AddAction(Resource.Drawable.ic_new_upload, GetString(Resource.String.RetryFailedUploads), retryFailed);
                    notifBuilder.SetAutoCancel(false);

                    Intent cancelFailed = new Intent(Application.Context, typeof(UploadService));
                    cancelFailed.SetAction(IntentActionCancelFailedUploads);
                    PendingIntent cancelPI = PendingIntent.GetService(Application.Context, 2, cancelFailed, PendingIntentFlags.UpdateCurrent);
                    notifBuilder.AddAction(Resource.Drawable.ic_menu_close_clear_cancel, GetString(Resource.String.cancel), cancelPI);
                    // The cancel intent is also the delete intent, so swiping the summary away
                    // drops the failed items and stops the service. AutoCancel false keeps the
                    // summary after a tap.
                    notifBuilder.SetDeleteIntent(cancelPI);

                    break;
                case UploadStatus.UploadCancelled:
                    notifBuilder.SetContentTitle(GetString(Resource.String.uploadCancelled));
                    SetNotificationInboxStyle();
                    break;
                case UploadStatus.TimedOutWaitingForNetwork:

                    Intent continueIntent = new Intent(Application.Context, typeof(UploadService));
                    continueIntent.SetAction(IntentActionContinueUpload);
                    // CancelCurrent throws away any earlier continue intent and creates a new one
                    // each time the wait times out.
                    PendingIntent contPI = PendingIntent.GetService(Application.Context, 0, continueIntent, PendingIntentFlags.CancelCurrent);
                    notifBuilder.SetContentTitle(Resources.GetString(Resource.String.networkWait));
                    notifBuilder.AddAction(Resource.Drawable.ic_new_upload, GetString(Resource.String.RetryFailedUploads), contPI);
                    break;
            }

            notifManager.Notify(NOTIFICATION_ID, notifBuilder.Build());
        }

        /// <summary>
        /// Lists up to seven of the newest names, newest first. For example, with 10 uploads it
        /// shows entries 9 down to 3 and the summary "+ 3" followed by the "more" string. With none
        /// uploaded, it overwrites the content text with "0" and the plural word.
        /// </summary>
        private void SetNotificationInboxStyle()
        {
            if (recentlyUploaded.Count > 0)
            {
                NotificationCompat.InboxStyle inboxStyle = new NotificationCompat.InboxStyle(notifBuilder);
                for (int i = 1; i <= 7; i++)
                {
                    if (i > recentlyUploaded.Count)
                    {
                        break;
                    }
                    inboxStyle.AddLine(recentlyUploaded[recentlyUploaded.Count - i].Name);
                }

                if (recentlyUploaded.Count > 7)
                {
                    inboxStyle.SetSummaryText($"+ {recentlyUploaded.Count - 7} {GetString(Resource.String.notificationsMore)}");
                }

                notifBuilder.SetStyle(inboxStyle);
            }
            else
            {
                notifBuilder.SetContentText($"0 {GetString(Resource.String.fileUploadPlural)}");
            }
        }

        /// <summary>
        /// Takes the file Uri from ExtraStream and the target folder from the folder-hash extra.
        /// GetFileFromUri throws when either is missing, and the exception leaves OnStartCommand
        /// before anything is queued.
        /// </summary>
        private void EnqueueFile(Intent intent)
        {
            Uri fileUri = (Uri)intent.GetParcelableExtra(Intent.ExtraStream);
            string folderHash = intent.GetStringExtra("lv.torvovio.extra.FOLDER_HASH");
            UploadingFile file = GetFileFromUri(fileUri, folderHash);

            uploadQueue.Enqueue(new QueueItem(fileUri, file));

            if (intent.GetBooleanExtra(IntentExtraAutoUpload, false))
            {
                automaticUploads.Add(file);
            }

            FileEnqueued?.Invoke(this, file);
        }

        /// <summary>
        /// Counts every nested directory breadth-first, not counting the root. For example, a root
        /// holding a and b, where a holds c, gives 3. Any exception during listing returns 0
        /// instead of a partial count, and a non-directory also returns 0.
        /// </summary>
        private async Task<int> CountSubfolders(Java.IO.File directory)
        {
            if (!directory.IsDirectory) return 0;

            int counter = 0;
            Queue<Java.IO.File> directoriesToProcess = new Queue<Java.IO.File>();
            directoriesToProcess.Enqueue(directory);

            try
            {
                do
                {
                    var subdir = directoriesToProcess.Dequeue();

                    foreach (var subfile in await subdir.ListFilesAsync())
                    {
                        if (subfile.IsDirectory)
                        {
                            counter++;
                            directoriesToProcess.Enqueue(subfile);
                        }
                    }
                }
                while (directoriesToProcess.Count > 0);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return 0;
            }

            return counter;
        }

        /// <summary>
        /// A null intent, missing ClipData or zero items queues nothing. Each clip item's text,
        /// when present, overrides the intent-wide folder hash for that item.
        /// </summary>
        private void EnqueueMultipleFiles(Intent intent)
        {
            if (intent?.ClipData == null || intent.ClipData.ItemCount == 0)
            {
                return;
            }

            string folderHash = intent.GetStringExtra("lv.torvovio.extra.FOLDER_HASH");

            ClipData clip = intent.ClipData;
            for (int i = 0; i < clip.ItemCount; i++)
            {
                ClipData.Item item = clip.GetItemAt(i);
                UploadingFile file = GetFileFromUri(item.Uri, (item.Text ?? folderHash));
                uploadQueue.Enqueue(new QueueItem(item.Uri, file));

                FileEnqueued?.Invoke(this, file);
            }
        }

        /// <summary>
        /// First asks the ContentResolver for the display name and size. If it returns no row, it
        /// falls back to a Java.IO.File on the Uri path. Throws on a null Uri or an empty folder
        /// hash. The MIME type comes from the file name alone.
        /// </summary>
        private UploadingFile GetFileFromUri(Uri uri, string folderHash)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }
            if (string.IsNullOrEmpty(folderHash))
                throw new ArgumentNullException(nameof(folderHash), "Folder hash was either null, or empty");

            string filename = "file";
            long? size = null;

            ICursor cursor = Application.Context.ContentResolver.Query(uri, null, null, null, null);
            if (cursor != null && cursor.MoveToFirst())
            {
                filename = cursor.GetString(cursor.GetColumnIndex(OpenableColumns.DisplayName));
                size = cursor.GetLong(cursor.GetColumnIndex(OpenableColumns.Size));
            }
            else
            {
                var file = new Java.IO.File(uri.Path);
                filename = file.Name;
                size = file.Length();
            }
            // The cursor is closed on both paths, and skipped when Query returned null.
            cursor?.Close();

            if (size == null)
            {
                throw new System.Exception("Could not get file size from the Uri");
            }

            // The parent Folder is built from the hash alone, which is what the cancel lookups
            // compare against.
            Folder folder = new FolderBuilder().Hash(folderHash).Build();

            return new UploadingFileBuilder().Name(filename).Size(size.Value).Parent(folder).MimeType(MimeTypeMap.GetMimeType(filename)).Build();
        }

        /// <summary>
        /// Builds a new ongoing progress notification that cannot be swiped away. Tapping it opens
        /// MainActivity with SHOW_CURRENT_UPLOADS, and it carries a Cancel action that sends
        /// IntentActionCancel. notifTitle is stored here but not applied to the builder.
        /// </summary>
        private void PrepareNotification()
        {
            notifBuilder = new NotificationCompat.Builder(this);
            notifBuilder.SetSmallIcon(Resource.Drawable.ic_stat_notify_)
                .SetProgress(0, 100, false);

            Intent intent = new Intent(Application.Context, typeof(MainActivity));
            intent.PutExtra("SHOW_CURRENT_UPLOADS", true);

            PendingIntent pendingIntent = PendingIntent.GetActivity(Application.Context, 0, intent, PendingIntentFlags.UpdateCurrent);
            notifBuilder.SetContentIntent(pendingIntent);

            notifBuilder.SetOngoing(true);

            notifTitle = Application.Context.GetString(Resource.String.isUploading);

            Intent cancel = new Intent(this, typeof(UploadService));
            cancel.SetAction(IntentActionCancel);
            notifBuilder.AddAction(Resource.Drawable.ic_menu_close_clear_cancel, Resources.GetString(Resource.String.cancel), PendingIntent.GetService(this, 0, cancel, PendingIntentFlags.UpdateCurrent));
        }

        /// <summary>
        /// Being static, these events keep their subscribers alive until they unsubscribe, and they
        /// are raised from whichever thread the upload code runs on.
        /// </summary>
        public static event EventHandler UploadStarted;
        public static event EventHandler<UploadingFile> FileEnqueued;

        public static event EventHandler<UploadingFile> FileUploadError;
        public static event EventHandler<string> FileNotFound;
        public static event UploadProgressMadeEventHandler UploadProgressMade;
        public static event EventHandler<UploadingFile> FileUploaded;
        public static event EventHandler<File> FileUploadCanceled;
        public static event EventHandler<UploadingFile> FileUploadRestart;
        public static event EventHandler<ItemEventArgs> SyncFolderCreated;
        public static event EventHandler<ItemEventArgs> SyncFolderEnabled;
        public static event EventHandler UploadEnded;

        /// <summary>
        /// Posts an auto-cancelling notice under id 1. Tapping it opens the link string from
        /// resources with ActionView.
        /// </summary>
        private void MakeFileSizeNotification()
        {
            Intent supportPageIntent = new Intent(Intent.ActionView);
            supportPageIntent.SetData(Uri.Parse(this.Resources.GetString(Resource.String.SyncUploadLimitLink)));

            PendingIntent pending = PendingIntent.GetActivity(this, 4, supportPageIntent, PendingIntentFlags.UpdateCurrent);

            Notification notification = new Notification.Builder(this)
                .SetContentTitle(this.Resources.GetString(Resource.String.syncTooBigTitle))
                .SetContentText(this.Resources.GetString(Resource.String.syncTooBigText))
                .SetSmallIcon(Resource.Drawable.ic_stat_notify_)
                .SetContentIntent(pending)
                .SetAutoCancel(true)
                .Build();

            NotificationManager.FromContext(this).Notify(FILE_SIZE_NOTIFICATION_ID, notification);
        }

        /// <summary>
        /// Looks for a match by file name and folder hash in a fixed order. The current item is
        /// cancelled through cts. Otherwise a queued item, then a failed item, is removed and
        /// FileUploadCanceled fires. The loops keep the last match, so only one entry is removed,
        /// and nothing happens when no entry matches.
        /// </summary>
        private void CancelUpload(string filename, string folderHash)
        {
            if (String.IsNullOrEmpty(filename))
                throw new ArgumentNullException(nameof(filename), "Must provide file name");

            if (String.IsNullOrEmpty(folderHash))
                throw new ArgumentNullException(nameof(folderHash), "Must provide folder hash");

            if (currentUpload?.Item?.Name == filename && currentUpload?.Item?.Parent?.Hash == folderHash)
            {
                cts.Cancel();
                return;
            }

            QueueItem item = null;
            foreach (QueueItem file in uploadQueue)
            {
                if (file.Item.Name == filename && file.Item.Parent.Hash == folderHash)
                {
                    item = file;
                }
            }

            if (item != null)
            {
                uploadQueue.RemoveItem(item);
                FileUploadCanceled?.Invoke(this, item.Item);
                return;
            }

            foreach (QueueItem file in failedUploads)
            {
                if (file.Item.Name == filename && file.Item.Parent.Hash == folderHash)
                {
                    item = file;
                }
            }

            if (item != null)
            {
                failedUploads.RemoveItem(item);
                FileUploadCanceled?.Invoke(this, item.Item);
            }
        }

        /// <summary>
        /// Every failed item raises FileUploadCanceled before the queue is cleared, so listeners
        /// can still see each item.
        /// </summary>
        private void CancelFailedUploads()
        {
            foreach (QueueItem item in failedUploads)
            {
                FileUploadCanceled?.Invoke(this, item.Item);
            }

            failedUploads.Clear();
        }

        /// <summary>
        /// Falls back to the generic shared-file string when no upload is current.
        /// </summary>
        void DisplayUploadedToastMessage()
        {
            Context context = Application.Context;
            string message = $"{currentUpload?.Item?.Name ?? GetString(Resource.String.sharedFile)} {GetString(Resource.String.wasUploaded)}";
            Toast.MakeText(context, message, ToastLength.Long).Show();
        }

        /// <summary>
        /// Unlike the method above, this reads currentUpload.Item directly, so an upload must be
        /// current when it is called.
        /// </summary>
        void DisplayUploadedToastMessage2()
        {
            Context context = Application.Context;
            string message = $"{currentUpload.Item.Name} {this.Resources.GetString(Resource.String.wasUploaded)}";
            Toast.MakeText(context, message, ToastLength.Long).Show();
        }
    }
}
