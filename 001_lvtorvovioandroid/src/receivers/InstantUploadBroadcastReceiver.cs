/*
 * Receives the camera's new-picture and new-video broadcasts. If storage read permission is
 * granted and instant upload is enabled for that media kind, it starts InstantUploadService with
 * the media URI and the configured destination folder hash. Broadcasts without data, or with any
 * other action, are ignored.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Support.V4.Content;
using Android.Telephony;
using lv.torvovio.android.services;

namespace lv.torvovio.android.receivers
{
	[BroadcastReceiver(Enabled = true, Name = "lv.torvovio.InstantUploadBroadcastReceiver")]
	[IntentFilter(new[] { "android.hardware.action.NEW_PICTURE" }, Categories = new[] { "android.intent.category.DEFAULT" }, DataMimeType = "image/*")]
	[IntentFilter(new[] { "android.hardware.action.NEW_VIDEO" }, Categories = new[] { "android.intent.category.DEFAULT" }, DataMimeType = "video/*")]
	public class InstantUploadBroadcastReceiver : BroadcastReceiver
	{
		public InstantUploadBroadcastReceiver()
		{
		}

		public override void OnReceive(Context context, Intent intent)
		{
			// A denied read permission drops the broadcast here, before any preference is checked.
			Permission readPermission = ContextCompat.CheckSelfPermission(context, Android.Manifest.Permission.ReadExternalStorage);
			if (readPermission == Permission.Denied)
			{
				return;
			}

			if (intent.Data != null)
			{
				if (intent.Action == "android.hardware.action.NEW_PICTURE")
				{
					HandlePicture(context, intent);
				}
				else if (intent.Action == "android.hardware.action.NEW_VIDEO")
				{
					HandleVideo(context, intent);
				}
			}
		}

		void HandlePicture(Context context, Intent intent)
		{
			if (!PrefHelper.InstantUploadPhotosEnabled)
			{
				return;
			}

			StartInstantUpload(context, intent.Data, PrefHelper.InstantUploadPhotoFolderHash);
		}

		void HandleVideo(Context context, Intent intent)
		{
			if (!PrefHelper.InstantUploadVideosEnabled)
			{
				return;
			}

			StartInstantUpload(context, intent.Data, PrefHelper.InstantUploadVideoFolderHash);
		}

		// The media URI travels as the intent data and the folder hash as an extra. The hash is
		// passed as read from preferences at that moment, even if it is null.
		void StartInstantUpload(Context context, Uri uri, string folderHash)
		{
			var intent = new Intent(context, typeof(services.InstantUploadService));
			intent.SetData(uri);
			intent.PutExtra("lv.torvovio.extra.FOLDER_HASH", folderHash);

			context.StartService(intent);
		}
	}
}
