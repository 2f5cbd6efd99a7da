/*
 * Lists the contents of one local directory as files and folders, and lets the user open, upload,
 * sync or delete entries. GetItemList builds the items from the directory listing. It skips
 * entries that are pending deletion and marks folders whose canonical path is in the static
 * synced-path set, which is loaded from the database and shared by every instance. Tapping a
 * folder pushes a new instance for that subdirectory onto the parent navigation container.
 * Deletion is deferred behind an undo snackbar, and handlers on UploadService and
 * FolderSyncService events keep the synced set and the visible sync flags current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using Java.IO;
using lv.torvovio.android.tracking;
using Android.OS;
using lv.torvovio.shared;
using Android.Content.Res;
using lv.torvovio.shared.DB;
using Android.Net;
using lv.torvovio.shared.models;

namespace lv.torvovio.android
{
    public class LocalFileListFragment : BaseListFragment, System.Collections.Generic.IEqualityComparer<Java.IO.File>
    {
        private const string TAG = "LocalFileListFragment";
        /// <summary>
        /// Bundle key under which the directory path is saved, so a recreated fragment can rebuild
        /// its directory.
        /// </summary>
        private const string STATE_DIRECTORY = "directory";

        /// <summary>
        /// Folder model for this directory; it is the Parent of every item built here, and its
        /// ItemChanged event drives adapter refreshes.
        /// </summary>
        private Folder folder;
        private Java.IO.File directory;
        /// <summary>
        /// Files removed from the list but not yet deleted on disk; GetItemList hides them so a
        /// refresh during the undo window does not bring them back.
        /// </summary>
        private HashSet<Java.IO.File> toBeDeleted;
        /// <summary>
        /// Static, so every instance reads and updates the same set; it stays null until the first
        /// UpdateSyncedPaths call.
        /// </summary>
        private static HashSet<string> syncedFolderPaths = null;

        public static HashSet<string> SyncedFolderPaths { get {
                return syncedFolderPaths;
            }
        }

        public Java.IO.File Directory { get {
                return directory;
            }
        }

        public override string Name {
            get {
                // Last path segment of the directory; for example "/sdcard/Download" gives
                // "Download".
                return directory.ToString().Split('/').Last();
            }
        }

        public LocalFileListFragment()
        {
        }

        public LocalFileListFragment(Java.IO.File directory, Folder folder = null)
        {
            this.directory = directory;
            // Without a supplied Folder, one is built whose count includes every entry of the
            // listing, subdirectories too. GetItemList counts only regular files for child
            // folders.
            this.folder = folder ?? new FolderBuilder().Name(directory.Name).FileCount(directory.ListFiles().Length).Build();
            this.folder.ItemChanged += (sender, changedItem) => {
                // ItemChanged may be raised off the UI thread, so the adapter notification is
                // posted to it.
                Activity.RunOnUiThread(() => {
                    adapter.NotifyItemChanged(changedItem);
                });
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // A system-recreated fragment comes through the parameterless constructor with no
            // directory, so the path is read back from the saved state.
            if (savedInstanceState != null)
            {
                directory = new Java.IO.File(savedInstanceState.GetString(STATE_DIRECTORY));
            }
            base.OnCreate(savedInstanceState);
            // The fragment itself is the comparer, so set membership uses the File objects' own
            // Equals and GetHashCode rather than reference identity.
            toBeDeleted = new HashSet<Java.IO.File>(this);
            // Reloads the shared set from the database on each creation, replacing whatever
            // earlier instances collected.
            UpdateSyncedPaths();
            adapter.ItemMenuClick += ItemMenuClicked;
            // Newly created or re-enabled sync folders are recorded by their LocalPath; later
            // lookups in GetItemList compare canonical paths against this set.
            UploadService.SyncFolderCreated += (object sender, ItemEventArgs e) => syncedFolderPaths.Add(e.LocalPath);
            UploadService.SyncFolderEnabled += (object sender, ItemEventArgs e) => syncedFolderPaths.Add(e.LocalPath);
            adapter.DateDescriptionRes = Resource.String.contentUploadDate;
            FolderSyncService.SyncFolderDisabled += SyncFolderDisabledHandler;
            FolderSyncService.FolderCreated += FolderCreatedHandler;
            FolderSyncService.FolderDeleted += FolderDeletedHandler;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString(STATE_DIRECTORY, directory.ToString());
        }

        protected override async Task<List<Item>> GetItemList()
        {
            var returnList = new List<Item>();
            // A null listing, for example an unreadable directory, yields an empty list rather
            // than an error.
            var files = await directory.ListFilesAsync();
            if (files == null)
            {
                return returnList;
            }
            foreach (var file in files)
            {
                // Depends on the comparer so that a freshly listed File matches the instance
                // stored when deletion began.
                if (toBeDeleted.Contains(file))
                {
                    continue;
                }
                long uploadDate = file.LastModified();
                Item newItem;
                if (file.IsFile)
                {
                    newItem = new FileBuilder().Name(file.Name)
                        .MimeType(MimeTypeMap.GetMimeType(file.Name))
                        .Size(file.Length()).Parent(folder)
                        .UploadDate(Utils.FromUnixTime(uploadDate))
                        .Build();
                } else
                {
                    var subFiles = await file.ListFilesAsync();
                    FolderBuilder folderBuilder = new FolderBuilder().Name(file.Name)
                        .UploadDate(Utils.FromUnixTime(uploadDate)).Parent(folder);
                    // Only regular files are counted, so a folder holding 2 files and 3 subfolders
                    // shows 2; a null listing counts as 0.
                    var fileCount = subFiles == null ? 0 : subFiles.Count(arg => arg.IsFile);
                    newItem = folderBuilder.FileCount(fileCount).Build();
                    // Matches only if the stored path is in the same canonical form as
                    // CanonicalPath.
                    if (syncedFolderPaths.Contains(file.CanonicalPath))
                    {
                        (newItem as Folder).Synced = true;
                    }
                }
                returnList.Add(newItem);
            }
            return returnList;
        }

        protected override void ItemClicked(object sender, int position)
        {
            var item = adapter.ItemList[position];
            // The Folder item is passed on so the child fragment reuses this model, and its
            // ItemChanged updates reach the child's adapter.
            if (item is Folder)
            {
                (ParentFragment as INavigationContainer).AddFragment(
                    new LocalFileListFragment(
                        new Java.IO.File(
                            directory, item.Name),
                        item as Folder));
                return;
            }
            else if (item is lv.torvovio.shared.File) {
                var jFile = new Java.IO.File(directory, item.Name);
                // The viewer is chosen by the MIME type guessed from the file name.
                var path = Android.Net.Uri.FromFile(jFile);
                Intent intent = new Intent(Intent.ActionView);
                intent.SetDataAndType(path, MimeTypeMap.GetMimeType(jFile.Name));
                try
                {
                    StartActivity(intent);
                }
                catch (ActivityNotFoundException)
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, Resource.String.noFittingReaderFound, Snackbar.LengthShort).Show();
                    });
                }
            }
        }

        private void ItemMenuClicked(int position, View v){
            // Guards against "no position" and against a position that is stale after the list
            // shrank.
            if (position == -1 || position >= adapter.ItemList.Count)
            {
                return;
            }
            Item clickedItem = adapter.ItemList[position];
            var jFile = new Java.IO.File(directory, clickedItem.Name);
            PopupMenu menu = new PopupMenu(Context, v);
            menu.Inflate(Resource.Menu.localItemMenu);
            // Files cannot be synced, so the sync entry is dropped; for a synced folder the same
            // entry is relabelled, making it a toggle.
            if (adapter.ItemList[position] is lv.torvovio.shared.File)
            {
                menu.Menu.RemoveItem(Resource.Id.itemMenu_syncFolder);
            } else if((adapter.ItemList[position] as Folder).Synced)
            {
                menu.Menu.FindItem(Resource.Id.itemMenu_syncFolder).SetTitle(Resource.String.disableSync);
            }
            menu.MenuItemClick += (object sender, PopupMenu.MenuItemClickEventArgs e) => {
                switch (e.Item.ItemId)
                {
                    case Resource.Id.itemMenu_uploadItem:
                        if (!NetworkHelper.IsConnected)
                        {
                            // A duration of 0 is Snackbar's LENGTH_LONG.
                            Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, Resource.String.noInternetMessage, 0)
                    .Show();
                            return;
                        }
                        UploadFile(jFile);
                        break;
                    case Resource.Id.itemMenu_syncFolder:
                        if (!NetworkHelper.IsConnected)
                        {
                            Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, Resource.String.noInternetMessage, 0)
                    .Show();
                            return;
                        }
                        // Disabling is left to the service, and the flag is cleared when
                        // SyncFolderDisabled arrives. Enabling sets the flag at once in
                        // SaveSyncFolderAsync.
                        if ((clickedItem as Folder).Synced)
                        {
                            this.DisableSync(jFile.CanonicalPath);            
                        }
                        else
                        {
                            this.SaveSyncFolderAsync(jFile, (clickedItem as Folder));
                        }
                        break;
                    case Resource.Id.itemMenu_remove:
                        var alert = new Android.Support.V7.App.AlertDialog.Builder(Context);
                        // The confirmation text differs for directories and files; a path that is
                        // neither gets no message.
                        if (jFile.IsDirectory)
                        {
                            alert.SetMessage(Resource.String.removeFromPhoneMessage);
                        } else if(jFile.IsFile){
                            alert.SetMessage(Resource.String.removeFromPhoneFileMessage);
                        }
                        alert.SetNegativeButton(Resource.String.cancel, (mySender, args) =>
                        {
                            alert.Dispose();
                        });
                        alert.SetPositiveButton(Resource.String.delete, (mySender, args) =>
                        {
                            // The position is stored so an undo can reinsert the item where it
                            // was.
                            clickedItem.ListPosition = position;
                            this.BegindDeleteItem(clickedItem, jFile);
                            alert.Dispose();
                            Analytics.Instance.TrackEvent(EventCategory.ItemActions, "Delete local file", jFile.ToString());
                        });
                        alert.Show();
                        break;
                }
            };
            menu.Show();
        }

        void DisableSync(string path)
        {
            // The request goes to FolderSyncService by intent with the canonical folder path; this
            // fragment changes nothing until the service raises SyncFolderDisabled.
            Intent intent = new Intent(Context, typeof(FolderSyncService));
            intent.SetAction("lv.torvovio.DISABLE_SYNC");
            intent.PutExtra("lv.torvovio.extra.FOLDER_PATH", path);
            Context.StartService(intent);
        }

        void SyncFolderDisabledHandler(object sender, ItemEventArgs e)
        {
            // The path leaves the shared set whatever directory is shown; visible items change
            // only when the folder is a direct child of this directory.
            syncedFolderPaths.Remove(e.LocalPath);
            var jFile = new Java.IO.File(e.LocalPath);
            if (jFile.ParentFile.CanonicalPath != directory.CanonicalPath)
            {
                return;
            }
            foreach (Item displayItem in adapter.ItemList)
            {
                if (displayItem is Folder)
                {
                    Folder folder = displayItem as Folder;
                    // Folders are matched by name, which is unique among the children of one
                    // directory.
                    if (folder.Synced && folder.Name == jFile.Name)
                    {
                        folder.Synced = false;
                        adapter.NotifyItemChanged(folder);
                    }
                }
            }
        }

        void UpdateSyncedPaths()
        {
            if (syncedFolderPaths == null)
            {
                syncedFolderPaths = new HashSet<string>();
            }
            // The set is rebuilt from every SyncFolder row, so entries from earlier events that
            // are not in the database are dropped.
            syncedFolderPaths.Clear();
            using (DatabaseConnection db = new DatabaseConnection())
            {
                foreach (SyncFolder sFolder in db.Items<SyncFolder>())
                {
                    syncedFolderPaths.Add(sFolder.Path);
                }
            }
        }

        void SaveSyncFolderAsync(Java.IO.File jFile, Folder folder)
        {
            // The flag is set before the service runs, so the list shows the folder as synced at
            // once. Its path joins the shared set when UploadService raises SyncFolderCreated or
            // SyncFolderEnabled.
            folder.Synced = true;
            adapter.NotifyItemChanged(folder);
            Intent intent = new Intent(Context, typeof(UploadService));
            intent.SetAction("lv.torvovio.UPLOAD_FOLDER");
            // The upload targets the stored root hash, and the folder goes as a file Uri in
            // EXTRA_STREAM.
            intent.PutExtra("lv.torvovio.extra.FOLDER_HASH", PrefHelper.RootHash);
            intent.PutExtra(Android.Content.Intent.ExtraStream, Android.Net.Uri.FromFile(jFile));
            intent.PutExtra("lv.torvovio.extra.SYNC_UPLOAD", true);
            Context.StartService(intent);
        }

        void UploadFile(Java.IO.File file)
        {
            Intent intent = new Intent(Context, typeof(ShareActivity));
            // A single file goes as a Uri with ACTION_SEND; a directory goes as the File object
            // itself with ACTION_SEND_MULTIPLE, and ShareActivity receives both.
            if (file.IsFile)
            {
                Android.Net.Uri path = Android.Net.Uri.FromFile(file);
                intent.SetAction(Intent.ActionSend);
                intent.PutExtra(Android.Content.Intent.ExtraStream, path);
            }
            else if(file.IsDirectory)
            {
                intent.PutExtra("lv.torvovio.extra.FOLDER", file);
                intent.SetAction(Intent.ActionSendMultiple);
            }
            StartActivity(intent);
        }

        /// <summary>
        /// Deletion is two-phase: the item is hidden and tracked in toBeDeleted now, and the disk
        /// removal is left to SnackbarCallbackDelete, which is handed Delete. Either ItemDeleted or
        /// Undo then takes the file out of toBeDeleted again.
        /// </summary>
        void BegindDeleteItem(Item item, Java.IO.File jFile)
        {
            item.ScheduleForDeletion();
            this.toBeDeleted.Add(jFile);
            this.RemoveFromList(item.ListPosition);
            string typeString = string.Format("{0} {1}", item.Name, this.Resources.GetString(Resource.String.ofAndroidPhone));
            var snackbarCallback = new SnackbarCallbackDelete(item, jFile, null, this.Delete);
            // 4000 is the snackbar duration in milliseconds.
            var snackbar = Snackbar.Make((this.Activity as ICoordLayoutActivity).CoordinatorLayout, typeString, 4000);
            snackbarCallback.ItemDeleted += (Item deletedItem, Java.IO.File deletedJfile) =>
            {
                this.toBeDeleted.Remove(deletedJfile);
            };
            snackbarCallback.Undo += (Item deletedItem, Java.IO.File deletedJfile) =>
            {
                deletedItem.CancelDeletion();
                this.toBeDeleted.Remove(deletedJfile);
                // Reinserts at the ListPosition recorded when the delete was confirmed.
                this.AddItemToList(deletedItem, deletedItem.ListPosition);
                Analytics.Instance.TrackEvent(EventCategory.ItemActions, "Undo local file delete", deletedItem.ToString());
            };

            // The undo button gets no listener of its own; the callback set next receives the
            // snackbar's dismissal.
            snackbar.SetAction(Resources.GetString(Resource.String.undo), (Action<View>)null);
            snackbar.SetCallback(snackbarCallback);
            snackbar.Show();
        }

        /// <summary>
        /// Recursive: each child is awaited before its parent is deleted.
        /// </summary>
        async Task Delete(Java.IO.File file)
        {
            if (file.IsDirectory)
            {
                // Deletes depth-first, because File.Delete() fails on a non-empty directory. A
                // null listing (an unreadable directory) has nothing to delete below it.
                var subFiles = await file.ListFilesAsync();
                foreach (var subFile in subFiles ?? new Java.IO.File[0])
                {
                    await Delete(subFile);
                }
            }
            file.Delete();
        }

        private void FolderCreatedHandler(object sender, ItemEventArgs e)
        {
            var newFile = new Java.IO.File(e.LocalPath);
            // Only folders created directly inside the shown directory are added here; others
            // belong to other fragments.
            if (newFile.ParentFile.CanonicalPath == this.directory.CanonicalPath)
            {
                // Built from the event data rather than from disk, with the current time as its
                // date and marked synced.
                Folder newFolder = new FolderBuilder()
                    .Hash(e.ItemHash)
                    .Name(e.Name)
                    .UploadDate(DateTime.Now)
                    .Synced(true)
                    .Parent(this.folder).Build();

                AddItemToList(newFolder, -1);
                // Recorded as synced so the next GetItemList marks this folder too.
                syncedFolderPaths.Add(newFile.CanonicalPath);
            }
        }

        private void FolderDeletedHandler(object sender, ItemEventArgs e)
        {
            // The path leaves the shared set even when the folder is not a child of this
            // directory.
            syncedFolderPaths.Remove(e.LocalPath);
            var newFile = new Java.IO.File(e.LocalPath);
            if (newFile.ParentFile.CanonicalPath == directory.CanonicalPath)
            {
                Folder deletedFolder = null;
                // The first folder with the deleted folder's name is taken, since names are unique
                // within one directory.
                foreach (Item item in itemList)
                {
                    if (item is Folder &&
                        item.Name == newFile.Name)
                    {
                        deletedFolder = item as Folder;
                        break;
                    }
                }
                if (deletedFolder != null)
                {
                    // The list change is posted to the UI thread and skipped if the fragment is
                    // detached.
                    Activity?.RunOnUiThread(() =>
                    {
                        this.RemoveFromList(deletedFolder);
                        int count = itemList.Count;
                        // An emptied list switches to the no-items message.
                        if (count == 0)
                        {
                            this.ShowNoItemsMessage();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Comparer used by toBeDeleted; it delegates to the File objects' own equality so
        /// separately created File instances for one path can match.
        /// </summary>
        public bool Equals(Java.IO.File x, Java.IO.File y)
        {
            bool result = x.Equals(y);
            return result;
        }

        public int GetHashCode(Java.IO.File obj)
        {
            return obj.GetHashCode();
        }
    }
}
