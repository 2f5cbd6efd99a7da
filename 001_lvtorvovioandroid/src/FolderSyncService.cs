/*
 * Watches synchronised local folders and mirrors their changes to a remote store. On creation it
 * builds a FolderObserver for every stored SyncFolder row. Each observer raises SyncEvent, which
 * HandleObserverAction routes to Create, Delete, Modify or DeleteSelf. Start intents add a watched
 * folder, disable sync for a folder tree, or run a manual sync that compares what is on disk with
 * the stored rows. Static flags and events let other code read state and hear results without a
 * service instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Java.IO;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using lv.torvovio.shared;
using lv.torvovio.shared.DB;
using lv.torvovio.shared.models;
using Xamarin.Forms;

namespace lv.torvovio.android
{
    [Service]
    public class FolderSyncService : Service
    {
        private const string  TAG           = "FolderSyncService";
        /// <summary>
        /// Action strings that OnStartCommand switches on; a sender sets one of these as the
        /// intent's action.
        /// </summary>
        public  const string  IntentActionStartWatching = "lv.torvovio.START_WATCHING";
        public  const string  IntentActionDisableSync   = "lv.torvovio.DISABLE_SYNC";
        public  const string  IntentActionManualSync    = "lv.torvovio.MANUAL_SYNC";
        /// <summary>
        /// Extras read by the disable and manual-sync branches. When absent, RECURSIVE defaults to
        /// true and SHOW_TOASTS defaults to false.
        /// </summary>
        public  const string  IntentExtraRecursive   = "lv.torvovio.extra.RECURSIVE";
        public  const string  IntentExtraShowToasts  = "lv.torvovio.extra.SHOW_TOASTS";
        /// <summary>
        /// Set true at the end of OnStartCommand and false in OnDestroy. Because it is static,
        /// Running reports it without a bound instance.
        /// </summary>
        private static bool   running = false;
        private static bool   manualSyncInProgress      = false;

        /// <summary>
        /// Holds one observer per watched folder. Entries are added in OnCreate, OnStartCommand and
        /// Create, removed on disable or DeleteSelf, and all are stopped in OnDestroy.
        /// </summary>
        private List<FolderObserver> observers;

        /// <summary>
        /// Static events raised after the service changes its records. SyncFolderDisabled fires
        /// once per deleted SyncFolder row, and FolderCreated fires after a remote folder is
        /// created and stored.
        /// </summary>
        public static event EventHandler<ItemEventArgs> SyncFolderDisabled;
        public static event EventHandler<ItemEventArgs> FolderCreated;
        public static event EventHandler<ItemEventArgs> FileDeleted;
        public static event EventHandler<ItemEventArgs> FolderDeleted;

        public FolderSyncService() {}

        public static bool Running {
            get
            {
                return running;
            }
        }

        public static bool ManualSyncInProgress {
            get
            {
                return manualSyncInProgress;
            }
        }

        /// <summary>
        /// True when an upload may start: with the Wi-Fi-only preference on, only a Wi-Fi
        /// connection counts; otherwise any connection does. Create and both Modify overloads
        /// return early when this is false and record nothing, so a later manual sync compares the
        /// same state again.
        /// </summary>
        public static bool CanUploadNow {
            get {
                if (PrefHelper.SyncOnlyViaWiFi)
                    return NetworkHelper.IsWifiConnected;
                else
                    return NetworkHelper.IsConnected;
            }
        }

        /// <summary>
        /// Rebuilds the observer list from the database each time the service is created, so
        /// watching resumes whenever the system recreates the service.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();

            observers = new List<FolderObserver>();

            // Guarded so Init runs only once, whichever component of the app starts first.
            if (!Forms.IsInitialized)
                Forms.Init(this, null);

            using (var conn = new DatabaseConnection())
            {
                
                foreach(var folder in conn.Items<SyncFolder>())
                {
                    FolderObserver fo = new FolderObserver(folder.Path, folder.FolderHash);
                    // The handler is attached before StartWatching, so an event raised as soon as
                    // watching begins still reaches it.
                    fo.SyncEvent += HandleObserverAction;
                    observers.Add(fo);
                    fo.StartWatching();
                }
            }
        }

        /// <summary>
        /// Returning null means clients cannot bind; the service is driven only through start
        /// intents.
        /// </summary>
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        /// <summary>
        /// Dispatches on the intent's action. A null intent, which Android passes when it restarts
        /// a sticky service, falls to the default branch. Every path returns Sticky, so the system
        /// recreates the service after killing it.
        /// </summary>
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            string action = intent?.Action;
            switch (action)
            {
                case IntentActionStartWatching:
                    string folderPath = intent.GetStringExtra("lv.torvovio.extra.FOLDER_PATH");
                    // A missing path or hash ends the branch early, which also skips setting
                    // running below.
                    if (String.IsNullOrEmpty(folderPath)) return StartCommandResult.Sticky;

                    string folderHash = intent.GetStringExtra("lv.torvovio.extra.FOLDER_HASH");
                    if (String.IsNullOrEmpty(folderHash)) return StartCommandResult.Sticky;

                    FolderObserver fo = new FolderObserver(folderPath, folderHash);
                    observers.Add(fo);
                    fo.StartWatching();
                    fo.SyncEvent += HandleObserverAction;
                    break;
                case IntentActionDisableSync:
                    HandleIntentActionDisableSync(intent);
                    break;
                case IntentActionManualSync:
                    bool showToasts = intent.GetBooleanExtra(IntentExtraShowToasts, false);
                    string folderHashManualSync = intent.GetStringExtra("lv.torvovio.extra.FOLDER_HASH");
                    // The sync runs on a thread-pool task so OnStartCommand returns at once. With
                    // no folder hash, every SyncFolder is synced; otherwise only the matching
                    // folder is synced.
                    Task.Run(async () =>
                    {
                        if (String.IsNullOrEmpty(folderHashManualSync))
                            await ManualSync(showToasts);
                        else
                            await ManualSyncFolder(folderHashManualSync);
                    });
                    break;
                default:
                    break;
            }

            running = true;

            return StartCommandResult.Sticky;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            running = false;
            foreach (var fo in observers)
            {
                fo.StopWatching();
                fo.SyncEvent -= HandleObserverAction;
            }
        }

        /// <summary>
        /// Resolves the folder from the path extra, or failing that from the stored SyncFolder with
        /// the given hash. It then stops the matching observers and deletes the matching SyncFolder
        /// rows together with their SyncFile rows. A hash with no stored folder ends the method
        /// quietly, and an intent with neither extra throws.
        /// </summary>
        private void HandleIntentActionDisableSync(Intent i)
        {
            using (var conn = new DatabaseConnection())
            {
                var localPath = i.GetStringExtra("lv.torvovio.extra.FOLDER_PATH");
                Java.IO.File folder;
                if (localPath == null)
                {
                    var remoteFolderHash = i.GetStringExtra("lv.torvovio.extra.FOLDER_HASH");
                    if (remoteFolderHash == null)
                    {
                        throw new ArgumentNullException("FolderHash", "Either remote folder hash or local folder path must be passed via intent");
                    }

                    var fh = conn.Get<SyncFolder>(f => f.FolderHash == remoteFolderHash);

                    if (fh == null)
                        return;

                    folder = new Java.IO.File(fh.Path);
                }
                else
                {
                    folder = new Java.IO.File(localPath);
                }
                bool recursive = i.GetBooleanExtra(IntentExtraRecursive, true);

                // The same canonical path drives both the observer search and the database query
                // below.
                var folderObservers = FindObservers(folder.CanonicalPath, recursive);


                foreach (var f in folderObservers)
                {
                    f.StopWatching();
                    // Removing items from observers inside this loop works because FindAll
                    // returned a separate list.
                    observers.Remove(f);
                }

                Expression<Func<SyncFolder, bool>> query;
                string path = folder.CanonicalPath;
                // Example: for /sdcard/Photos, below is /sdcard/Photos/, so /sdcard/Photos/Trips
                // matches and /sdcard/Photos2 does not.
                string below = path + "/";

                // When recursive, the folder itself and every stored path below it are matched,
                // which is how subfolders are picked up; a sibling sharing the name's start is not.
                if (recursive)
                    query = x => x.Path == path || x.Path.StartsWith(below, StringComparison.Ordinal);
                else
                    query = x => x.Path == path;

                var subfolders = conn.Items<SyncFolder>(query);

                if (subfolders == null) return;

                foreach (var item in subfolders)
                {
                    conn.Delete(item);
                    // Each folder row is deleted together with every SyncFile row carrying its
                    // hash. The event then reports the folder's hash, parent hash and path, with
                    // no name.
                    conn.Delete<SyncFile>(x => x.FolderHash == item.FolderHash);
                    if (SyncFolderDisabled != null)
                    {
                        var a = new ItemEventArgs(item.FolderHash, item.ParentHash, item.Path, null, SyncAction.None);
                        SyncFolderDisabled(this, a);
                    }
                }
            }
        }

        /// <summary>
        /// Matches the folder itself or an ordinal prefix of it and a separator, the same rule as
        /// the recursive query above, so observers and database rows are chosen by the same path test.
        /// </summary>
        private List<FolderObserver> FindObservers(string path, bool includeSubfolders)
            => (includeSubfolders)
                    ? observers.FindAll(obj => obj.PathToWatch == path || obj.PathToWatch.StartsWith(path + "/", StringComparison.Ordinal))
                    : observers.FindAll(obj => obj.PathToWatch == path);

        /// <summary>
        /// Looks up the folder by hash in a short-lived connection, closed before the slower sync
        /// begins. An unknown hash does nothing.
        /// </summary>
        private async Task ManualSyncFolder(string folderHash)
        {
            SyncFolder folder;
            using (var conn = new DatabaseConnection())
            {
                folder = conn.Get<SyncFolder>(sf => sf.FolderHash == folderHash);
            }
            if (folder == null) return;
            await ManualSyncFolder(folder);
        }


        /// <summary>
        /// Compares one synced folder with its directory listing, one level deep. Stored files
        /// missing on disk are deleted remotely, and files changed after their LastSyncTime are
        /// re-uploaded. Stored subfolders missing on disk lose their row, and listed items with no
        /// matching row are created. Nested folders are reached because ManualSync walks every
        /// SyncFolder row.
        /// </summary>
        private async Task ManualSyncFolder(SyncFolder folder)
        {
            using (var conn = new DatabaseConnection())
            {
                var folderPath = new Java.IO.File(folder.Path);

                var localItems = await folderPath.ListFilesAsync();

                // A null listing ends the sync for this folder without changes.
                if (localItems == null) return;

                // Rows are loaded into lists up front. Matching uses exact equality with each
                // item's CanonicalPath, so a stored path in any other form never matches.
                var files = conn.Items<SyncFile>().Where(x => x.FolderHash == folder.FolderHash).ToList();
                var folders = conn.Items<SyncFolder>().Where(x => x.ParentHash == folder.FolderHash).ToList();

                foreach (var syncedFile in files)
                {
                    // SingleOrDefault throws if two listed items share one canonical path.
                    var localFile = localItems.SingleOrDefault(a => a.CanonicalPath == syncedFile.Path);
                    if (localFile == null)
                    {
                        await Delete(syncedFile.Path, folder.FolderHash);
                        continue;
                    }

                    // LastModified is in milliseconds since 1970-01-01 UTC; for example, 86400000
                    // gives 1970-01-02 00:00:00 UTC. A file changed after the stored LastSyncTime
                    // is sent for modification.
                    var lastmod = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(localFile.LastModified());
                    if (lastmod > syncedFile.LastSyncTime)
                    {
                        await Modify(syncedFile.Path, folder.FolderHash);
                    }
                }

                foreach (var syncedSubfolder in folders)
                {
                    var localFolder = localItems.SingleOrDefault(a => a.CanonicalPath == syncedSubfolder.Path);
                    if (localFolder == null)
                    {
                        await DeleteSelf(syncedSubfolder.Path, folder.FolderHash);
                    }
                }

                // Example: if the listing holds a.jpg and Sub and only a.jpg has a row, Create
                // runs for Sub alone. Create then decides between upload and remote folder by what
                // is on disk.
                foreach (var file in localItems)
                {
                    if (files.Any(a => a.Path == file.CanonicalPath) || folders.Any(a => a.Path == file.CanonicalPath))
                        continue;
                    await Create(file.CanonicalPath, folder.FolderHash);
                }
            }
        }

        private async Task ManualSync(bool showToasts)
        {
            // The preference is stamped before any folder is synced, so it marks the start of the
            // run even if a folder fails partway.
            PrefHelper.LastSyncTime = DateTime.UtcNow;

            // Toasts must be shown on the main thread, so they are posted to the application's
            // synchronization context from this background task.
            if (showToasts)
                Android.App.Application.SynchronizationContext.Post(_ =>
                    Toast.MakeText(Android.App.Application.Context, Resource.String.manual_sync_started_toast, ToastLength.Short).Show(), null);

            using (var conn = new DatabaseConnection())
            {
                // Every stored folder, nested ones included, is synced one after another.
                // ManualSyncFolder opens its own connections while this one stays open.
                var folders = conn.Items<SyncFolder>();
                foreach (var folder in folders)
                {
                    await ManualSyncFolder(folder);
                }
            }

            if (showToasts)
                Android.App.Application.SynchronizationContext.Post(_ =>
                    Toast.MakeText(Android.App.Application.Context, Resource.String.manual_sync_ended_toast, ToastLength.Short).Show(), null);
        }

        /// <summary>
        /// A regular file is handed to UploadService through an intent carrying its file URI, the
        /// parent folder hash and a sync flag. Anything else is treated as a directory and created
        /// remotely under the local folder's name. On success the new folder is stored, watched and
        /// announced through FolderCreated; on failure a toast reports the error.
        /// </summary>
        private async Task Create(string filePath, string folderHash)
        {

            if (filePath == null || folderHash == null) return;
            // This check covers folder creation too, not only file uploads.
            if (!CanUploadNow) return;
            var file = new Java.IO.File(filePath);
            if (file.IsFile)
            {
                var intent = new Intent(Android.App.Application.Context, typeof(UploadService));
                intent.SetAction("lv.torvovio.UPLOAD");
                intent.PutExtra(Intent.ExtraStream, Android.Net.Uri.FromFile(file));
                intent.PutExtra("lv.torvovio.extra.FOLDER_HASH", folderHash);
                intent.PutExtra("lv.torvovio.extra.SYNC_UPLOAD", true);
                Android.App.Application.Context.StartService(intent);
            }
            else
            {
                var f = await ApiController.TryCreateFolderAsync(file.Name, PrefHelper.PHPSessionId, folderHash, 3);
                if (f == null)
                {
                    Android.App.Application.SynchronizationContext.Post(_ =>
                            Toast.MakeText(Android.App.Application.Context, "Error while creating folder", ToastLength.Short).Show(), null);
                }
                else
                {
                    using (var conn = new DatabaseConnection())
                    {
                        var syncedFolder = new SyncFolder(file.CanonicalPath, f.Hash, f.Parent.Hash);

                        // A failed save is only logged, so the observer and event below still
                        // proceed without a stored row.
                        try
                        {
                            conn.SaveItem<SyncFolder>(syncedFolder);
                        }
                        catch (Exception ex)
                        {
                            Log.Error(TAG, "Failed to save SyncFolder in database, Exception: {0}\n{1}", ex.Message, ex.StackTrace);
                        }
                    }

                    // The observer watches filePath as passed, while the stored row holds the
                    // canonical path.
                    FolderObserver fo = new FolderObserver(filePath, f.Hash);
                    fo.SyncEvent += HandleObserverAction;
                    observers.Add(fo);
                    fo.StartWatching();
                    if (FolderCreated != null)
                    {
                        var a = new ItemEventArgs(f.Hash, f.Parent.Hash, file.CanonicalPath, f.Name, SyncAction.None);
                        FolderCreated(this, a);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the SyncFile row whose path equals the given path, then asks the server to
        /// delete the file by its stored hash under folderHash. An unknown path returns without a
        /// server call. The row is already gone when the server call runs, whatever its outcome.
        /// </summary>
        private async Task Delete(string path, string folderHash)
        {
            using (var conn = new DatabaseConnection())
            {
                Expression<Func<SyncFile, bool>> cond = x => x.Path == path;
                var file = conn.Get<SyncFile>(cond);
                if (file == null) return;

                conn.Delete(file);

                await ApiController.TryDeleteFileAsync(PrefHelper.PHPSessionId, folderHash, file.FileHash);
            }
        }

        /// <summary>
        /// Re-uploads a stored file's contents under the file's own folder hash, checking
        /// connectivity first.
        /// </summary>
        private async Task Modify(SyncFile file)
        {

            if (file == null) return;
            if (!CanUploadNow) return;
            var fileRes = await UploadHelper.ModifyFile(Android.Net.Uri.Parse(file.Path), file.FileHash, file.FolderHash);
            // The sync time is stamped only when the upload status is Ok.
            if (fileRes == UploadHelper.UploadStatus.Ok)
            {
                file.LastSyncTime = DateTime.UtcNow;
                using (var conn = new DatabaseConnection())
                {
                    conn.SaveItem(file);
                }
            }
        }

        /// <summary>
        /// Finds the stored file by path and re-uploads it under the folder hash the caller gives.
        /// On an Ok status it stamps LastSyncTime and saves the row on the same connection.
        /// </summary>
        private async Task Modify(string path, string folderHash)
        {
            using (var conn = new DatabaseConnection())
            {
                Expression<Func<SyncFile, bool>> cond = x => x.Path == path;
                var file = conn.Get<SyncFile>(cond);
                if (file == null) return;
                if (!CanUploadNow) return;
                if (await UploadHelper.ModifyFile(Android.Net.Uri.Parse(file.Path), file.FileHash, folderHash) == UploadHelper.UploadStatus.Ok)
                {
                    file.LastSyncTime = DateTime.UtcNow;
                    conn.SaveItem(file);
                }
            }
        }

        /// <summary>
        /// Removes only the SyncFolder row for the path. No server call is made, and SyncFile rows
        /// carrying its hash stay in place.
        /// </summary>
        private async Task DeleteSelf(string path, string parentHash)
        {
            using (var conn = new DatabaseConnection())
            {
                Expression<Func<SyncFolder, bool>> cond = x => x.Path == path;
                var folder = conn.Get<SyncFolder>(cond);
                if (folder == null) return;

                conn.Delete(folder);
            }
        }

        /// <summary>
        /// Declared async void because it is an event handler. The sender is cast to
        /// FolderObserver, so any other sender throws. e.ItemHash is passed on as the folder hash.
        /// DeleteSelf also stops and drops the observer that reported it.
        /// </summary>
        private async void HandleObserverAction(object sender, ItemEventArgs e)
        {
            FolderObserver obs = (FolderObserver)sender;
            var act = e.Action;
            switch (act)
            {
                case SyncAction.Create:
                    await Create(e.LocalPath, e.ItemHash);
                    break;
                case SyncAction.Delete:
                    await Delete(e.LocalPath, e.ItemHash);
                    break;
                case SyncAction.Modify:
                    await Modify(e.LocalPath, e.ItemHash);
                    break;
                case SyncAction.DeleteSelf:
                    await DeleteSelf(e.LocalPath, e.ItemHash);
                    obs.StopWatching();
                    observers.Remove(obs);
                    break;
                default:
                    break;
            }
        }
    }
}
