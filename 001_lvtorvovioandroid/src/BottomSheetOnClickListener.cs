/*
 * Handles taps on the bottom sheet's three buttons: create a folder, pick files to upload, or take
 * a photo. Folder creation checks the network, asks for a name, calls the API on a background
 * task, then updates the current list on the UI thread or offers a retry. The photo path checks
 * permissions, creates a target file and appends it to a static queue shared by every instance,
 * then starts the camera. When UploadService reports an upload whose name matches the queue head,
 * that photo leaves the queue and is deleted unless photos are to be kept.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Java.IO;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.OS;
using Android.Provider;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Android.Support.Design.Widget;
using lv.torvovio.shared;
using File = Java.IO.File;

namespace lv.torvovio.android
{
	public class BottomSheetOnClickListener : Java.Lang.Object, View.IOnClickListener
	{
		public const int FILE_SELECT_CODE = 0;
		public const int TAKE_PHOTO_CODE = 1;
		/// <summary>
		/// Photos in capture order, oldest first; null whenever nothing is pending, because the
		/// upload handler resets it to null once it empties. It is static, so all listener
		/// instances share it.
		/// </summary>
		private static List<File> photoQueue;

		private MainActivity act;

		public BottomSheetOnClickListener(MainActivity act)
		{
            this.act = act;

            // Subscribes to a static event, so each constructed listener adds its own handler and
            // each one receives every upload notification.
            UploadService.FileUploaded += FileUploadedEventHandler;
		}

        /// <summary>
        /// Newest queued photo file, or null when no queue exists.
        /// </summary>
        public static File LastPhoto => photoQueue?.Last();
		public void OnClick(View v)
		{
			// The sheet is dismissed before any action, whichever button was tapped.
			act.BottomSheet.Dismiss();
			switch (v.Id)
			{
				case Resource.Id.buttonBottomSheetAddFolder: DisplayFolderNameInputDialog(); break;
				case Resource.Id.buttonBottomSheetAddFile: StartFileChooser(); break;
				case Resource.Id.buttonBottomSheetTakePhoto: TakePhoto(); break;
			}
		}

        private void FileUploadedEventHandler(object sender, UploadingFile file)
        {
            // Only the head entry is compared, and only by file name. If the uploaded file matches
            // a later entry, for example the second photo, nothing is removed.
            if (photoQueue != null && photoQueue[0].Name == file.Name)
            {
                File photo = photoQueue[0];
                photoQueue.RemoveAt(0);

                // The queue entry is dropped even when the file itself is kept.
                if(!PrefHelper.SavePhotos)
                {
                    photo.Delete();
                }

                if(photoQueue.Count == 0)
                {
                    // Resetting to null lets TakePhoto create a fresh list and makes LastPhoto
                    // return null.
                    photoQueue = null;
                }
            }
        }

        public void TakePhoto()
        {
            // Camera and storage permissions are both needed. Each denied one is collected so that
            // a single request asks for all of them.
            Permission cameraPermission = ContextCompat.CheckSelfPermission(act, Manifest.Permission.Camera);
            Permission readStoragePermission = ContextCompat.CheckSelfPermission(act, Manifest.Permission.ReadExternalStorage);

            List<string> neededPermissions = new List<string>(2);
            if (cameraPermission == Permission.Denied)
                neededPermissions.Add(Manifest.Permission.Camera);
            if (readStoragePermission == Permission.Denied)
                neededPermissions.Add(Manifest.Permission.ReadExternalStorage);

            if (neededPermissions.Count > 0)
            {
                // Only the storage permission is asked about. When the system says a rationale
                // should be shown, a dialog explains it first and re-requests only if the user
                // taps open.
                if (ActivityCompat.ShouldShowRequestPermissionRationale(act, Manifest.Permission.ReadExternalStorage))
                {
                    Android.App.AlertDialog.Builder dialogBuilder = new Android.App.AlertDialog.Builder(act);
                    dialogBuilder
                        .SetTitle(Resource.String.permissionTitle)
                        .SetMessage(Resource.String.texPermissionReadStorageAfterFail)
                        .SetCancelable(false)
                        .SetNegativeButton(Resource.String.cancel, (x, y) => dialogBuilder.Dispose())
                        .SetPositiveButton(Resource.String.open, (x, y) =>
                        {
                            dialogBuilder.Dispose();
                            ActivityCompat.RequestPermissions(act, neededPermissions.ToArray(), 0);
                        });

                    // Runs on the UI thread so the dialog can also be shown when TakePhoto is
                    // called from another thread.
                    act.RunOnUiThread(() => dialogBuilder.Show());
                }
                else
                {
                    // Requesting permissions ends this call with request code 0. The camera starts
                    // only on a later call, once both permissions are granted.
                    ActivityCompat.RequestPermissions(act, neededPermissions.ToArray(), 0);
                }
            }
            else
            {
                Intent cameraIntent = new Intent(MediaStore.ActionImageCapture);
                // If no app can handle the capture intent, the tap does nothing.
                if (cameraIntent.ResolveActivity(Application.Context.PackageManager) != null)
                {
                    File photoFile = null;
                    try
                    {
                        if (photoQueue == null)
                        {
                            photoQueue = new List<File>();
                        }

                        // The file is queued before the camera runs; a cancelled capture wrote no
                        // file, so its entry is dropped here instead of staying at the head.
                        photoFile = CreateImageFile();
                        photoQueue.RemoveAll(p => !p.Exists());
                        photoQueue.Add(photoFile);
                    }
                    catch (Exception e)
                    {
                        Xamarin.Insights.Report(e, Xamarin.Insights.Severity.Error);
                    }

                    // A null file means creating or queueing it threw and was reported, so the
                    // camera is not started.
                    if (photoFile != null)
                    {
                        cameraIntent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(photoFile));
                        act.StartActivityForResult(cameraIntent, TAKE_PHOTO_CODE);
                    }
                }
            }
        }

        private File CreateImageFile()
        {
            // The name has one-second resolution and looks like IMG_<yyyyMMdd_HHmmss>.jpg.
            string time = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            string fileName = "IMG_" + time;

            // A fixed subfolder of the public Pictures directory, created on first use.
            var dir = new File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), "contoso");
            if (!dir.Exists())
                dir.Mkdir();

            File photo = new File(dir, fileName + ".jpg");
            photo.SetWritable(true);

            return photo;
        }

        private void DisplayFolderCreatedMessage()
        {
            act.RunOnUiThread(() => {
                Toast.MakeText(Application.Context, Resource.String.folderCreated, ToastLength.Long).Show();
            });
        }

        private void DisplayFolderNotCreatedMessage(string name)
        {
            act.RunOnUiThread(() =>
            {
                string message = $"{Application.Context.Resources.GetString(Resource.String.messageFolder)} {name} {Application.Context.Resources.GetString(Resource.String.messageFolderCreationFailure)}";

                Snackbar snackbar = Snackbar.Make(act.CoordinatorLayout, message, Snackbar.LengthShort);
                // Retry reruns the whole creation with the same name, which can show this snackbar
                // again.
                snackbar.SetAction(Resource.String.retry, async v =>
                {
                    await TryCreateFolder(name);
                });

                snackbar.Show();
            });
        }

        private void DisplayFolderNameInputDialog()
        {
            if (!NetworkHelper.IsConnected)
            {
                Snackbar.Make(act.CoordinatorLayout, Resource.String.errorNoInternet, Snackbar.LengthShort).Show();
            }
            else
            {
                Android.Support.V7.App.AlertDialog.Builder dialog = new Android.Support.V7.App.AlertDialog.Builder(act);
                dialog.SetTitle(Resource.String.createFolderDialogTitle);

                LayoutInflater inflater = act.LayoutInflater;
                View view = inflater.Inflate(Resource.Layout.DialogEditText, null);

                dialog.SetView(view);
                var text = view.FindViewById<TextInputLayout>(Resource.Id.editDialogInput);

                dialog.SetNegativeButton(Resource.String.cancel, (x, y) =>
                {
                    dialog.Dispose();
                });

                dialog.SetPositiveButton(Resource.String.ok, (x, y) =>
                {
                    // Runs off the UI thread. TryCreateFolder therefore shows its messages and
                    // list changes through RunOnUiThread.
                    Task.Run(async () => await TryCreateFolder(text.EditText.Text));
                });

                act.RunOnUiThread(() =>
                {
                    Android.Support.V7.App.AlertDialog alert = dialog.Show();
                    // Pans the window instead of resizing it when the keyboard opens.
                    alert.Window.SetSoftInputMode(SoftInput.AdjustPan);
                });
            }
        }

        private async Task TryCreateFolder(string name)
        {
            try
            {
                // The parent is the folder shown by the current fragment, which must be a
                // RemoteFileListFragment.
                Folder folder = await ApiController.CreateFolderAsync(name, PrefHelper.PHPSessionId, (act.CurrentFragment as RemoteFileListFragment).Folder);

                DisplayFolderCreatedMessage();
                act.RunOnUiThread(() =>
                {
                    act.CurrentFragment.AddItemToList(folder);
                    act.CurrentFragment.RemoveNoItemsMessage();
                    
                    tracking.Analytics.Instance.TrackEvent(tracking.EventCategory.ItemActions, "New folder", "From bottom sheet");
                });
            }
            catch (FolderNotCreatedException)
            {
                // Only this exception leads to the retry snackbar. Other exceptions are not caught
                // here.
                DisplayFolderNotCreatedMessage(name);
            }
        }

        private void StartFileChooser()
        {
            if (!NetworkHelper.IsConnected)
            {
                Snackbar.Make(act.CoordinatorLayout, Resource.String.errorNoInternet, Snackbar.LengthShort).Show();
            }
            else
            {
                Intent intent = new Intent(Intent.ActionGetContent);
                intent.SetType("*/*");

                // Multiple selection is only requested on API 18 and later.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr2)
                {
                    intent.PutExtra(Intent.ExtraAllowMultiple, true);
                }

                intent.AddCategory(Intent.CategoryOpenable);
                intent.AddFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);

                try
                {
                    // Results come back to the activity with FILE_SELECT_CODE.
                    act.StartActivityForResult(Intent.CreateChooser(intent, Application.Context.Resources.GetString(Resource.String.fileSelectTitle)), FILE_SELECT_CODE);
                }
                catch (ActivityNotFoundException)
                {
                    Toast.MakeText(act, Resource.String.noFileExplorer, ToastLength.Long).Show();
                }
            }
        }

        public static Android.Net.Uri GetImageContentUri(Context context, File imageFile)
        {
            string filePath = imageFile.AbsolutePath;
            // Looks up an existing MediaStore image row whose stored file path equals this file's
            // absolute path.
            ICursor cursor = context.ContentResolver.Query(MediaStore.Images.Media.ExternalContentUri, new string[] { MediaStore.Images.ImageColumns.Id },
                    MediaStore.Images.ImageColumns.Data + "=? ", new string[] { filePath }, null);
            
            if (cursor != null && cursor.MoveToFirst())
            {
                int id = cursor.GetInt(cursor.GetColumnIndex(MediaStore.Images.ImageColumns.Id));
                cursor.Close();
                return Android.Net.Uri.WithAppendedPath(MediaStore.Images.Media.ExternalContentUri, "" + id);
            }
            else
            {
                cursor?.Close();
                // With no row, the file is registered in MediaStore if it exists, and the new
                // row's URI is returned. Otherwise the result is null.
                if (imageFile.Exists())
                {
                    var values = new ContentValues();
                    values.Put(MediaStore.Images.ImageColumns.Data, filePath);

                    return context.ContentResolver.Insert(MediaStore.Images.Media.ExternalContentUri, values);
                }
                else
                {
                    return null;
                }
            }
        }

    }
}
