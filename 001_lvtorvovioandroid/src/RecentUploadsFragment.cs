/*
 * List fragment showing failed uploads first, then the current upload and the queue, then past
 * uploads from the database, newest first. It subscribes to UploadService events in OnCreate and
 * removes those same handlers in OnDestroy. Tapping a failed upload restarts the failed uploads,
 * and tapping another item opens a cached copy or downloads it first. The item menu can cancel one
 * upload.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Java.IO;
using lv.torvovio.android.services;
using lv.torvovio.android.tracking;
using lv.torvovio.shared;
using lv.torvovio.shared.DB;
using lv.torvovio.shared.models;
using static lv.torvovio.android.tracking.EventCategory;
using PopupMenu = Android.Widget.PopupMenu;

namespace lv.torvovio.android
{
	using System.Linq;
	using System.Threading.Tasks;

	public class RecentUploadsFragment : BaseListFragment
	{
		EventHandler<UploadingFile> fileEnqueuedHandler;
		EventHandler<lv.torvovio.shared.File> fileUploadCanceledHandler;

		public RecentUploadsFragment()
		{
		}

		public override string Name => Application.Context.GetString(Resource.String.recent);

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			adapter.DisplayOptionsMenu = false;
			adapter.DisplayFullPath = true;
			adapter.ItemMenuClick += ItemMenuClicked;

			// The delegate is kept in a field as it is subscribed, so OnDestroy can remove the
			// same instance; otherwise the service's event would keep referencing this fragment
			// after it is destroyed.
			UploadService.FileEnqueued += fileEnqueuedHandler = (sender, e) =>
			{
				adapter.Add(e);
			};

			UploadService.FileUploadCanceled += fileUploadCanceledHandler = (sender, e) =>
			{
				// Removal is marshalled onto the UI thread through the hosting activity.
				Activity.RunOnUiThread(() => RemoveFromList(e));
			};
		}

		public override void OnDestroy()
		{
			base.OnDestroy();

			UploadService.FileEnqueued -= fileEnqueuedHandler;
			UploadService.FileUploadCanceled -= fileUploadCanceledHandler;
		}

		void ItemMenuClicked(int position, View view)
		{
			// A position of -1 marks a tap that has no valid row.
			if (position == -1 || position > adapter.ItemList.Count)
			{
				return;
			}

			var popup = new PopupMenu(Context, view);
			popup.Inflate(Resource.Menu.popup_item_actions_recent_uploads);
			popup.MenuItemClick += (sender, e) => ItemMenuItemClicked(position, e);
			popup.Show();
		}

		void ItemMenuItemClicked(int position, PopupMenu.MenuItemClickEventArgs e)
		{
			var item = adapter.ItemList[position];
			switch (e.Item.ItemId)
			{
				case Resource.Id.menu_cancel:

					Analytics.Instance.TrackEvent(EventCategory.ItemActions, "Cancel upload");

					var intent = new Intent(Context, typeof(UploadService));
					intent.SetAction("lv.torvovio.CANCEL_SINGLE");
					// The service identifies the upload by its parent folder hash and its file
					// name, so the item's Parent must be an Item.
					intent.PutExtra("lv.torvovio.extra.FOLDER_HASH", ((Item)item.Parent).Hash);
					intent.PutExtra("lv.torvovio.extra.FILE_NAME", item.Name);
					Context.StartService(intent);
					break;
			}
		}

		void AddRecentUploadsToList(List<Item> list)
		{
			using (var db = new DatabaseConnection())
			{
				// Stored rows are reversed so the most recently stored upload comes first; the
				// connection is disposed once the copying is done.
				var recentUploads = Enumerable.Reverse(db.Items<RecentUpload>());

				foreach (var upload in recentUploads)
				{
					list.Add(upload);
				}
			}
		}

		void AddCurrentUploadsToList(List<Item> list)
		{
			if (UploadService.CurrentUpload != null)
			{
				list.Add(UploadService.CurrentUpload);
			}

			if (UploadService.UploadQueue != null)
			{
				foreach (var uploadQueueItem in UploadService.UploadQueue)
				{
					list.Add(uploadQueueItem.Item);
				}
			}
		}

		void AddFailedUploadsToList(List<Item> list)
		{
			if (UploadService.FailedUploads != null)
			{
				foreach (var failedUpload in UploadService.FailedUploads)
				{
					list.Add(failedUpload.Item);
				}
			}
		}

		/// <summary>
		/// Builds the list synchronously and wraps it in a finished task; the order of the three
		/// calls sets the display order.
		/// </summary>
		protected override Task<List<Item>> GetItemList()
		{
			var list = new List<Item>();
			AddFailedUploadsToList(list);
			AddCurrentUploadsToList(list);
			AddRecentUploadsToList(list);

			return Task.FromResult(list);
		}

		protected override void ItemClicked(object sender, int position)
		{
			if (position == -1 || position > adapter.ItemList.Count)
			{
				return;
			}

			var item = adapter.ItemList[position];

			// A tap on any failed upload restarts every failed upload, not only this one.
			if (item is UploadingFile && (item as UploadingFile).FailedToUpload)
			{
				var intent = new Intent(Context, typeof(UploadService));
				intent.SetAction("lv.torvovio.RESTART_FAILED_UPLOADS");
				Context.StartService(intent);
				return;
			}

			// Files are cached in the external cache under their hash and name, so two files with
			// the same name in different folders keep their own copies.
			var cache = new Java.IO.File(Activity.ExternalCacheDir, item.Hash + "_" + item.Name);
			cache.DeleteOnExit();

			if (cache.Exists())
			{
				OpenFile(cache);
			}
			else
			{
				// Items that are not failed uploads are cast to the shared File type here, so only
				// file items should reach this branch.
				DownloadAndOpenFile((lv.torvovio.shared.File)item, cache);
			}
		}
	}
}
