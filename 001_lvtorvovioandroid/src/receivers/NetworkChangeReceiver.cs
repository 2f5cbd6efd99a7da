/*
 * On each connectivity change, starts the database upload service when uploading is allowed and
 * none is running, and stops it when uploading is not allowed but one is running. Separately, it
 * starts a manual folder sync when more than five minutes have passed since the last sync and no
 * manual sync is running.
 */
using lv.torvovio.android.services;
using System;
using Android.App;
using Android.Content;

namespace lv.torvovio.android.receivers
{
	[BroadcastReceiver]
	[IntentFilter(new[] { "android.net.conn.CONNECTIVITY_CHANGE" })]
	public class NetworkChangeReceiver : BroadcastReceiver
	{
		public NetworkChangeReceiver() : base()
		{
		}

		public override void OnReceive(Context context, Intent intent)
		{
			if (InstantUploadService.CanUploadNow)
			{
				if (!UploadFromDBService.UploadInProgress)
				{
					context.StartService(UploadFromDBService.StartIntent);
				}
			}
			else
			{
				if (UploadFromDBService.UploadInProgress)
				{
					context.StopService(new Intent(context, typeof(UploadFromDBService)));
				}
			}

			if ((DateTime.UtcNow - PrefHelper.LastSyncTime).TotalMinutes > 5 && FolderSyncService.CanUploadNow && !FolderSyncService.ManualSyncInProgress)
			{
				Intent syncIntent = new Intent(context, typeof(FolderSyncService));
				syncIntent.SetAction("lv.torvovio.MANUAL_SYNC");
				context.StartService(syncIntent);
			}
		}
	}
}
