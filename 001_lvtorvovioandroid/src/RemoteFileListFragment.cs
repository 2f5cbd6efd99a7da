/*
 * Shows the contents of one remote folder as a list and keeps that list in step with the upload
 * and folder-sync services. The folder and three flags come from the constructor or from saved
 * state. OnCreate subscribes handlers to static events of FolderSyncService and UploadService, and
 * fills the shared set of synced folder hashes from the database while that set is null.
 * GetItemList loads the folder's children, or only its subfolders, over the network, can prepend
 * pending and failed uploads, and marks synced folders. Taps open subfolders as nested fragments
 * or fetch and open files, and each row's popup menu handles cancel, delete with undo, download,
 * share, rename, disabling sync and printing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.CustomTabs;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.IO;
using lv.torvovio.android.tracking;
using lv.torvovio.shared;
using lv.torvovio.shared.DB;
using lv.torvovio.shared.models;
using Newtonsoft.Json.Linq;
using Folder = lv.torvovio.shared.Folder;
using File = lv.torvovio.shared.File;
using Uri = Android.Net.Uri;

namespace lv.torvovio.android
{
    public class RemoteFileListFragment : BaseListFragment
    {
        /// <summary>
        /// Request code for the storage permission; OnRequestPermissionsResult acts only when it
        /// gets this same code back.
        /// </summary>
        private const int RC_WRITE_STORAGE_PERM = 0;
        /// <summary>
        /// Bundle keys written in OnSaveInstanceState and read in OnCreate; both places must use
        /// the same key for each value.
        /// </summary>
        private const string STATE_ADD_CURRENT_UPLOADS = "AddCurrentUploads";
        private const string STATE_DISPLAY_OPTIONS_MENU = "DisplayOptionsMenu";
        private const string STATE_FOLDER = "Folder";
        private const string STATE_EXCLUDE_FILES = "ExcludeFiles";
        /// <summary>
        /// The listed folder. Every event handler compares its Hash with the event's parent hash to
        /// decide whether a change belongs in this list.
        /// </summary>
        private Folder folder;
        /// <summary>
        /// Holds the file chosen for download while the storage permission request is pending, so
        /// the download can resume in OnRequestPermissionsResult.
        /// </summary>
        private File fileToDownload;
        /// <summary>
        /// These lambdas are kept in fields because OnDestroy must pass the same delegate instances
        /// to remove them from the static events.
        /// </summary>
        private EventHandler<ItemEventArgs> syncFolderEnabledHandler, syncFolderCreatedHandler;
        /// <summary>
        /// Static, so it is shared by every instance of this fragment. It holds hashes of items
        /// whose delete was started and whose undo window is still open, and it is passed to the
        /// folder loaders in GetItemList.
        /// </summary>
        private static HashSet<string> toBeDeleted = new HashSet<string>();
        /// <summary>
        /// Static cache of hashes of synced folders, filled from SyncFolder rows on first use and
        /// then updated by the sync enabled, created, disabled and deleted events.
        /// </summary>
        private static HashSet<string> syncedFolderHashes;

        public static HashSet<string> ToBeDeleted => toBeDeleted;

        public static HashSet<string> SyncedFolderHashes => syncedFolderHashes;

        /// <summary>
        /// Searches only the items loaded for this folder and returns the one whose hash equals the
        /// stored photo folder hash. It returns null when that preference is empty, when no item
        /// matches, or when the match is not a Folder.
        /// </summary>
        public Folder PhotosFolder
        {
            get
            {
                string photoFolderHash = PrefHelper.PhotoFolderHash;

                if (photoFolderHash == string.Empty)
                {
                    return null;
                }
                else
                {
                    foreach (Item item in itemList)
                    {
                        if (item.Hash == photoFolderHash)
                            return item as Folder;
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Parameterless constructor for the platform to recreate the fragment; in that case folder
        /// and the flags come from the saved bundle in OnCreate.
        /// </summary>
        public RemoteFileListFragment() { }

        /// <summary>
        /// The three flags are handed unchanged to each child fragment opened from ItemClicked, so
        /// a whole browsing stack shares one configuration.
        /// </summary>
        public RemoteFileListFragment(Folder folder, bool addCurrentUploads = false, bool displayOptionsMenu = false, bool excludeFiles = false)
        {
            this.folder = folder;
            AddCurrentUploads = addCurrentUploads;
            DisplayOptionsMenu = displayOptionsMenu;
            ExcludeFiles = excludeFiles;
        }

        public Folder Folder => folder;

        public override string Name => Folder.Name;

        public bool ExcludeFiles { get; set; }

        /// <summary>
        /// State is restored before base.OnCreate runs, so the base setup already sees the restored
        /// flags and folder.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            if (savedInstanceState != null)
            {
                AddCurrentUploads = savedInstanceState.GetBoolean(STATE_ADD_CURRENT_UPLOADS);
                DisplayOptionsMenu = savedInstanceState.GetBoolean(STATE_DISPLAY_OPTIONS_MENU);
                ExcludeFiles = savedInstanceState.GetBoolean(STATE_EXCLUDE_FILES);
                // Rebuilds the folder from the JSON written by OnSaveInstanceState; the
                // ItemChanged subscription below attaches to this rebuilt instance.
                folder = Folder.FromJson(savedInstanceState.GetString(STATE_FOLDER));
            }

            base.OnCreate(savedInstanceState);

            // The adapter is first touched here, after base.OnCreate has run.
            adapter.DisplayOptionsMenu = DisplayOptionsMenu;

            // The static service events outlive the fragment, which is why OnDestroy removes each
            // of these handlers again.
            FolderSyncService.SyncFolderDisabled += SyncFolderDisabledHandler;
            adapter.ItemMenuClick += ItemMenuClicked;
            FolderSyncService.FolderCreated += FolderCreatedHandler;
            FolderSyncService.FolderDeleted += FolderDeletedHandler;
            FolderSyncService.FileDeleted += FileDeletedHandler;

            // ItemChanged may be raised off the UI thread, so the row refresh is posted to it;
            // when the fragment is detached, Activity is null and the refresh is dropped.
            folder.ItemChanged += ((sender, changedItem) =>
            {
                (Activity as Activity)?.RunOnUiThread(() => adapter.NotifyItemChanged(changedItem));
            });

            // Upload events are watched only when this list shows pending uploads.
            if (AddCurrentUploads)
            {
                UploadService.FileEnqueued += FileEnqueued;
                UploadService.FileUploadCanceled += UploadCanceled;
                UploadService.FileUploadRestart += UploadRestarted;
            }

            // The static set is built once, while null. Later instances reuse it and rely on the
            // events to keep it current.
            if (syncedFolderHashes == null)
            {
                syncedFolderHashes = new HashSet<string>();

                using (var connection = new DatabaseConnection())
                {
                    foreach (var syncFolder in connection.Items<SyncFolder>())
                    {
                        syncedFolderHashes.Add(syncFolder.FolderHash);
                    }
                }
            }

            // Subscribes and stores the delegate in one expression. The hash joins the global set
            // whatever folder is shown, but rows change only when the enabled folder is a direct
            // child of this one.
            UploadService.SyncFolderEnabled += syncFolderEnabledHandler = (sender, e) =>
            {
                syncedFolderHashes.Add(e.ItemHash);

                if (folder.Hash == e.ParentHash)
                {
                    foreach (var item in itemList)
                    {
                        if (item is Folder && item.Hash == e.ItemHash)
                        {
                            (item as Folder).Synced = true;
                            adapter.NotifyItemChanged(item);
                        }
                    }
                }
            };

            // Builds a local Folder from the event's hash and name, marked synced and dated now,
            // and inserts it at the top instead of reloading from the server.
            UploadService.SyncFolderCreated += syncFolderCreatedHandler = (sender, e) =>
            {
                syncedFolderHashes.Add(e.ItemHash);

                if (folder.Hash == e.ParentHash)
                {
                    Folder newFolder = new FolderBuilder().Hash(e.ItemHash).Parent(folder).Name(e.Name).UploadDate(DateTime.Now).Synced(true).Build();

                    AddItemToList(newFolder, 0);

                    // A count of 1 right after the insert means the list was empty before, so the
                    // empty-list message is removed.
                    if (itemList.Count == 1)
                    {
                        RemoveNoItemsMessage();
                    }
                }
            };
        }

        /// <summary>
        /// The folder is stored as a JSON string because OnCreate restores it through
        /// Folder.FromJson.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutBoolean(STATE_ADD_CURRENT_UPLOADS, AddCurrentUploads);
            outState.PutBoolean(STATE_DISPLAY_OPTIONS_MENU, DisplayOptionsMenu);
            outState.PutBoolean(STATE_EXCLUDE_FILES, ExcludeFiles);

            outState.PutString(STATE_FOLDER, folder.ToJson().ToString());
        }

        /// <summary>
        /// Resolves a string resource and shows the dialog with it as the message.
        /// </summary>
        public void ShowNewFolderDialog(int messageResId)
        {
            ShowNewFolderDialog(Resources.GetString(messageResId));
        }

        /// <summary>
        /// Unsubscribes the handlers for the static service events before the base teardown.
        /// </summary>
        public override void OnDestroy()
        {
            FolderSyncService.SyncFolderDisabled -= SyncFolderDisabledHandler;
            FolderSyncService.FolderCreated -= FolderCreatedHandler;
            FolderSyncService.FolderDeleted -= FolderDeletedHandler;
            FolderSyncService.FileDeleted -= FileDeletedHandler;
            // Removing a handler that was never added, such as the upload handlers when
            // AddCurrentUploads is false, leaves the event unchanged.
            UploadService.FileEnqueued -= FileEnqueued;
            UploadService.FileUploadCanceled -= UploadCanceled;
            UploadService.FileUploadRestart -= UploadRestarted;
            UploadService.SyncFolderEnabled -= syncFolderEnabledHandler;
            UploadService.SyncFolderCreated -= syncFolderCreatedHandler;

            base.OnDestroy();
        }

        /// <summary>
        /// When offline, only a network error is shown and no dialog opens. Otherwise it opens a
        /// dialog with a name field whose Create button passes the typed text to TryCreateFolder on
        /// a background task.
        /// </summary>
        public void ShowNewFolderDialog(string message = null)
        {
            if (!NetworkHelper.IsConnected)
            {
                // A Snackbar needs the host's coordinator layout, so hosts without
                // ICoordLayoutActivity get a Toast instead.
                if (Activity is ICoordLayoutActivity)
                {
                    Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, Resource.String.network_error, Snackbar.LengthShort).Show();
                }
                else
                {
                    Toast.MakeText(Context, Resource.String.network_error, ToastLength.Short).Show();
                }

                return;
            }

            var dialog = new Android.Support.V7.App.AlertDialog.Builder(Context);
            dialog.SetTitle(Resource.String.create_folder);

            LayoutInflater factory = Activity.LayoutInflater;
            View view = factory.Inflate(Resource.Layout.add_folder_dialog, null);
            dialog.SetView(view);

            TextInputLayout text = view.FindViewById<TextInputLayout>(Resource.Id.OptionsText);

            dialog.SetNegativeButton(Resource.String.cancel, (e, f) => { dialog.Dispose(); });
            dialog.SetPositiveButton(Resource.String.create, (e, f) =>
            {
                // The network call runs on a pool thread; TryCreateFolder posts its list changes
                // back to the UI thread itself.
                Task.Run(async () =>
               {
                   await TryCreateFolder(text.EditText.Text);
               });
            });

            if(message != null)
            {
                dialog.SetMessage(message);
            }
             
            // Showing is posted to the UI thread so this method can be called from any thread;
            // AdjustPan pans the window so the field stays above the soft keyboard.
            Activity.RunOnUiThread(() =>
            {
                Android.Support.V7.App.AlertDialog alert = dialog.Show();
                alert.Window.SetSoftInputMode(SoftInput.AdjustPan);
            });
        }

        /// <summary>
        /// Returns the created folder, or null when the API throws FolderNotCreatedException, in
        /// which case a message with a retry action is shown. Other exceptions pass to the caller.
        /// </summary>
        public async Task<Folder> TryCreateFolder(string name)
        {
            Folder newFolder = null;
            try
            {
                newFolder = await ApiController.CreateFolderAsync(name, PrefHelper.PHPSessionId, folder);
                DisplayFolderCreatedMessage();
                ((Activity)Activity).RunOnUiThread(() => 
                {
                    // The new folder goes to index 0, and the empty-list message is cleared
                    // whether or not it was shown.
                    AddItemToList(newFolder, 0);
                    RemoveNoItemsMessage();
                });
                return newFolder;
            }
            catch (FolderNotCreatedException)
            {
                DisplayFolderNotCreatedMessage(name);
            }
            
            return newFolder;
        }

        /// <summary>
        /// Folders open as a nested fragment in the parent navigation container. Failed uploads
        /// trigger an upload restart. Other files open from a cached copy, which is downloaded
        /// first if missing.
        /// </summary>
        protected override void ItemClicked(object sender, int position)
        {
            // Also guards against an index past the end, since the adapter list can shrink between
            // layout and click.
            if (position == -1 || position >= adapter.ItemList.Count)
            {
                // layout is being rebuilt or animated, no index info available, ignore click
                return;
            }

            if (!NetworkHelper.IsConnected)
            {
                Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, Resource.String.network_error, Snackbar.LengthLong).Show();
                return;
            }

            Item item = adapter.ItemList[position];

            if (item is Folder)
            {
                (ParentFragment as INavigationContainer)?.AddFragment(new RemoteFileListFragment(item as Folder, AddCurrentUploads, DisplayOptionsMenu, ExcludeFiles));
            }
            else
            {
                // The intent carries no extra that names this file; only the restart action
                // reaches UploadService.
                if ((item as File).FailedToUpload)
                {
                    Intent i = new Intent(Context, typeof(UploadService));
                    i.SetAction("lv.torvovio.RESTART_FAILED_UPLOADS");
                    Context.StartService(i);
                }
                else
                {
                    // file is now trying to download to cache under its hash and name, then open
                    Java.IO.File toOpen = FileInDirectory(Activity.ExternalCacheDir, item.Hash + "_" + item.Name);

                    // FileInDirectory returns null when hash and name resolve to a path outside
                    // the cache directory; the tap is then ignored.
                    if (toOpen == null)
                    {
                        return;
                    }

                    // The cached copy is marked for removal when the runtime exits, both when it
                    // already exists and when it is about to be downloaded.
                    toOpen.DeleteOnExit();

                    if (toOpen.Exists())
                    {
                        // File is already cached
                        OpenFile(toOpen);
                    }
                    else
                    {
                        DownloadAndOpenFile(item as File, toOpen);
                    }
                }
            }
        }

        /// <summary>
        /// The hash leaves the global set first, for any folder. Rows are updated only when the
        /// disabled folder is a direct child of this one.
        /// </summary>
        private void SyncFolderDisabledHandler(object sender, ItemEventArgs e)
        {
            syncedFolderHashes.Remove(e.ItemHash);

            if(folder.Hash != e.ParentHash)
            {
                return;
            }

            foreach (Item item in adapter.ItemList)
            {
                if(item is Folder)
                {
                    // This local folder hides the field of the same name inside the loop; the
                    // parent check above used the field.
                    Folder folder = item as Folder;

                    if(folder.Synced && folder.Hash == e.ItemHash)
                    {
                        folder.Synced = false;
                        adapter.NotifyItemChanged(item);
                    }
                }
            }
        }

        /// <summary>
        /// Posts to the UI thread because TryCreateFolder calls this from a background task.
        /// </summary>
        private void DisplayFolderCreatedMessage()
        {
            Activity.RunOnUiThread(() =>
            {
                Toast.MakeText(Android.App.Application.Context, Resource.String.folder_created, ToastLength.Long).Show();
            });
        }

        /// <summary>
        /// The text is two string resources around the folder name. Where a Snackbar can be shown,
        /// its retry action runs TryCreateFolder again with the same name.
        /// </summary>
        private void DisplayFolderNotCreatedMessage(string name)
        {
            Activity.RunOnUiThread(() =>
            {
                string message = $"{Android.App.Application.Context.Resources.GetString(Resource.String.folder_not_created_1)} {name} {Android.App.Application.Context.Resources.GetString(Resource.String.folder_not_created_2)}";
                if (Activity is ICoordLayoutActivity)
                {
                    Snackbar tempSnackbar = Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, message, Snackbar.LengthLong);

                    tempSnackbar.SetAction(Resource.String.retry, async (v) =>
                    {
                        await TryCreateFolder(name);
                    });

                    tempSnackbar.Show();
                }
                else
                {
                    Toast.MakeText(Context, message, ToastLength.Long).Show();
                }
            });
        }

        /// <summary>
        /// Only uploads whose parent hash equals this folder's hash are added. The empty check runs
        /// before the insert, so it sees the old count of 0.
        /// </summary>
        private void FileEnqueued(object sender, UploadingFile item)
        {
            if(item.Parent.Hash != null && item.Parent.Hash == folder.Hash)
            {
                (Activity as Activity)?.RunOnUiThread(() =>
                {
                    if (adapter.ItemList.Count == 0)
                        RemoveNoItemsMessage();
                    AddItemToList(item, 0);
                    // After the insert, the upload's Parent is replaced by this fragment's folder
                    // instance, which has the same hash.
                    item.Parent = folder;
                });
            }
        }

        /// <summary>
        /// The null-conditional chain skips files with no parent or parent hash. The empty-list
        /// message returns when the removal empties the list.
        /// </summary>
        private void UploadCanceled(object sender, File file)
        {
            if(file?.Parent?.Hash != null && file.Parent.Hash == folder.Hash)
            {
                (Activity as Activity)?.RunOnUiThread(() => {
                    RemoveFromList(file);
                    if (adapter.ItemList.Count == 0)
                    {
                        ShowNoItemsMessage();
                    }
                });
            }
        }

        /// <summary>
        /// Clears the failed flag and resets progress to 0, then redraws the row so it looks like a
        /// fresh upload.
        /// </summary>
        private void UploadRestarted(object sender, UploadingFile file)
        {
            if (file?.Parent?.Hash != null && file.Parent.Hash == folder.Hash)
            {
                (Activity as Activity)?.RunOnUiThread(() =>
                {
                    file.FailedToUpload = false;
                    file.Percentage = 0;

                    adapter.NotifyItemChanged(file);
                });
            }
        }

        /// <summary>
        /// Picks the menu by item state. An item with no hash yet, or a failed upload, gets the
        /// uploading menu; other folders get the folder menu and other files the file menu. Extra
        /// entries are then added for synced folders and for printing.
        /// </summary>
        private void ItemMenuClicked(int position, View view)
        {
            if (position == -1 || position >= adapter.ItemList.Count)
            {
                // layout is being rebuilt or animated, no index info available, ignore click
                return;
            }

            Item item = adapter.ItemList[position];

            int menuResource;

            if (item.Hash == null || (item is File && (item as File).FailedToUpload))
            {
                menuResource = Resource.Menu.uploading_item_menu;
            }
            else if (item is Folder)
            {
                menuResource = Resource.Menu.folder_item_menu;
            }
            else
            {
                menuResource = Resource.Menu.file_item_menu;
            }

            PopupMenu popup = new PopupMenu(Context, view);
            popup.Inflate(menuResource);

            if(item is Folder && (item as Folder).Synced)
            {
                popup.Menu.Add(0, Resource.Id.disableSync, 0, Resource.String.disable_sync);
            }

            // Printing is offered only for country code "lv", and only for JPEG or PNG files or
            // for folders that report they contain images.
            if (PrefHelper.CountryCode == "lv")
            {
                if (item is File)
                {
                    string mimeType = MimeTypeMap.GetMimeType(item.Name);

                    if (mimeType == "image/jpeg" || mimeType == "image/png")
                        AddPrintMenu(popup.Menu);
                }
                else if (item is Folder)
                {
                    Folder folder = item as Folder;

                    if (folder.ContainsImages)
                    {
                        AddPrintMenu(popup.Menu);
                    }
                }
            }

            // The position, not the item, is captured here; ItemMenuItemClicked looks the item up
            // again when an entry is chosen.
            popup.MenuItemClick += ((sender, e) =>
            {
                ItemMenuItemClicked(position, e);
            });

            popup.Show();
        }

        /// <summary>
        /// Order 1 ranks the print entry after items added with order 0.
        /// </summary>
        private void AddPrintMenu(IMenu menu)
        {
            menu.Add(0, Resource.Id.printImage, 1, Resource.String.print_via_partners);
        }

        /// <summary>
        /// Handles one popup choice for the row at position, switching on the chosen menu item id.
        /// </summary>
        private void ItemMenuItemClicked(int position, PopupMenu.MenuItemClickEventArgs e)
        {
            Item clickedItem = adapter.ItemList[position];
            switch (e.Item.ItemId)
            {
                // The upload is named by parent folder hash and file name, since an item still
                // uploading may have no hash.
                case Resource.Id.cancelUpload:
                    Analytics.Instance.TrackEvent(EventCategory.ItemActions, "Cancel upload", null);
                    Intent i = new Intent(Context, typeof(UploadService));
                    i.SetAction("lv.torvovio.CANCEL_SINGLE");
                    i.PutExtra("lv.torvovio.extra.FOLDER_HASH", clickedItem.Parent.Hash);
                    i.PutExtra("lv.torvovio.extra.FILE_NAME", clickedItem.Name);
                    Context.StartService(i);
                    break;
                // Both entries use the same confirm-then-delete flow.
                case Resource.Id.removeFromCache:
                case Resource.Id.delete:
                    if (!NetworkHelper.IsConnected)
                    {
                        Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, Resource.String.network_error, Snackbar.LengthLong).Show();
                        return;
                    }

                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(Context);

                    if (clickedItem is Folder)
                    {
                        // The two instant upload target folders get a warning title and message
                        // instead of the plain delete prompt.
                        if (clickedItem.Hash == PrefHelper.InstantUploadPhotoFolderHash || clickedItem.Hash == PrefHelper.InstantUploadVideoFolderHash)
                        {
                            alert.SetTitle(Resource.String.sync_folder_warning_title);
                            alert.SetMessage(Resource.String.sync_folder_warning);
                        }
                        else
                        {
                            alert.SetMessage(Resource.String.delete_folder_message);
                        }
                    }
                    else
                    {
                        alert.SetMessage(Resource.String.delete_file_message);
                    }

                    alert.SetNegativeButton(Resource.String.cancel, (on, f) => {
                        alert.Dispose();
                    });

                    alert.SetPositiveButton(Resource.String.delete, (or, f) => {
                        // The position is stored on the item because BeginDelete removes the row
                        // at ListPosition and Undo inserts it back there.
                        clickedItem.ListPosition = position;

                        BeginDelete(clickedItem);

                        alert.Dispose();

                        Analytics.Instance.TrackEvent(EventCategory.ItemActions, "Delete", clickedItem.ToString());
                    });

                    alert.Show();
                    break;
                case Resource.Id.download:
                    if (!NetworkHelper.IsConnected)
                    {
                        Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, Resource.String.network_error, Snackbar.LengthLong).Show();
                        return;
                    }

                    // With the permission denied, the file is kept in fileToDownload and the
                    // download resumes in OnRequestPermissionsResult. Otherwise it starts at once
                    // through the MainActivity host, and nothing happens under any other host.
                    Android.Content.PM.Permission check = ContextCompat.CheckSelfPermission(Context, Manifest.Permission.WriteExternalStorage);

                    if (check == Android.Content.PM.Permission.Denied)
                    {
                        // When the system wants a rationale, a non-cancelable explanation dialog
                        // is shown first and the request is made only after OK.
                        if (ShouldShowRequestPermissionRationale(Manifest.Permission.WriteExternalStorage))
                        {
                            Android.App.AlertDialog.Builder dialogBuilder = new Android.App.AlertDialog.Builder(Context);
                            dialogBuilder.SetTitle(Resource.String.permission_explanation_title).SetMessage(Resource.String.permission_explanation_message_external_storage).SetCancelable(false)
                                    .SetNegativeButton(Resource.String.cancel, (x, y) =>
                                    {
                                        dialogBuilder.Dispose();
                                    })
                                    .SetPositiveButton(Resource.String.ok, (x, y) =>
                                    {
                                        RequestPermissions(new[] { Manifest.Permission.WriteExternalStorage }, RC_WRITE_STORAGE_PERM);

                                        // Setting this after RequestPermissions is enough, because
                                        // the permission result arrives later in a separate
                                        // callback.
                                        fileToDownload = clickedItem as File;
                                    });

                            Activity.RunOnUiThread(() =>
                            {
                                dialogBuilder.Show();
                            });
                        }
                        else
                        {
                            RequestPermissions(new[] { Manifest.Permission.WriteExternalStorage }, RC_WRITE_STORAGE_PERM);

                            fileToDownload = clickedItem as File;
                        }
                    }
                    else
                    {
                        (Activity as MainActivity)?.DownloadFile(clickedItem as File);

                        Analytics.Instance.TrackEvent(EventCategory.ItemActions, "Download", clickedItem.ToString());
                    }
                    break;
                case Resource.Id.share:
                case Resource.Id.shareStandard:
                    // The shared text is share_link_pre, then "/u/" for folders or "/f/" for
                    // files, then the hash. A folder with hash "abc" gives share_link_pre followed
                    // by "/u/abc".
                    StringBuilder shareContent = new StringBuilder(Resources.GetString(Resource.String.share_link_pre));

                    if (clickedItem is Folder)
                    {
                        shareContent.Append("/u/");
                    }
                    else
                    {
                        shareContent.Append("/f/");
                    }

                    shareContent.Append(clickedItem.Hash);

                    Intent sendIntent = new Intent(Intent.ActionSend);
                    sendIntent.SetType("text/plain");
                    sendIntent.PutExtra(Intent.ExtraText, shareContent.ToString());

                    StartActivity(Intent.CreateChooser(sendIntent, Resources.GetString(Resource.String.share_via)));

                    Analytics.Instance.TrackEvent(EventCategory.ItemActions, "Share", clickedItem.ToString());
                    break;
                // Renames both uploaded and uploading items, reusing the new-folder dialog layout
                // for the name field.
                case Resource.Id.rename:
                case Resource.Id.rename_uploading:
                    if (!NetworkHelper.IsConnected)
                    {
                        Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, Resource.String.network_error, Snackbar.LengthShort).Show();
                        return;
                    }

                    View dialogView = LayoutInflater.From(Context).Inflate(Resource.Layout.add_folder_dialog, null);
                    TextInputLayout tLayout = dialogView.FindViewById<TextInputLayout>(Resource.Id.OptionsText);

                    string extension = string.Empty;

                    string filename;

                    // For files, only the base name is editable, and the last dot segment is
                    // re-appended on OK. For example, "report.v2.pdf" shows "report.v2" and keeps
                    // ".pdf"; a name with no dot is edited whole.
                    if (clickedItem is File)
                    {
                        tLayout.Hint = GetString(Resource.String.file_name);

                        string[] split = clickedItem.Name.Split('.');
                        // A leading-dot name such as ".env" splits into "" and "env", so the field
                        // starts empty and ".env" is kept as the extension.
                        extension = split.Length > 1 ? "." + split[split.Length - 1] : string.Empty;

                        filename = split.Length > 1 ? string.Join(".", split, 0, split.Length - 1) : clickedItem.Name;
                    }
                    else
                    {
                        filename = clickedItem.Name;
                    }

                    tLayout.EditText.Text = filename;

                    Android.App.AlertDialog.Builder renameDialogBuilder = new Android.App.AlertDialog.Builder(Context);
                    renameDialogBuilder.SetTitle(Resource.String.rename)
                        .SetView(dialogView)
                        .SetNegativeButton(Resource.String.cancel, (sender, args) =>
                        {
                            renameDialogBuilder.Dispose();
                        });

                    renameDialogBuilder.SetPositiveButton(Resource.String.ok, (sender, args) =>
                    {
                        if (clickedItem is Folder)
                        {
                            RenameFolder(clickedItem as Folder, tLayout.EditText.Text);
                        }
                        else if (clickedItem is File)
                        {
                            // Files get the kept extension appended back; folders are renamed to
                            // the typed text as is.
                            RenameFile(clickedItem as File, $"{tLayout.EditText.Text}{extension}");
                        }
                    });

                    Android.App.AlertDialog diag = renameDialogBuilder.Show();
                    // -1 is the positive button id. It can be fetched only after Show, which is
                    // why the text watcher is attached here.
                    var button = diag.GetButton(-1);

                    // An empty field disables OK. Any other text, whitespace included, enables it.
                    tLayout.EditText.TextChanged += ((sender, args) =>
                    {
                        if (args.Text.ToString() == string.Empty)
                        {
                            button.Enabled = false;
                        }
                        else
                        {
                            button.Enabled = true;
                        }
                    });

                    break;
                case Resource.Id.disableSync:
                    // Only sends a request to FolderSyncService; the row changes when that service
                    // raises SyncFolderDisabled.
                    DisableSync(clickedItem.Hash);
                    break;
                case Resource.Id.printImage:
                    // Opens the print order page in a Custom Tab styled with the app's primary
                    // color and slide animations.
                    CustomTabsIntent.Builder builder = new CustomTabsIntent.Builder()
                        .SetToolbarColor(ContextCompat.GetColor(Context, Resource.Color.ColorPrimary))
                        .SetShowTitle(true)
                        .SetStartAnimations(Context, Resource.Animation.slide_in_right, Resource.Animation.slide_out_left)
                        .SetExitAnimations(Context, Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);

                    CustomTabsIntent chromeIntent = builder.Build();

                    StringBuilder printUrl = new StringBuilder("https://torvovio.lv/u/");

                    // For a file, the path holds the parent folder hash and the file hash goes in
                    // the query. For parent "P" and file "F", the path ends in
                    // "/u/P?mpofh=F&mobile_printing_order"; for folder "D" it ends in
                    // "/u/D?mobile_printing_order".
                    if (clickedItem is File)
                    {
                        printUrl.Append(clickedItem.Parent.Hash).Append("?mpofh=").Append(clickedItem.Hash);
                    }
                    else
                    {
                        printUrl.Append(clickedItem.Hash);
                    }

                    // A file URL already has a query string, so the marker is joined with "&"; a
                    // folder URL starts its query with "?".
                    printUrl.Append(clickedItem is File ? "&" : "?").Append("mobile_printing_order");

                    CustomTabsActivityManager manager = new CustomTabsActivityManager((Context as Activity));
                    // The URL is launched only once the Custom Tabs service connects.
                    manager.CustomTabsServiceConnected += ((name, client) =>
                    {
                        manager.LaunchUrl(printUrl.ToString(), chromeIntent);
                    });

                    // When no Custom Tabs service can be bound, it falls back to a plain view
                    // intent. If no app can open it, a no_browser Snackbar appears where the host
                    // supports one; otherwise nothing is shown.
                    if (!manager.BindService())
                    {
                        Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(printUrl.ToString()));

                        try
                        {
                            Context.StartActivity(intent);
                        }
                        catch (ActivityNotFoundException)
                        {
                            Activity a = Context as Activity;
                            if (a is ICoordLayoutActivity)
                            {
                                Snackbar.Make((a as ICoordLayoutActivity).CoordinatorLayout, Resource.String.no_browser, Snackbar.LengthShort).Show();
                            }
                        }
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The intent is built with the application context but started through Context?, so
        /// nothing is sent while the fragment is detached.
        /// </summary>
        private void DisableSync(string folderHash)
        {
            Intent i = new Intent(Android.App.Application.Context, typeof(FolderSyncService));
            i.SetAction("lv.torvovio.DISABLE_SYNC");
            i.PutExtra("lv.torvovio.extra.FOLDER_HASH", folderHash);
            Context?.StartService(i);
        }

        /// <summary>
        /// Calls the rename API on a pool thread. Only on success does it update the local name,
        /// redraw the row and rewrite the stored instant upload paths; a failed rename changes
        /// nothing and shows nothing.
        /// </summary>
        private void RenameFolder(Folder folder, string name)
        {
            if (folder == null)
                return;

            Task.Run(async () =>
            {
                bool result = await ApiController.RenameFolder(folder, name, PrefHelper.PHPSessionId);

                if (result)
                {
                    // The old name is kept because UpdateSettings needs it to rebuild the folder's
                    // previous path.
                    String oldName = folder.Name;
                    folder.Name = name;

                    ((Activity)Activity).RunOnUiThread(() => adapter.NotifyItemChanged(folder));

                    UpdateSettings(folder, oldName);

                    Analytics.Instance.TrackEvent(EventCategory.ItemActions, "Renamed folder", $"Hash: {folder.Hash}");
                }
            });
        }

        /// <summary>
        /// Works like RenameFolder but changes no settings; the name passed in already includes the
        /// extension.
        /// </summary>
        private void RenameFile(File file, string name)
        {
            if (file == null)
                return;

            Task.Run(async () =>
            {
                bool result = await ApiController.RenameFile(file, PrefHelper.PHPSessionId, name);

                if (result)
                {
                    file.Name = name;

                    ((Activity)Activity).RunOnUiThread(() => adapter.NotifyItemChanged(file));

                    Analytics.Instance.TrackEvent(EventCategory.ItemActions, "Renamed file", $"Hash: {file.Hash}");
                }
            });
        }

        /// <summary>
        /// Builds the new path from FullName, and the old path by putting the old name back as the
        /// last element of FullNameparts, joined with "/". For parts ["Backup","Trip"] and old name
        /// "Old", oldPath is "Backup/Old". Each stored instant upload path containing that text has
        /// every occurrence replaced.
        /// </summary>
        private void UpdateSettings(Folder folder, string oldName)
        {
            string newPath = folder.FullName;

            string[] split = folder.FullNameparts;
            split[split.Length - 1] = oldName;

            string oldPath = string.Join("/", split);

            if (PrefHelper.InstantUploadPhotosFolderPath.Contains(oldPath))
            {
                PrefHelper.InstantUploadPhotosFolderPath = PrefHelper.InstantUploadPhotosFolderPath.Replace(oldPath, newPath);
            }

            if (PrefHelper.InstantUploadVideosFolderPath.Contains(oldPath))
            {
                PrefHelper.InstantUploadVideosFolderPath = PrefHelper.InstantUploadVideosFolderPath.Replace(oldPath, newPath);
            }
        }

        /// <summary>
        /// Deletes optimistically. The item is marked, its hash is added to toBeDeleted, and its
        /// row is removed at once. A 4000 ms Snackbar offers undo, and SnackbarCallbackDelete is
        /// given Delete along with the ItemDeleted and Undo handlers set up below.
        /// </summary>
        private void BeginDelete(Item item)
        {
            item.ScheduleForDeletion();
            toBeDeleted.Add(item.Hash);
            RemoveFromList(item.ListPosition);

            string text = $"{item.Name} {Resources.GetString(Resource.String.delete_started)}";

            var callback = new SnackbarCallbackDelete(item, null, Delete, null);

            Snackbar tempSnackbar = Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, text, 4000);

            bool itemIsPhotoSyncFolder = false;
            bool itemIsVideoSyncFolder = false;
            string folderPath = null;

            // Deleting an instant upload target clears its hash and path and turns that upload
            // kind off at once; the previous path is kept in folderPath so Undo can restore it.
            if (item.Hash == PrefHelper.InstantUploadPhotoFolderHash)
            {
                itemIsPhotoSyncFolder = true;
                folderPath = PrefHelper.InstantUploadPhotosFolderPath;

                PrefHelper.InstantUploadPhotoFolderHash = null;
                PrefHelper.InstantUploadPhotosFolderPath = null;
                PrefHelper.InstantUploadPhotosEnabled = false;
            }

            if (item.Hash == PrefHelper.InstantUploadVideoFolderHash)
            {
                itemIsVideoSyncFolder = true;
                folderPath = PrefHelper.InstantUploadVideosFolderPath;

                PrefHelper.InstantUploadVideoFolderHash = null;
                PrefHelper.InstantUploadVideosFolderPath = null;
                PrefHelper.InstantUploadVideosEnabled = false;
            }

            // After the delete completes, the hash leaves the pending set. A synced folder gets
            // its sync disabled; for a file, its SyncFile rows are removed from the local
            // database.
            callback.ItemDeleted += ((deletedItem, jFile) =>
            {
                if (deletedItem != null)
                {
                    toBeDeleted.Remove(deletedItem.Hash);
                }

                if (deletedItem is Folder)
                {
                    if ((deletedItem as Folder).Synced)
                    {
                        DisableSync(deletedItem.Hash);
                    }
                }
                else
                {
                    using (var connection = new DatabaseConnection())
                    {
                        connection.Delete<SyncFile>(syncFile => deletedItem.Hash == syncFile.FileHash);
                    }
                }
            });

            // Undo reverses BeginDelete: it cancels the scheduled deletion, drops the pending
            // hash, reinserts the row at its saved position and restores any cleared instant
            // upload settings.
            callback.Undo += ((deletedItem, jFile) =>
            {
                deletedItem.CancelDeletion();
                toBeDeleted.Remove(deletedItem.Hash);
                AddItemToList(deletedItem, deletedItem.ListPosition);

                if (itemIsPhotoSyncFolder)
                {
                    PrefHelper.InstantUploadPhotosEnabled = true;
                    PrefHelper.InstantUploadPhotoFolderHash = deletedItem.Hash;
                    PrefHelper.InstantUploadPhotosFolderPath = folderPath;
                }

                if (itemIsVideoSyncFolder)
                {
                    PrefHelper.InstantUploadVideosEnabled = true;
                    PrefHelper.InstantUploadVideoFolderHash = deletedItem.Hash;
                    PrefHelper.InstantUploadVideosFolderPath = folderPath;
                }

                Analytics.Instance.TrackEvent(EventCategory.ItemActions, "Undo delete", deletedItem.ToString());
            });

            tempSnackbar.SetAction(Resources.GetString(Resource.String.undo), (Action<View>)null);
            tempSnackbar.SetCallback(callback);
            tempSnackbar.Show();
        }

        /// <summary>
        /// Deletes on the server through the item, then for a file removes a copy stored under its
        /// plain name in the app's private files directory, if one exists there.
        /// </summary>
        private async Task Delete(Item item)
        {
            await item.DeleteAsync(PrefHelper.PHPSessionId);

            if (item is File)
            {
                // Delete cached file
                Java.IO.File f = FileInDirectory(Android.App.Application.Context.FilesDir, item.Name);

                if (f != null && f.Exists())
                {
                    f.Delete();
                }
            }
        }

        /// <summary>
        /// Returns dir/name only when its canonical path lies inside dir, and null otherwise. For
        /// dir "/cache" and name "../x", the canonical path "/x" does not start with "/cache/", so
        /// the result is null.
        /// </summary>
        private static Java.IO.File FileInDirectory(Java.IO.File dir, string name)
        {
            Java.IO.File f = new Java.IO.File(dir, name);
            string basePath = new Java.IO.File(dir?.Path ?? string.Empty).CanonicalPath;

            // The trailing separator stops a sibling such as "/cache2/x" from matching the base
            // "/cache".
            if (!basePath.EndsWith(Java.IO.File.Separator, StringComparison.Ordinal))
            {
                basePath += Java.IO.File.Separator;
            }

            return f.CanonicalPath.StartsWith(basePath, StringComparison.Ordinal) ? f : null;
        }

        /// <summary>
        /// Only the first grant result is checked, since this fragment requests a single
        /// permission. On a grant, the remembered file is downloaded and the field is cleared.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            if (requestCode == RC_WRITE_STORAGE_PERM && grantResults.Length > 0 && grantResults[0] == Android.Content.PM.Permission.Granted)
            {
                (Activity as MainActivity)?.DownloadFile(fileToDownload);
                fileToDownload = null;
            }
        }

        /// <summary>
        /// Adds the current upload and the queued uploads of this folder, each inserted at index 0,
        /// so they end up in reverse. With current C and queue Q1, Q2, the list starts Q2, Q1, C.
        /// </summary>
        private void AddCurrentUploadsToList(List<Item> list)
        {
            if (UploadService.UploadInProgress)
            {
                if (UploadService.CurrentUpload != null && UploadService.CurrentUpload.Parent.Hash == folder.Hash)
                {
                    list.Insert(0, UploadService.CurrentUpload);
                }

                foreach (QueueItem qItem in UploadService.UploadQueue)
                {
                    if (qItem.Item.Parent.Hash == folder.Hash)
                    {
                        list.Insert(0, qItem.Item);
                    }
                }
            }
        }

        /// <summary>
        /// Runs after AddCurrentUploadsToList and also inserts at index 0, so failed uploads end up
        /// above pending ones, in reverse queue order.
        /// </summary>
        private void AddFailedUploadsToList(List<Item> list)
        {
            if (UploadService.FailedUploads != null && UploadService.FailedUploads.CurrentCount > 0)
            {
                foreach (QueueItem qItem in UploadService.FailedUploads)
                {
                    if (qItem.Item.Parent.Hash == folder.Hash)
                    {
                        list.Insert(0, qItem.Item);
                    }
                }
            }
        }

        /// <summary>
        /// When offline, it shows an error and returns an empty list. Online, it loads subfolders
        /// or all children while passing the pending-delete set, then optionally prepends uploads.
        /// Either way, folders whose hash is in the synced set are marked Synced.
        /// </summary>
        protected override async Task<List<Item>> GetItemList()
        {
            List<Item> list = new List<Item>();

            if (!NetworkHelper.IsConnected)
            {
                Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, Resource.String.network_error, Snackbar.LengthLong).Show();
            }
            else
            {
                if (ExcludeFiles)
                {
                    list = await folder.Subfolders(PrefHelper.PHPSessionId, toBeDeleted);
                }
                else
                {
                    list = await folder.GetChildrenAsync(PrefHelper.PHPSessionId, toBeDeleted);
                }

                if (AddCurrentUploads)
                {
                    AddCurrentUploadsToList(list);

                    AddFailedUploadsToList(list);
                }
            }

            foreach(Item item in list)
            {
                if(item is Folder && syncedFolderHashes.Contains(item.Hash))
                {
                    (item as Folder).Synced = true;
                }
            }

            return list;
        }

        /// <summary>
        /// Adds a folder that FolderSyncService created under this folder at the top, marked
        /// synced, and records its hash. A count of 1 after the insert means the list had been
        /// empty.
        /// </summary>
        private void FolderCreatedHandler(object sender, ItemEventArgs e)
        {
            if(e.ParentHash == folder.Hash)
            {
                Folder newFolder = new FolderBuilder().Hash(e.ItemHash).Name(e.Name).UploadDate(DateTime.Now).Synced(true).Parent(folder).Build();

                AddItemToList(newFolder, 0);

                syncedFolderHashes.Add(newFolder.Hash);

                if(itemList.Count == 1)
                {
                    RemoveNoItemsMessage();
                }
            }
        }

        /// <summary>
        /// The hash leaves the synced set for any parent. When the folder is a child of this one,
        /// its row is removed on the UI thread, and the empty-list message appears if none remain.
        /// </summary>
        private void FolderDeletedHandler(object sender, ItemEventArgs e)
        {
            syncedFolderHashes.Remove(e.ItemHash);

            if (e.ParentHash == folder.Hash)
            {
                Folder deletedFolder = null;

                foreach(Item item in itemList)
                {
                    if(item is Folder && item.Hash == e.ItemHash)
                    {
                        deletedFolder = item as Folder;
                        break;
                    }
                }

                if(deletedFolder != null)
                {
                    (Activity as Activity)?.RunOnUiThread(() =>
                    {
                        RemoveFromList(deletedFolder);

                        int count = itemList.Count;

                        if (count == 0)
                        {
                            ShowNoItemsMessage();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Does the same for a file deleted under this folder, except that the synced folder set is
        /// left unchanged.
        /// </summary>
        private void FileDeletedHandler(object sender, ItemEventArgs e)
        {
            if(e.ParentHash == folder.Hash)
            {
                File deletedFile = null;

                foreach (Item item in itemList)
                {
                    if (item is File && item.Hash == e.ItemHash)
                    {
                        deletedFile = item as File;
                        break;
                    }
                }

                if(deletedFile != null)
                {
                    (Activity as Activity)?.RunOnUiThread(() =>
                    {
                        RemoveFromList(deletedFile);

                        int count = itemList.Count;

                        if (count == 0)
                        {
                            ShowNoItemsMessage();
                        }
                    });
                }
            }
        }
    }
}
