using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using System;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Com.Github.Tormelix.Showcaseview;
using Com.Github.Tormelix.Showcaseview.Targets;
using Android.Content;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using lv.torvovio.android.tracking;
using Android.Graphics;

namespace lv.torvovio.android
{
	/// <summary>
	/// AdjustPan keeps the FAB toolbar text field visible; API 18 and below get AdjustResize in
	/// OnCreate instead.
	/// </summary>
	[Activity(WindowSoftInputMode = SoftInput.AdjustPan)]
	public class ChooseFolderActivity : AppCompatActivity, View.IOnTouchListener, ICoordLayoutActivity
	{
		public const string IntentActonActivityResult = "lv.torvovio.intent.ACTIVITY_RESULT";
		/// <summary>
		/// Request code 0; UpdateState passes the literal 0, which must match this value.
		/// </summary>
		private const int RC_READ_EXT_STORAGE_PERM = 0;

		private RelativeLayout header;
		private TextView headerText;
		private TextView headerTextFolder;
		private Switch headerSwitch;

		private View overlay;

		private Android.Support.Design.Widget.FloatingActionButton fab;
		private Com.Github.Syvitor.Fabtoolbar.Widget.FABToolbarLayout fabLayout;
		private LinearLayout fabToolbar;

		private EditText fabToolbarEditText;
		private Button fabToolbarButton;

		private ChooseFolderFragment fragment;

		private View menuItemConfirm;

		// Broadcast won't work without key provided
		private string preferenceKey;

		public Android.Support.Design.Widget.CoordinatorLayout CoordinatorLayout
		{
			get { return FindViewById<Android.Support.Design.Widget.CoordinatorLayout>(Resource.Id.choose_folder_coordinator); }
		}

		public ChooseFolderActivity()
		{
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Force keyboard resizing on API 18 and below, panning set in the attribute doesn't adjust there
			if ((int)Build.VERSION.SdkInt <= 18)
				Window.SetSoftInputMode(SoftInput.AdjustResize);

			SetContentView(Resource.Layout.ChooseFolder);

			// View setup
			var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.choose_folder_toolbar);

			header = FindViewById<RelativeLayout>(Resource.Id.choose_folder_header);
			headerText = header.FindViewById<TextView>(Resource.Id.acf_header_title);
			headerTextFolder = header.FindViewById<TextView>(Resource.Id.acf_header_title_folder);
			headerSwitch = header.FindViewById<Switch>(Resource.Id.acf_header_switch);

			fab = FindViewById<Android.Support.Design.Widget.FloatingActionButton>(Resource.Id.choose_folder_fab);
			fabLayout = FindViewById<Com.Github.Syvitor.Fabtoolbar.Widget.FABToolbarLayout>(Resource.Id.choose_folder_fab_layout);
			fabToolbar = FindViewById<LinearLayout>(Resource.Id.choose_folder_fab_toolbar);

			fabToolbarEditText = FindViewById<EditText>(Resource.Id.choose_folder_fab_toolbar_edit_text);
			fabToolbarButton = FindViewById<Button>(Resource.Id.choose_folder_fab_toolbar_button);

			overlay = FindViewById(Resource.Id.choose_folder_overlay);
			overlay.SetOnTouchListener(this);

			// Listeners and lists
			SetSupportActionBar(toolbar);
			SupportActionBar.SetDisplayHomeAsUpEnabled(true);

			bool state = false;

			// No savedInstanceState means new activity instance - add a new fragment
			if (savedInstanceState == null)
			{
				SupportFragmentManager.BeginTransaction()
					.Add(Resource.Id.choose_folder_container, fragment = new ChooseFolderFragment())
					.Commit();

				// The STATE extra is read only on a fresh start; after recreation the saved bundle
				// takes over so the user's toggle survives rotation.
				if (Intent.HasExtra("lv.torvovio.extra.STATE"))
					state = Intent.GetBooleanExtra("lv.torvovio.extra.STATE", false);
			}
			// Retrieve existing fragment
			// Activity is being recreated i.e. after configuration change
			else
			{
				fragment = (ChooseFolderFragment)SupportFragmentManager.FindFragmentById(Resource.Id.choose_folder_container);

				// The saved path is restored here; the FOLDER_PATH extra below is read only on a
				// fresh start.
				headerTextFolder.Text = savedInstanceState.GetString("lv.torvovio.extra.FOLDER_PATH");
				state = savedInstanceState.GetBoolean("lv.torvovio.extra.STATE");
			}

			// Get menu item to show textcase
			toolbar.LayoutChange += (object sender, View.LayoutChangeEventArgs e) =>
			{
				// Run only once
				if (menuItemConfirm == null)
				{
					menuItemConfirm = toolbar.FindViewById(Resource.Id.m_choose_folder_confirm);

					// First time the view isn't getting added for some reason, add a condition just to be sure it's not null
					if (menuItemConfirm != null)
					{
						menuItemConfirm.Visibility = state ? ViewStates.Visible : ViewStates.Invisible;

						if (state && PrefHelper.ShouldShowSyncTutorial1)
							ShowTutorial1();
					}
				}
			};

			if (Intent.HasExtra("lv.torvovio.extra.TITLE"))
				SupportActionBar.Title = Intent.GetStringExtra("lv.torvovio.extra.TITLE");

			if (savedInstanceState == null && Intent.HasExtra("lv.torvovio.extra.FOLDER_PATH"))
				headerTextFolder.Text = Intent.GetStringExtra("lv.torvovio.extra.FOLDER_PATH");

			if (Intent.HasExtra("lv.torvovio.extra.PREF_KEY"))
			{
				preferenceKey = Intent.GetStringExtra("lv.torvovio.extra.PREF_KEY");
				Analytics.Instance.TrackPage(string.Format("Choose folder activity ({0})", preferenceKey));
			}

			headerSwitch.Checked = state;
			UpdateState(state, headerTextFolder.Text);

			fragment.FragmentAdded += FolderOpened;
			fab.Click += FabClicked;

			fabToolbarButton.Click += (object sender, EventArgs e) =>
			{
				// Folder creation runs off the UI thread and assumes the current child is a
				// RemoteFileListFragment.
				System.Threading.Tasks.Task.Run(() => (fragment.CurrentFragment as RemoteFileListFragment).TryCreateFolder(fabToolbarEditText.Text));

				var inputManager = InputMethodManager.FromContext(this);
				inputManager.HideSoftInputFromWindow(fabToolbarButton.WindowToken, HideSoftInputFlags.None);

				fabLayout.Hide();
			};

			header.Click += (object e, EventArgs f) =>
			{
				// A tap on the header flips the switch by hand, while a tap on the switch itself
				// has already flipped it.
				var newSwitchState = headerSwitch.Checked = !headerSwitch.Checked;
				UpdateState(newSwitchState);

				if (newSwitchState & PrefHelper.ShouldShowSyncTutorial1)
					ShowTutorial1();
			};

			headerSwitch.Click += (object e, EventArgs f) =>
			{
				var newSwitchState = headerSwitch.Checked;
				UpdateState(newSwitchState);
						
				if (newSwitchState && PrefHelper.ShouldShowSyncTutorial1)
					ShowTutorial1();
					
			};
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Android.Resource.Id.Home:
					{
						OnBackPressed();
						return true;
					}

				case Resource.Id.m_choose_folder_confirm:
					{
						// Fragment is loading or started from a blank folder, cancel confirmation
						if (fragment.Count == 0)
						{
							var animation = AnimationUtils.LoadAnimation(this, Resource.Animation.shake);
							menuItemConfirm.StartAnimation(animation);
							Toast.MakeText(this, Resource.String.cant_select_folder_rename, ToastLength.Short).Show();
						}
						else
							FinishAndSendBroadcast(true, (fragment.CurrentFragment as RemoteFileListFragment).Folder.Hash, headerTextFolder.Text);
						return true;
					}

				default:
					return base.OnOptionsItemSelected(item);
			}
		}

		public override void OnBackPressed()
		{
			// Back first closes an open FAB toolbar, then moves up one folder while syncing is on,
			// and only then leaves the screen.
			if (fabLayout.IsToolbar)
				fabLayout.Hide();

			else if (fragment.Count > 0)
			{
				if (headerSwitch.Checked)
				{
					fragment.OnBackPressed();
					UpdateHeaderPathText();
				}
				else
					FinishAndSendBroadcast();
			}
			else
				FinishAndSendBroadcast();
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutBoolean("lv.torvovio.extra.STATE", headerSwitch.Checked);
			outState.PutString("lv.torvovio.extra.FOLDER_PATH", headerTextFolder.Text);
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults)
		{
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

			switch (requestCode)
			{
				case RC_READ_EXT_STORAGE_PERM:
					{
						// Approval finishes the enable that UpdateState stopped early; a denial, or an
						// interrupted request with no result, turns the switch off and explains why the
						// permission is needed.
						if (grantResults.Length > 0 && grantResults[0] == global::Android.Content.PM.Permission.Granted)
							UpdateState(true);
						else
						{
							headerSwitch.Checked = false;
							ShowPermissionExplanation();
						}
						break;
					}
			}
		}

		// Need to hide FAB toolbar if clicked outside of the toolbar
		public override bool DispatchTouchEvent(MotionEvent ev)
		{
			// Confirm that the touch coordinates are higher than the toolbar Y - touched area is above the toolbar
			if (fabLayout.IsToolbar && ev.GetY() < fabToolbar.GetY())
			{
				fabLayout.Hide();
				var inputManager = InputMethodManager.FromContext(this);
				inputManager.HideSoftInputFromWindow(fabToolbarEditText.WindowToken, HideSoftInputFlags.None);
				return true;
			}

			return base.DispatchTouchEvent(ev);
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.choose_folder, menu);
			return true;
		}

		private ShowcaseView CreateShowCaseView(int titleRes, int contentTextRes, View target)
		{
			var showCase = new ShowcaseView.Builder(this)
				.WithNewStyleShowcase()
				.SetTarget(new ViewTarget(target))
				.SetContentTitle(titleRes)
				.SetContentText(contentTextRes)
				.SetStyle(Resource.Style.BlueButtonNoShadow)
				.ReplaceEndButton(Resource.Layout.ShowCaseButton)
				.BlockAllTouches()
				.Build();

			RelativeLayout.LayoutParams lps = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			lps.AddRule(LayoutRules.AlignParentLeft);
			lps.AddRule(LayoutRules.AlignParentBottom);
			// Margins are raw pixels, not dp.
			lps.SetMargins(16, 16, 16, 16);
			showCase.SetButtonPosition(lps);

			return showCase;
		}

		private void ShowTutorial1()
		{
			var showCase = CreateShowCaseView(Resource.String.sync_tutorial_1_title, Resource.String.sync_tutorial_1_content, menuItemConfirm);
			showCase.ShowcaseViewDidHide += (object sender, ShowcaseViewDidHideEventArgs e) =>
			{
				// Clickable is restored before the second tip so the confirm item works again.
				menuItemConfirm.Clickable = true;
				PrefHelper.ShouldShowSyncTutorial1 = false;

				ShowTutorial2();
			};

			showCase.Show();
		}

		private void ShowTutorial2()
		{
			// The FAB stays unclickable while its tip is showing, and the hide handler restores
			// it.
			fab.Clickable = false;

			var showCase = CreateShowCaseView(Resource.String.sync_tutorial_2_title, Resource.String.sync_tutorial_2_content, fab);
			showCase.ShowcaseViewDidHide += (object sender, ShowcaseViewDidHideEventArgs e) =>
			{
				fab.Clickable = true;
				PrefHelper.ShouldShowSyncTutorial2 = false;
			};

			showCase.Show();
		}

		private void FabClicked(object sender, EventArgs e)
		{
			fabLayout.Show();
		}

		/// <summary>
		/// Return to parent screen and send a broadcast with informations about result.
		/// </summary>
		private void FinishAndSendBroadcast()
		{
			var broadcastIntent = new Intent(IntentActonActivityResult);
			broadcastIntent.PutExtra("lv.torvovio.extra.PREF_KEY", preferenceKey);

			// Do no process any data, only send a broadast that the user went back pressed the back button
			if (headerSwitch.Checked)
				broadcastIntent.PutExtra("lv.torvovio.extra.RESULT", false);

			else
			{
				broadcastIntent.PutExtra("lv.torvovio.extra.RESULT", true);
				broadcastIntent.PutExtra("lv.torvovio.extra.STATE", false);

				// Any key other than "pref_sync_photos" is logged as videos.
				Analytics.Instance.TrackEvent(EventCategory.Settings, string.Format("{0} {1}", "Auto upload", preferenceKey == "pref_sync_photos" ? "photos" : "videos"), "Off");
			}

			// Notify all listeners data is set
			LocalBroadcastManager.GetInstance(this).SendBroadcast(broadcastIntent);
			this.Finish();
		}

		/// <summary>
		/// Return to parent screen and send a broadcast with informations about result.
		/// Used when sending a folder.
		/// </summary>
		/// <param name="state">Parent switch state.</param>
		/// <param name="folderHash">Folder hash.</param>
		/// <param name="folderPath">Folder path.</param>
		private void FinishAndSendBroadcast(bool state, string folderHash, string folderPath)
		{
			var broadcastIntent = new Intent(IntentActonActivityResult);
			broadcastIntent.PutExtra("lv.torvovio.extra.RESULT", true);
			broadcastIntent.PutExtra("lv.torvovio.extra.STATE", state);
			broadcastIntent.PutExtra("lv.torvovio.extra.FOLDER_HASH", folderHash);
			broadcastIntent.PutExtra("lv.torvovio.extra.FOLDER_PATH", folderPath);
			broadcastIntent.PutExtra("lv.torvovio.extra.PREF_KEY", preferenceKey);

			// Notify all listeners data is set
			LocalBroadcastManager.GetInstance(this).SendBroadcast(broadcastIntent);
			this.Finish();

			Analytics.Instance.TrackEvent(EventCategory.Settings, string.Format("{0} {1}", "Auto upload", preferenceKey == "pref_sync_photos" ? "photos" : "videos"), "On");
		}

		/// <summary>
		/// Update header path text on folder change.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="fragment">Folder fragment.</param>
		private void FolderOpened(object sender, BaseListFragment fragment)
		{
			UpdateHeaderPathText();
		}

		/// <summary>
		/// Update the header switch and its description, toggle the overlay and fab state.
		/// Additionally update confirm menu visibility.
		/// </summary>
		/// <param name="state">Header switch state.</param>
		private void UpdateState(bool state, string folderPath = null)
		{
			// API 23+ dangerous permission support
			if (state)
			{
				var permissionCheck = ContextCompat.CheckSelfPermission(this, global::Android.Manifest.Permission.ReadExternalStorage);
				if (permissionCheck == global::Android.Content.PM.Permission.Denied)
				{
					ActivityCompat.RequestPermissions(this, new string[] { global::Android.Manifest.Permission.ReadExternalStorage }, 0);
					return;
				}
			}

			// The menu item may be null before the first toolbar layout; the layout handler sets
			// its visibility then.
			if (menuItemConfirm != null)
				menuItemConfirm.Visibility = state ? ViewStates.Visible : ViewStates.Invisible;

			UpdateHeaderSwitchText(state);
			UpdateHeaderPathText(state, folderPath);
			UpdateOverlay(state);
			UpdateFab(state);
		}

		/// <summary>
		/// Show why external storage needs to be read
		/// </summary>
		private void ShowPermissionExplanation()
		{
			var dialogBuilder = new Android.Support.V7.App.AlertDialog.Builder(this);
			dialogBuilder.SetTitle(Resource.String.read_ext_storage_explanation_title)
						 .SetMessage(Resource.String.read_ext_storage_explanation_content)

					   .SetNegativeButton(Resource.String.cancel, (x, y) =>
					   {
						   dialogBuilder.Dispose();
					   })

					   .SetPositiveButton(Resource.String.ok, (x, y) =>
					   {
						   Intent intent = new Intent();
						   intent.SetAction("android.settings.APPLICATION_DETAILS_SETTINGS");
						   intent.AddCategory(Intent.CategoryDefault);
						   intent.SetData(global::Android.Net.Uri.Parse("package:" + this.PackageName));
						   StartActivity(intent);

						   dialogBuilder.Dispose();
					   });

			// Run on UI thread or else it crashes
			RunOnUiThread(() =>
				dialogBuilder.Show()
			);
		}

		/// <summary>
		/// Update header switch text by a given switch state.
		/// </summary>
		/// <param name="state">Header switch state.</param>
		private void UpdateHeaderSwitchText(bool state)
		{
			headerText.Text = Resources.GetString(state ? Resource.String.acf_head_text_state_true : Resource.String.acf_head_text_state_false);
		}

		/// <summary>
		/// Update header folder path text.
		/// </summary>
		private void UpdateHeaderPathText()
		{
			headerTextFolder.Text = fragment.FolderPath;
		}

		/// <summary>
		/// Update header folder path text with the argument state.
		/// </summary>
		/// <param name="state">Header switch state.</param>
		/// <param name="path">Folder path, if null uses state to determine result.</param>
		private void UpdateHeaderPathText(bool enabled, string path = null)
		{
			if (path != null)
				headerTextFolder.Text = path;
			else
				headerTextFolder.Text = enabled ? fragment.FolderPath : string.Empty;
		}

		/// <summary>
		/// Update overlay visibillity based on the parent switch status.
		/// </summary>
		/// <param name="state">Header switch state.</param>
		private void UpdateOverlay(bool state)
		{
			// The overlay is visible while syncing is off, and its touch listener swallows taps so
			// the list can't be used.
			overlay.Visibility = state ? ViewStates.Gone : ViewStates.Visible;
		}

		/// <summary>
		/// Update FAB state based bool value.
		/// </summary>
		/// <param name="enabled">If set to <c>true</c> enabled.</param>
		private void UpdateFab(bool enabled)
		{
			if (enabled)
				fab.Show();
			else
			{
				fab.Hide();
			}
		}

		public bool OnTouch(View v, MotionEvent e)
		{
			// Consumes every touch so the overlay blocks the list below it.
			return true;
		}
	}
}
