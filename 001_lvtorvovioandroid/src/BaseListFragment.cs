using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Support.V4.App;
using Android.Net;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Animation;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;
using Android.Gms.Analytics;
using Java.IO;

using lv.torvovio.shared;
using lv.torvovio.android.tracking;
using System.Net;
using System.ComponentModel;
using Fragment = Android.Support.V4.App.Fragment;

namespace lv.torvovio.android
{
	/// <summary>
	/// A fragment that shows a list of files and directories (name, size, when modified)
	/// </summary>
	public abstract class BaseListFragment : Fragment
	{
		protected RecyclerView recyclerView;
		protected ItemListAdapter adapter;
		protected List<Item> itemList;
		protected SwipeRefreshLayout swipeRefreshLayout;
		ProgressBar progressBar;

		bool noItemsMessageVisible;

		public abstract string Name { get; }

		protected abstract Task<List<Item>> GetItemList();

		public bool AddCurrentUploads { get; set; }

		public bool DisplayOptionsMenu { get; set; }

		public List<Item> ItemList {
			get {
				return itemList;
			}
		}

		public RecyclerView RecyclerView {
			get {
				return recyclerView;
			}
		}

		public ItemListAdapter Adapter {
			get {
				return adapter;
			}
		}

		/// <summary>
		/// This is to check if the message about no items in the folder should be visible and act accordingly.
		/// </summary>
		/// <value><c>true</c> if no items message visible; otherwise, <c>false</c>.</value>
		public bool NoItemsMessageVisible {
			get {
				return noItemsMessageVisible;
			}
		}

		/// <summary>
		/// This is for setting parameters like <c>itemList</c>. You may wish to have adapter access in child fragments.
		/// </summary>
		/// <param name="savedInstanceState">Saved instance state.</param>
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			itemList = new List<Item>();
			// Activity.Application must be a CacheApplication, or this cast throws.
			adapter = new ItemListAdapter(itemList, ((CacheApplication)Activity.Application).ThumbnailCache);
			adapter.ItemClick += ItemClicked;
		}

		/// <summary>
		/// Method for downloading a list and updating the <c>itemList</c> and <c>adapter</c>.
		/// After updating, make sure not to show a message about an empty list or to hide one already being shown.
		/// 
		/// This can also be used on the <c>swipeRefreshLayout</c> in MainActivity, for example if it was triggered by
		/// opening the fragment (MainActivity).
		/// </summary>
		public void RefreshRecyclerView(object sender, EventArgs e)
		{
			if (!NetworkHelper.IsConnected)
			{
				// The cast requires the hosting activity to implement ICoordLayoutActivity; there
				// is no Toast fallback here.
				Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, Resource.String.error_noconnection, Snackbar.LengthLong).Show();
				swipeRefreshLayout.Refreshing = false;
				return;
			}

			// Update itemList from a server or elsewhere
			if (sender is MainActivity)
			{
				swipeRefreshLayout.Refreshing = true;
			}

			Task.Run(async () =>
				{
					// The count is taken before the fetch so the message appears only when a
					// non-empty list becomes empty; an already-empty list keeps its existing
					// message instead of inflating a second one.
					int oldCount = itemList.Count;
					List<Item> newList = await GetItemList();
					// If the fragment is detached by the time the fetch ends, the new list is
					// dropped and itemList keeps its old contents.
					Activity?.RunOnUiThread(() =>
					{
						itemList = newList;
						adapter.UpdateList(newList);
						swipeRefreshLayout.Refreshing = false;

						if (oldCount != 0 && itemList.Count == 0)
						{
							ShowNoItemsMessage();
						}
						else if (noItemsMessageVisible && itemList.Count > 0)
						{
							RemoveNoItemsMessage();
						}
					});
				});
		}

		/// <summary>
		/// Create a fragment that shows a list of files and directories:
		/// Name of the file/directory, size, last changed date
		/// Set the adapter, recyclerview and progressbar
		/// </summary>
		/// <returns>The create view.</returns>
		/// <param name="inflater">Inflater.</param>
		/// <param name="container">Container.</param>
		/// <param name="savedInstanceState">Saved instance state.</param>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.fragment_list, container, false);

			progressBar = view.FindViewById<ProgressBar>(Resource.Id.fragment_list_progressbar);

			Task.Run(async () =>
				{
					// itemList is assigned on the worker thread, and the adapter only sees it once
					// the UI-thread callback runs.
					itemList = await GetItemList();

					Activity?.RunOnUiThread(() =>
					{
						// The progress bar is detached from its parent rather than hidden; if it
						// has no parent, nothing is removed.
						ViewGroup parent = progressBar.Parent as ViewGroup;
						if (parent != null)
							parent.RemoveView(progressBar);

						// Set adapter
						adapter.UpdateList(itemList);

						if (itemList.Count == 0)
						{
							ShowNoItemsMessage();
						}
					});
				});

			//Find the RecyclerView from xml and set the adapter
			swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.fragment_list_swiperefreshlayout);
			swipeRefreshLayout.Refresh += (sender, e) =>
			{
				Analytics.Instance.TrackEvent(EventCategory.ListActions, "Refresh list", "By dragging");
				RefreshRecyclerView(sender, e);
			};
			recyclerView = view.FindViewById<RecyclerView>(Resource.Id.fragment_list_recyclerview);
			recyclerView.SetAdapter(adapter);
			recyclerView.SetLayoutManager(new LinearLayoutManager(Context));

			return view;
		}

		/// <summary>
		/// Add an item to <c>itemList</c> and make the change in the adapter.
		/// If <c>position</c> is specified, add item to specified position.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="position">Position.</param>
		public void AddItemToList(Item item, int position=-1)
		{
			Activity activity = (Activity)Activity;
			if (activity == null)
				return;
			
			activity.RunOnUiThread(() =>
				{
					// -1 means append, and any position past the end is also treated as an append
					// instead of throwing.
					if (position == -1 || position > itemList.Count)
					{
						// Add last
						itemList.Add(item);
						adapter.Add(item);
					}
					else
					{
						// Add on a position
						itemList.Insert(position, item);
						adapter.Add(position, item);

						// With a single item there is nothing to scroll to.
						if (adapter.ItemCount > 1)
						{
							recyclerView.ScrollToPosition(position);
						}
					}
						});
		}

		/// <summary>
		/// Remove the Item from list with a specific position in adapter.ItemList and update the adapter.
		/// </summary>
		/// <param name="adapterPosition">Position in adapter's list of items.</param>
		public void RemoveFromList(int adapterPosition)
		{
			Activity activity = (Activity)Activity;
			if (activity == null)
				return;

			activity.RunOnUiThread(() =>
				{
					// The item is looked up in the adapter's list because the position refers to
					// it, then removed from itemList by value, so the two lists need not share an
					// order.
					Item item = adapter.ItemList[adapterPosition];
					itemList.Remove(item);
					adapter.Remove(adapterPosition);
				});
		}

		/// <summary>
		/// Remove the <paramref name="item"/> from the list.
		/// Also updates the adapter if necessary.
		/// </summary>
		/// <param name="item">File to remove.</param>
		public void RemoveFromList(Item item)
		{
			// Remove the file from list and from adapter
			if (item != null)
			{
				itemList.Remove(item);
				adapter.Remove(item);
			}
		}

		public void RemoveFromList(string name)
		{
			for (int i = 0; i < adapter.ItemList.Count; i++)
			{
				// Only File entries are compared, so a non-File entry with the same name is kept.
				if (!(adapter.ItemList[i] is lv.torvovio.shared.File))
					continue;
				
				if (adapter.ItemList[i].Name == name)
				{
					RemoveFromList(i);
				}
			}
		}

		/// <summary>
		/// Change the adapter list and animate the change from the old list to the new list (moving items).
		/// </summary>
		/// <param name="newList">New list.</param>
		public void AnimateToList(List<Item> newList)
		{
			adapter.AnimateTo(newList);
		}

		/// <summary>
		/// Animates and adds "no items in this folder" message to <c>View</c>
		/// Also updates the noItemsMessageVisible.
		/// </summary>
		public void ShowNoItemsMessage()
		{
			// Before the view exists, or if it is not a RelativeLayout, nothing is shown and the
			// flag stays false.
			RelativeLayout layout = View as RelativeLayout;
			if (layout != null)
			{
				View emptyView = Activity.LayoutInflater.Inflate(Resource.Layout.fragment_list_noitems, layout, false);
				// It starts at zero scale so the animation below grows it to full size.
				emptyView.ScaleX = emptyView.ScaleY = 0f;
				// RemoveNoItemsMessage finds the view by this tag.
				emptyView.Tag = "no_items_view";
				layout.AddView(emptyView);
				(emptyView.LayoutParameters as RelativeLayout.LayoutParams).AddRule(LayoutRules.CenterInParent);
				emptyView.Animate().ScaleX(1f).ScaleY(1f);
				noItemsMessageVisible = true;
			}
		}

		/// <summary>
		/// Animates and removes "no items in this folder" message to <c>View</c>
		/// Also updates the noItemsMessageVisible.
		/// </summary>
		public void RemoveNoItemsMessage()
		{
			RelativeLayout layout = View as RelativeLayout;
			View emptyView = layout?.FindViewWithTag("no_items_view");
			if (emptyView != null)
			{
				// The view stays in the layout until the shrink animation ends, but the flag is
				// cleared at once.
				emptyView.Animate().ScaleX(0f).ScaleY(0f).SetListener(new AnimationListener(layout, emptyView));
				noItemsMessageVisible = false;
			}
		}

		/// <summary>
		/// When message is removed, remove the message view as well.
		/// </summary>
		class AnimationListener : Java.Lang.Object, Animator.IAnimatorListener
		{
			ViewGroup root;
			View child;
			public AnimationListener(ViewGroup root, View child)
			{
				this.root = root;
				this.child = child;
			}

			public void OnAnimationEnd(Animator animation)
			{
				// Only the end callback detaches the view; a cancelled animation leaves it in
				// place.
				root.RemoveView(child);
			}

			public void OnAnimationCancel(Animator animation)
			{
			}

			public void OnAnimationRepeat(Animator animation)
			{
			}

			public void OnAnimationStart(Animator animation)
			{
			}
		}

		/// <summary>
		/// Opens the downloaded file by instantiating an intent to open an appropriate app.
		/// If no such app was found, show an error message and then delete the downloaded file.
		/// </summary>
		/// <param name="file">File.</param>
		protected void OpenFile(Java.IO.File file)
		{
			// Open the file
			Android.Net.Uri data = Android.Net.Uri.FromFile(file);
			Intent intent = new Intent(Intent.ActionView);
			string mimetypeExtension = MimeTypeMap.GetMimeType(file.Name);
			intent.SetDataAndType(data, mimetypeExtension);
			try
			{
				StartActivity(intent);
			}
			catch (ActivityNotFoundException)
			{
				Activity activity = (Activity)Activity;
				if (activity != null)
				{
					activity.RunOnUiThread(() =>
					{
						Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, 
							Resource.String.error_no_app_for_fileopen, Snackbar.LengthShort).Show();
					});
				}

				// Delete the file
				file.Delete();
			}
		}

		/// <summary>
		/// Downloads file from a server (async) and opens it when finished.
		/// </summary>
		/// <param name="file">File.</param>
		protected void DownloadAndOpenFile(lv.torvovio.shared.File file, Java.IO.File javaFile)
		{
			if (!NetworkHelper.IsConnected)
			{
				if (Activity is ICoordLayoutActivity)
				{
					Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, Resource.String.error_noconnection, Snackbar.LengthLong).Show();
				}
				else
				{
					Toast.MakeText(Context, Resource.String.error_noconnection, ToastLength.Long).Show();
				}
				return;
			}

			// The client stays null until DownloadFileAsync returns, so Cancel pressed before that
			// only closes the dialog.
			WebClient client = null;

			// Create a local file
			var fileOutput = Activity.OpenFileOutput(file.Name, FileCreationMode.Private);
			fileOutput.Close();

			// Create progressbar
			ProgressDialog progressDialog = new ProgressDialog(Context);
			// Back and outside taps do not close the dialog, so the Cancel button is the only way
			// to stop a download.
			progressDialog.SetCancelable(false);
			progressDialog.SetTitle(Resource.String.progressbar_downloading);
			// Set a cancel button
			progressDialog.SetButton(Resources.GetString(Resource.String.button_cancel), (e, f) =>
			{
				progressDialog.Cancel();
				client?.CancelAsync();
			});

			// If it is an image or something short, just display the spinny thingy
			string mimeType = MimeTypeMap.GetMimeType(file.Name);
			// Only the top-level type is kept, e.g. "image/png" gives "image", and this short form
			// is what gets passed to the download.
			mimeType = mimeType.Split(new char[] { '/' }, 2)[0];
			if (mimeType == "image")
			{
				progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
				progressDialog.SetMessage(Resources.GetString(Resource.String.progressbar_load_thumbnails));
			}
			else
			{
				progressDialog.SetProgressStyle(ProgressDialogStyle.Horizontal);
			}
			progressDialog.Show();

			// Download file
			Task.Run(async () =>
			{
				try
				{
					client = await UploadHelper.DownloadFileAsync(file, javaFile.AbsolutePath, mimeType,
						(bytesReceived, totalBytes) =>
						{
							// For example, 512 of 2048 bytes gives 25.
							int percentage = (int)(bytesReceived * 100 / totalBytes);
							((Activity)Activity)?.RunOnUiThread(() => progressDialog.Progress = percentage);
						},
						e =>
						{
							progressDialog.Dismiss();

							if (e.Cancelled)
							{
								// A cancelled or failed download deletes the partial file so it is
								// not opened later.
								javaFile.Delete();
								javaFile.Dispose();
							}
							else if (e.Error != null)
							{
								javaFile.Delete();
								ShowErrorDialog();
							}
							else
							{
								OpenFile(javaFile);
							}
						});
				}
				catch (Exception)
				{
					((Activity)Activity)?.RunOnUiThread(() =>
					{
						progressDialog.Dismiss();
						if (Activity is ICoordLayoutActivity)
						{
							var snackbar = Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout,
								Resource.String.error_download_failed_again, Snackbar.LengthShort);
							snackbar.SetAction(Resource.String.button_retry,
								obj => DownloadAndOpenFile(file, javaFile));
							snackbar.Show();
						}
						else
						{
							Toast.MakeText(Context, Resource.String.error_download_failed_again, ToastLength.Short).Show();
						}
					});
				}
			});
		}

		/// <summary>
		/// Shows the error dialog.
		/// </summary>
		protected void ShowErrorDialog()
		{
			AlertDialog.Builder dialog = new AlertDialog.Builder(Context);
			dialog.SetTitle(Resource.String.error_dialog_title_normal)
												   .SetMessage(Resource.String.error_dialog_message_normal)
												   .SetPositiveButton(Resource.String.button_ok, (s, e) => { });
			((Activity)Activity).RunOnUiThread(() =>
			{
				dialog.Show();
			});
		}

		protected virtual void ItemClicked(object sender, int position)
		{
		}
	}
}
