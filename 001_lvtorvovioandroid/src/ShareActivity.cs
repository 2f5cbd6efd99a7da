/*
 * Receives files shared from other apps through send and send-multiple intents, lets the user
 * browse remote folders, and hands the chosen items to UploadService. OnCreate builds the root
 * RemoteFileListFragment inside a NavigationFragment and wires the toolbars. The floating button
 * morphs into a bottom toolbar for creating a folder, and morphs back on outside touches, back
 * presses or navigation; fabX and fabY carry its resting position between the two animations. The
 * upload menu item checks read-storage permission, then runs AddUploadFiles on a background task,
 * which may create a root folder named after the first shared item before starting the service and
 * finishing.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V4.App;
using Android.Net;
using Android.Views.Animations;
using Android.Database;
using Android.Provider;
using Android.Runtime;

using Android.Support.V7.App;
using Android.Support.Design.Widget;
using Android.Content;
using Android;
using Android.Content.PM;
using Android.Support.V4.Content;

using lv.torvovio.shared;
using lv.torvovio.shared.models;
using Android.Support.V7.Widget;
using lv.torvovio.android.tracking;

namespace lv.torvovio.android
{
	/// <summary>
	/// SingleTop reuses an instance already on top, and the intent filter accepts any MIME type for
	/// both send actions.
	/// </summary>
	[Activity(Label = "Torvovio.lv", LaunchMode = Android.Content.PM.LaunchMode.SingleTop,
		ExcludeFromRecents = true, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize)]
	[IntentFilter(new[] { Intent.ActionSend, Intent.ActionSendMultiple }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryOpenable }, DataMimeType = "*/*")]
	public class ShareActivity : AppCompatActivity, INavigationContainer, ICoordLayoutActivity
	{
		const int REQ_CODE_LOGIN = 0;
		// Links the permission request made in OnOptionsItemSelected to the check in
		// OnRequestPermissionsResult.
		const int RC_READ_STORAGE_PERM = 1;

		private CoordinatorLayout coordLayout;
		private NavigationFragment navFragment;
		private FloatingActionButton fab;
		private Android.Support.V7.Widget.Toolbar bottomToolbar;
		private EditText bottomToolbarEditText;

		// Saved by TransformFabIntoToolbar before the button moves and used by
		// TransformToolbarIntoFab as the path end, so the button returns to where it started.
		private float fabX;
		private float fabY;

		public CoordinatorLayout CoordLayout { get { return coordLayout; } }
		public BaseListFragment CurrentFragment { get { return navFragment.CurrentFragment; } }

		// A visible bottom toolbar means the button is in its morphed state; collapsing sets
		// Invisible rather than Gone, so the toolbar keeps its size for the next reveal.
		private bool BottomToolbarVisible { get { return bottomToolbar.Visibility == Android.Views.ViewStates.Visible; } }

		public CoordinatorLayout CoordinatorLayout
		{
			get{ return coordLayout; }
		}

		protected override void OnCreate (Bundle savedInstanceState)
		{
			// OnCreate carries on after starting FirstActivity, so this activity is still built
			// beneath it.
			if (!AuthHelper.UserIsLoggedIn) 
			{
				StartActivity (typeof(FirstActivity));
			}

			base.OnCreate (savedInstanceState);
			if (!Analytics.Instance.Initialized) 
			{
				Analytics.Instance.Initialize (Application.Context);
			}

			Analytics.Instance.TrackPage("Share activity");

			if ((int)Build.VERSION.SdkInt < 21)
			{
				Window.ClearFlags(Android.Views.WindowManagerFlags.TranslucentStatus);
			}
			SetContentView(Resource.Layout.activity_share);

			var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
			SetSupportActionBar(toolbar);

			this.SupportActionBar.SetTitle(Resource.String.main_activity_title);
			this.SupportActionBar.SetSubtitle(Resource.String.main_activity_subtitle);

			this.SupportActionBar.SetDisplayHomeAsUpEnabled (true);
			this.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.abc_ic_ab_back_mtrl_am_alpha);

			coordLayout = FindViewById<CoordinatorLayout>(Resource.Id.coordinatorLayout);

			// On a fresh start the root page is built from stored preferences; on recreation the
			// fragment manager has already restored the NavigationFragment, so it is looked up by
			// container id instead of being added a second time.
			if (savedInstanceState == null) 
			{
				var rootFolder = (new FolderBuilder()).Hash(PrefHelper.RootHash).DeleteKey(PrefHelper.RootKey).Build();
				RemoteFileListFragment rootPage = new RemoteFileListFragment(rootFolder, false, false, false);
				using (var fragmentTransaction = this.SupportFragmentManager.BeginTransaction()) 
				{
					fragmentTransaction.Add(Resource.Id.navigation_fragment_container, navFragment = new NavigationFragment(rootPage));
					fragmentTransaction.Commit();
				}
			} 
			else 
			{
				navFragment = (NavigationFragment)SupportFragmentManager.FindFragmentById(Resource.Id.navigation_fragment_container);	
			}

			fab = FindViewById<FloatingActionButton>(Resource.Id.fab);
			bottomToolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.bottom_toolbar);

			var createFolderButton = bottomToolbar.FindViewById<Button>(Resource.Id.create_folder_button);
			bottomToolbarEditText = bottomToolbar.FindViewById<EditText>(Resource.Id.create_folder_edit_text);
			// Collapses the toolbar first, then awaits folder creation on the current page with
			// the typed name, and clears the field only after that await returns.
			createFolderButton.Click += async(x, y) =>
			{
				TransformToolbarIntoFab();
				await ((RemoteFileListFragment)navFragment.CurrentFragment).TryCreateFolder(bottomToolbarEditText.Text);
				bottomToolbarEditText.Text = string.Empty;
			};

			fab.Click += FabClicked;

			// Any page pushed onto the navigation stack collapses an open toolbar.
			navFragment.FragmentAdded += (e, f) => 
			{
				TransformToolbarIntoFab();
			};
		}

		public override bool DispatchTouchEvent(MotionEvent ev)
		{
			// A touch above the toolbar while its text field is unfocused collapses it; the event
			// is still passed on, so the touched view also receives it.
			if(BottomToolbarVisible && !bottomToolbarEditText.HasFocus &&  ev.RawY < bottomToolbar.GetY())
			{
				TransformToolbarIntoFab();
			}
			return base.DispatchTouchEvent(ev);
		}

		private void FabClicked(object sender, EventArgs e)
		{
			// Circular reveal needs API 21, so older devices get the dialog instead of the morph.
			if ((int)Build.VERSION.SdkInt >= 21) 
			{
				TransformFabIntoToolbar ();
			}
			else
			{
				(navFragment.CurrentFragment as RemoteFileListFragment).ShowNewFolderDialog(null);
			}
		}

		private void TransformFabIntoToolbar()
		{
			if (!BottomToolbarVisible) 
			{
				// Reveal centre sits two-thirds across and halfway down, with integer division: a
				// 360x56 toolbar gives cx 240, cy 28 and a radius of about 241.6, reaching the far
				// corner.
				int cx = bottomToolbar.Width / 3 * 2;
				int cy = bottomToolbar.Height / 2;

				float finalRadius = (float)(Java.Lang.Math.Hypot((double)cx, (double)cy));
				Android.Animation.Animator revealAnim = Android.Views.ViewAnimationUtils.CreateCircularReveal(bottomToolbar, cx, cy, 0, finalRadius);

				// Despite its name this holds the toolbar's vertical centre; subtracting the
				// pivots makes the button's centre land on the reveal centre.
				float fabRightX = bottomToolbar.GetY() + bottomToolbar.Height / 2;

				float fabEndX = cx - fab.PivotX;
				float fabEndY = fabRightX - fab.PivotY;

				fabX = fab.GetX();
				fabY = fab.GetY();

				var keyframe = new Android.Graphics.Path();
				keyframe.MoveTo(fabX, fabY);
				// The control point (fabX, fabEndY) makes the button travel mostly vertically
				// first and then curve sideways, and the animator drives X and Y together along
				// this path.
				keyframe.QuadTo(fabX, fabEndY, fabEndX, fabEndY);

				var keyframeAnim = Android.Animation.ObjectAnimator.OfFloat(fab, Android.Views.View.X, Android.Views.View.Y, keyframe);
				keyframeAnim.SetDuration(300);

				// The reveal starts 250 ms into the 300 ms move; when it begins the button hides
				// and the toolbar appears, so the toolbar seems to grow out of the arriving
				// button.
				revealAnim.StartDelay = 250;
				revealAnim.AnimationStart += (e, f) =>
				{
					fab.Hide();
					bottomToolbar.Visibility = Android.Views.ViewStates.Visible;
				};

				keyframeAnim.Start();
				revealAnim.Start();
			}
		}

		private void TransformToolbarIntoFab()
		{
			if(BottomToolbarVisible) 
			{
				// The keyboard is dismissed before the toolbar shrinks, since the edit text inside
				// it may hold focus.
				var view = CurrentFocus;
				if (view != null)
				{  
					var imm = (Android.Views.InputMethods.InputMethodManager)GetSystemService (Context.InputMethodService);
					imm.HideSoftInputFromWindow (view.WindowToken, 0);
				}

				int cx = bottomToolbar.Width / 3 * 2;
				int cy = bottomToolbar.Height / 2;

				float radius = (float)(Java.Lang.Math.Hypot((double)cx, (double)cy));
				// Radius runs from full to 0, and the toolbar is hidden only when the shrink ends
				// so the whole animation stays visible.
				Android.Animation.Animator revealAnim = Android.Views.ViewAnimationUtils.CreateCircularReveal(bottomToolbar, cx, cy, radius, 0);
				revealAnim.AnimationEnd += (x, y) =>
				{
					bottomToolbar.Visibility = Android.Views.ViewStates.Invisible;
				};

				var keyframe = new Android.Graphics.Path();
				keyframe.MoveTo(fab.GetX(),fab.GetY());
				// Reverse path: the control point (fabX, current Y) moves the button sideways
				// first, then to the saved resting point.
				keyframe.QuadTo(fabX, fab.GetY(), fabX, fabY);

				var fabAnim = Android.Animation.ObjectAnimator.OfFloat(fab, Android.Views.View.X, Android.Views.View.Y, keyframe);
				// The button reappears 300 ms in, after the shrink has been running for 200 ms.
				revealAnim.StartDelay = 100;
				fabAnim.StartDelay = 300;

				fabAnim.AnimationStart += (x, y) =>
				{
					fab.Show();
				};

				this.RunOnUiThread(() =>
				{
					revealAnim.Start();
					fabAnim.Start();
				});
			}
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			switch (requestCode) 
			{
				case REQ_CODE_LOGIN:
					if (resultCode == Result.Ok) 
					{
					}
					break;
				default:
					base.OnActivityResult (requestCode, resultCode, data);
					break;
			}
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			this.MenuInflater.Inflate(Resource.Menu.share_file_list_menu, menu);
			return true;
		}

		public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
		{			
			switch (item.ItemId) 
			{
				case Resource.Id.upload:
					// Denied with rationale shows an explaining dialog whose OK requests the
					// permission; denied without rationale requests it directly; granted goes
					// straight to the same upload path as OnRequestPermissionsResult.
					var storagePermissionCheck = ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadExternalStorage);
					if(storagePermissionCheck == Permission.Denied)
					{
						if (ShouldShowRequestPermissionRationale(Manifest.Permission.ReadExternalStorage))
						{
							var dialogBuilder = new Android.Support.V7.App.AlertDialog.Builder(this);
							dialogBuilder.SetTitle(Resource.String.storage_permission_required_title)
								.SetMessage(Resource.String.storage_permission_soon_revoked)
								.SetNegativeButton(Resource.String.cancel, (x, y) => { dialogBuilder.Dispose(); })
								.SetCancelable(false)
								.SetPositiveButton(Resource.String.ok, (x, y) =>
								{ 
									RequestPermissions(new []{ Manifest.Permission.ReadExternalStorage }, RC_READ_STORAGE_PERM);
									dialogBuilder.Dispose();
								});
							RunOnUiThread(() => dialogBuilder.Show());
						}
						else
						{
							ActivityCompat.RequestPermissions(this, new []{ Manifest.Permission.ReadExternalStorage }, RC_READ_STORAGE_PERM);
						}
					}
					else
					{
						var progress = new ProgressDialog(this);
						progress.SetCancelable(false);
						progress.SetMessage("Loading");
						progress.Indeterminate = true;
						progress.Show();

						// Runs off the UI thread because folder creation awaits a network call;
						// the progress dialog stays until the upload is queued, refused or fails.
						Task.Run(async() =>
						{
							// Finish happens only when AddUploadFiles reports the upload was
							// handed off; false leaves the user here to pick another folder or
							// retry.
							var folder = ((RemoteFileListFragment)navFragment.CurrentFragment).Folder;
							if (await AddUploadFiles(folder))
							{
								Finish();
							}
						}).ContinueWith(t => progress.Dismiss());
					}
					return true;
				// Every other item, including the home-as-up arrow, closes the share screen.
				default: 
					Finish();
					return true;
			}
		}

		public override void OnBackPressed()
		{
			// Back first collapses the toolbar, then lets the navigation stack pop a page, and
			// only when nothing is left falls back to the default behaviour.
			if (BottomToolbarVisible) 
			{
				TransformToolbarIntoFab();
			}
			else if(!navFragment.OnBackPressed())
			{
				base.OnBackPressed();
			}
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

			// Only the first result is checked because exactly one permission is requested with
			// this code.
			if (requestCode == RC_READ_STORAGE_PERM && grantResults.Length > 0 && grantResults[0] == Permission.Granted)
			{
				var progress = new ProgressDialog(this);
				progress.SetCancelable(false);
				progress.SetMessage("Loading");
				progress.Indeterminate = true;
				progress.Show();

				Task.Run(async() =>
				{
					var folder = ((RemoteFileListFragment)navFragment.CurrentFragment).Folder;
					if (await AddUploadFiles(folder))
					{
						Finish();
					}
				}).ContinueWith(t => progress.Dismiss());
			}
		}

		// Returns false when nothing is sent: a null folder, a folder extra inside app data, an
		// unusable single stream, or a failed root folder creation. Returns true once a service
		// intent has been started.
		private async Task<bool> AddUploadFiles(Folder folder)
		{
			if (folder == null) 
			{
				return false;
			}

			// A directory passed as a File extra is uploaded whole under the current folder and
			// skips the root-folder naming below.
			var folderExtra = this.Intent.GetSerializableExtra("lv.torvovio.extra.FOLDER") as Java.IO.File;
			if (folderExtra != null)
			{
				if (IsInsideAppData(folderExtra))
				{
					return false;
				}
				UploadFolder(folder, folderExtra);
				return true;
			}

			// A single shared item is checked up front; items of a multiple share are filtered one
			// by one when the service intent is built.
			if (this.Intent.Action == Intent.ActionSend)
			{
				var sharedItem = this.Intent.GetParcelableExtra(Intent.ExtraStream);
				if (sharedItem == null || !IsUploadable(Android.Net.Uri.Parse(sharedItem.ToString())))
				{
					return false;
				}
			}

			// in root, create a folder named after the first shared item
			if (folder.Hash == PrefHelper.RootHash)
			{
				var folderName = string.Empty;
				Android.Net.Uri stream = null;
				switch (this.Intent.Action) 
				{
					case Intent.ActionSend:
						{
							var extra = this.Intent.GetParcelableExtra(Intent.ExtraStream);
							stream = Android.Net.Uri.Parse(extra.ToString());
							break;
						}
					case Intent.ActionSendMultiple:
						{
							var extra = this.Intent.GetParcelableArrayListExtra(Intent.ExtraStream);
							stream = Android.Net.Uri.Parse(extra[0].ToString());
							break;
						}
				}

				// The name comes from the provider's display-name column; if the query yields no
				// row, the file name of the URI path is used, so a shared "photo.jpg" gives a
				// folder "photo.jpg".
				if (stream != null)
				{
					using (ICursor cursor = this.ApplicationContext.ContentResolver.Query(stream, null, null, null, null))
						if (cursor != null && cursor.MoveToFirst())
						{
							folderName = cursor.GetString(cursor.GetColumnIndex(OpenableColumns.DisplayName));
						}
						else
							folderName = new Java.IO.File(stream.Path).Name;
				}

				try
				{
					// The new folder replaces the root, so the uploads below carry its hash.
					folder = await ApiController.CreateFolderAsync(folderName, PrefHelper.PHPSessionId, folder);
				}
				catch(FolderNotCreatedException)
				{
					// On failure folder still refers to the root, so Retry reruns the whole method
					// from the root and finishes the activity if it succeeds.
					RunOnUiThread(() =>
					{
						var snackbar = Android.Support.Design.Widget.Snackbar.Make(this.CoordinatorLayout, Resource.String.error_folder_not_created, Android.Support.Design.Widget.Snackbar.LengthLong);
						snackbar.SetAction(Resource.String.error_dialog_button_retry, (v) =>
						{
							Task.Run(async()=>
							{
								if (await AddUploadFiles(folder)) 
								{
									Finish();
								}
							});
						});
						snackbar.Show();
					});
					return false;
				}
			}

			switch (this.Intent.Action) 
			{
				case Intent.ActionSend:
					{
						var extra = this.Intent.GetParcelableExtra(Intent.ExtraStream);
						var service = new Intent(this, typeof(UploadService));
						service.SetAction("lv.torvovio.UPLOAD");
						service.PutExtra(Intent.ExtraStream, (Android.Net.Uri)Android.Net.Uri.Parse(extra.ToString()));
						service.PutExtra("lv.torvovio.extra.FOLDER_HASH", folder.Hash);
						// Lets the service read the content URI granted to this activity by the
						// sharing app.
						service.AddFlags(ActivityFlags.GrantReadUriPermission);
						this.StartService(service);
						break;
					}
				case Intent.ActionSendMultiple:
					{
						var extra = this.Intent.GetParcelableArrayListExtra(Intent.ExtraStream);
						var service = new Intent(this, typeof(UploadService));
						service.SetAction("lv.torvovio.UPLOAD_MULTIPLE");
						service.AddFlags(ActivityFlags.GrantReadUriPermission);

						foreach (var e in extra) 
						{
							var uri = Android.Net.Uri.Parse(e.ToString());
							if (!IsUploadable(uri))
							{
								continue;
							}
							// ClipData is created with the first uploadable item and extended
							// after that; each item carries the folder hash as text beside its
							// URI. If every item is skipped, the service starts with no ClipData.
							if (service.ClipData == null)
							{
								service.ClipData = new ClipData("Uris", new []{ "*/*" }, new ClipData.Item(folder.Hash, null, uri));
							}
							else
							{
								service.ClipData.AddItem(new ClipData.Item(folder.Hash, null, uri));
							}
						}

						this.StartService(service);
						break;
					}
			}

			return true;
		}

		private bool IsInsideAppData(Java.IO.File file)
		{
			// Canonical paths resolve symbolic links and "..", so a path reaching into app data
			// through either is still caught.
			var dataDir = new Java.IO.File(ApplicationInfo.DataDir).CanonicalPath;
			var path = file.CanonicalPath;
			// Requiring the separator after the prefix keeps a sibling such as "/data/data/app2"
			// from matching the directory "/data/data/app".
			return path == dataDir || path.StartsWith(dataDir + Java.IO.File.Separator, StringComparison.Ordinal);
		}

		private bool IsUploadable(Android.Net.Uri uri)
		{
			if (uri == null)
			{
				return false;
			}
			// A missing or file scheme is treated as a local path and rejected when it lies in app
			// data or has no path; other schemes, such as content, are accepted as they are.
			if (string.IsNullOrEmpty(uri.Scheme) || string.Equals(uri.Scheme, "file", StringComparison.OrdinalIgnoreCase))
			{
				return uri.Path != null && !IsInsideAppData(new Java.IO.File(uri.Path));
			}
			return true;
		}

		private void UploadFolder(Folder parent, Java.IO.File folder)
		{
			// The directory goes as a file URI with the target folder's hash, unlike single items,
			// which keep the sender's URI.
			var service = new Intent(this, typeof(UploadService));
			service.SetAction("lv.torvovio.UPLOAD_FOLDER");
			service.PutExtra(Intent.ExtraStream, (Android.Net.Uri)Android.Net.Uri.FromFile(folder));
			service.PutExtra("lv.torvovio.extra.FOLDER_HASH", parent.Hash);
			this.StartService(service);
		}

		public void AddFragment(BaseListFragment fragment)
		{
			this.navFragment.AddFragment(fragment);
		}

		// The navigation-container form always reports the back press as not handled; the
		// activity's public OnBackPressed override above is separate.
		bool INavigationContainer.OnBackPressed()
		{
			return false;
		}

		public int Count
		{
			// Reports the depth of the navigation stack held by the NavigationFragment.
			get{ return this.navFragment.Count; }
		}
	}
}
