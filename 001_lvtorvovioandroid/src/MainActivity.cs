/*
 * Main screen of the app. It checks the login and the stored app version, runs local table
 * migrations, then builds a toolbar, navigation drawer, floating button and bottom sheet around
 * two NavigationFragment containers: one for remote files and one for device storage. Only one
 * container is visible at a time, and currentNavContainer points at it. Drawer picks, the toolbar
 * home button, back presses and upload-service events all go through ShowRemoteFileBrowser,
 * ShowLocalFileBrowser, GoBack and FolderOpened, which keep the toolbar logo, title, arrow,
 * colour, floating button and search target in step with the visible container's fragment stack.
 * Results from other activities are handled on a background task that starts upload-service
 * intents and adds new folders to the list.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Android;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Debug = System.Diagnostics.Debug;
using File = lv.torvovio.shared.File;
using Android.App.Job;
using Java.Util.Concurrent;
using Android.Support.V7.App;
using lv.torvovio.android.tracking;
using Xamarin;
using HockeyApp.Android;
using Android.Preferences;
using Android.Database;
using Android.Provider;
using lv.torvovio.shared;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ActionBarDrawerToggle = Android.Support.V7.App.ActionBarDrawerToggle;
using ActionMode = Android.Support.V7.View.ActionMode;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using Application = Android.App.Application;
using Color = Android.Graphics.Color;
using Environment = Android.OS.Environment;
using FloatingActionButton = Android.Support.Design.Widget.FloatingActionButton;
using GravityCompat = Android.Support.V4.View.GravityCompat;
using LinearLayout = Android.Widget.LinearLayout;
using Log = Android.Util.Log;
using NavigationView = Android.Support.Design.Widget.NavigationView;
using Plus = Android.Gms.Plus.PlusClass;
using Result = Android.App.Result;
using SearchView = Android.Support.V7.Widget.SearchView;
using TextView = Android.Widget.TextView;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using Uri = Android.Net.Uri;
using Android.Text;
using lv.torvovio.shared.DB;
using lv.torvovio.shared.models;
using Android.Telephony;
using Android.Locations;
using Android.Support.V4.Graphics.Drawable;

namespace lv.torvovio.android
{
    /// <summary>
    /// SingleTask means a later launch intent reaches the running instance through OnNewIntent
    /// instead of creating a second activity. The branded launch theme is swapped for MyTheme at
    /// the start of OnCreate.
    /// </summary>
    [Activity (Icon = "@mipmap/icon", WindowSoftInputMode = SoftInput.AdjustPan, MainLauncher = true, LaunchMode = LaunchMode.SingleTask, Theme = "@style/MyTheme.BrandedLaunch")]
	public class MainActivity : AppCompatActivity, ICoordLayoutActivity, NavigationView.IOnNavigationItemSelectedListener
    {
		public const string TAG = "MainActivity";
		/// <summary>
		/// Public and shared. It is the request code for the camera permission, and in
		/// OnActivityResult the same value selects the branch that uploads the returned URI or clip
		/// items.
		/// </summary>
		public const int RC_CAMERA_PERM = 0;
		/// <summary>
		/// Used for the storage permission request in CheckSyncPermission, and in OnActivityResult
		/// it selects the branch that uploads BottomSheetOnClickListener.LastPhoto.
		/// </summary>
		private const int RC_MISSING_SYNC_PERM = 1;
		private const int RC_SYNC_INTRO = 2;
		private const int RC_LOCAL_FILES = 3;
        private const int RC_COARSE_LOCATION_PERM = 4;
		/// <summary>
		/// These three keys are written in OnSaveInstanceState and read back in OnCreate to rebuild
		/// the visible container, its depth and its title.
		/// </summary>
		private const string STATE_CURRENT_NAV_CONTAINER = "current_nav_container";
		private const string STATE_FRAGMENT_COUNT = "fragment_ount";
		private const string STATE_CURRENT_FRAGMENT_NAME = "current_fragment_name";

		/// <summary>
		/// These are fragment-manager tags for the two containers, and they are also the values
		/// stored under STATE_CURRENT_NAV_CONTAINER, so the restore switch in OnCreate can compare
		/// against them directly.
		/// </summary>
		private const string REMOTE_FILES = "remote_files";
		private const string LOCAL_FILES = "local_files";

		private ActionBarDrawerToggle actionbarToggle;
		private DrawerLayout drawerLayout;
		private NavigationView navigationView;

		private CoordinatorLayout coordLayout;
		private FloatingActionButton fab;
		private BottomSheetDialog bottomSheet;
		private BottomSheetOnClickListener bottomSheetOnClickListener;
		/// <summary>
		/// The lambda handlers are kept in fields so OnDestroy can remove the exact same delegate
		/// instances from the static UploadService events. A fresh lambda there would not match,
		/// and the handlers would keep this activity alive.
		/// </summary>
		private EventHandler uploadStartedHandler;
		private EventHandler uploadEndedHandler;

		private Toolbar toolbar;
		/// <summary>
		/// remoteFiles is always created or restored in OnCreate. localFiles stays null until the
		/// first ShowLocalFileBrowser, unless it is restored from saved state.
		/// </summary>
		private NavigationFragment remoteFiles;
		private NavigationFragment localFiles;
		private NavigationFragment currentNavContainer;
		
		/// <summary>
		/// These stay null until OnCreateOptionsMenu runs, so code that can run before the menu
		/// exists has to check them first.
		/// </summary>
		private IMenuItem menuItemCurrentDownloads;
		private IMenuItem menuItemRefresh;
		private IMenuItem menuItemClear;
		private SearchQuerryTextChangedListener searchQuerryListener;
		private SearchView searchView;

		/// <summary>
		/// Set by OnNewIntent and consumed by the next OnResume, which opens the recent-uploads
		/// list once and then clears the flag.
		/// </summary>
		private bool needToShowCurrentUploads = false;
		/// <summary>
		/// Starts true because OnCreate gives the action bar a logo. SetToolbarLogoEnabled compares
		/// against this to skip redundant action-bar calls.
		/// </summary>
		private bool toolbarLogoEnabled = true;
        /// <summary>
        /// False means the drawer icon is shown and true means the back arrow. SetHomeAsUp animates
        /// only when this value actually changes.
        /// </summary>
        private bool homeAsUp = false;
        private enum LastFragment
        {
            PreferencesFragment,
            ItemListFragment,
            RecentUploadsFragment
        }

        /// <summary>
        /// Always reads the remote container, even while the local browser is visible. Menu actions
        /// such as refresh and clear therefore act on the remote list.
        /// </summary>
        public BaseListFragment CurrentFragment {  get { return remoteFiles.CurrentFragment; } }
		public CoordinatorLayout CoordinatorLayout { get { return coordLayout; } }
		public BottomSheetDialog BottomSheet { get { return bottomSheet; } }

        public bool PlayServicesAvailable
        {
            get
            {
                // Any result other than Success, including "update required", counts as
                // unavailable, so GCM registration in OnCreate is skipped.
                int https = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
                return https == ConnectionResult.Success;
            }
        }



        protected override void OnCreate (Bundle savedInstanceState)
		{
            // Forms and the real theme are set before base.OnCreate so that views inflated later
            // use MyTheme rather than the launch theme.
            Forms.Init(this, savedInstanceState);
            this.SetTheme(Resource.Style.MyTheme);
            base.OnCreate (savedInstanceState);

			Analytics.Instance.Initialize(Application.Context);
			Analytics.Instance.TrackPage("Main activity");

            Insights.Initialize("YOUR_INSIGHTS_API_KEY", this.ApplicationContext, false);
            string email = PrefHelper.Email;
            // The user is identified in crash and usage reports only when an email is stored.
            if(email != String.Empty) Insights.Identify(email, null);

            CrashManager.Register (this, "YOUR_HOCKEYAPP_APP_ID", new CrashReportingListener ());

            // A user who is not logged in goes to FirstActivity, and this activity finishes. The
            // return skips all layout, service and listener setup, so none of the fields below are
            // initialised in that case.
            if (!AuthHelper.UserIsLoggedIn)
            {
                StartActivity(typeof(FirstActivity));
                Finish();
                return;
            }


            // Migration for installs older than version 13: recent uploads are wiped and a Hash
            // column is added. Any exception is logged and reported but not rethrown, so startup
            // continues.
            if (PrefHelper.PreviousVersion < 13)
            {
                using (DatabaseConnection db = new DatabaseConnection())
                {
                    try
                    {
                        db.ClearTable<RecentUpload>();
                        db.Execute("ALTER TABLE RecentUpload ADD COLUMN \"Hash\" varchar");
                    }
                    catch (Exception ex)
                    {
                        Log.Error(TAG, "Exception while modifying RecentUpload table: {0}\n{1}", ex.Message, ex.StackTrace);
                        Analytics.Instance.TrackEvent(EventCategory.Error, "Failed to alter RecentUpload table", ex.Message);
                    }
                }
            }

            // Migration for installs older than 18. The stored version is set to 18 before
            // leaving, so the next launch skips this block. The sync intro is shown and the
            // SyncFolder table is recreated empty. Example: a stored version of 10 runs both this
            // block and the one above, returns here with 18 stored, and on the next launch the
            // real version code is written below.
            if (PrefHelper.PreviousVersion < 18)
            {
                PrefHelper.PreviousVersion = 18;
                StartActivity(typeof(SyncIntroActivity));
                Finish();

                //Update DB
                using (var db = new DB.SQLiteAndroid().Connection)
                {
                    try
                    {
                        db.DropTable<SyncFolder>();
                        db.CreateTable<SyncFolder>();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }

                }
                return;
            }
            // From here on, the installed version code is the baseline for later migration checks.
            PrefHelper.PreviousVersion = PackageManager.GetPackageInfo(PackageName, PackageInfoFlags.MatchAll).VersionCode;

            // Fire-and-forget: OnCreate does not wait for the session refresh, and failures are
            // not observed here.
            Task.Run(async () => await AuthHelper.RefreshSessionDataAsync());


            CheckSyncPermission();
            SetContentView (Resource.Layout.activity_main);

            coordLayout = FindViewById<CoordinatorLayout>(Resource.Id.CoordinatorLayout);

            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            // Elevation is only set from API 21, where the property exists on views.
            if ((int)Build.VERSION.SdkInt >= 21) toolbar.Elevation = 4;
            SetSupportActionBar(toolbar);
            SupportActionBar.SetLogo(Resource.Drawable.ic_action_home_remote);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(false);

            fab = FindViewById<FloatingActionButton>(Resource.Id.fab);

			drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
			navigationView = FindViewById<NavigationView>(Resource.Id.nav_view);
			// The toggle is built without a toolbar. Its slide offset is driven by hand in
			// SetHomeAsUp to morph the drawer icon into an arrow and back.
			actionbarToggle = new ActionBarDrawerToggle(this, drawerLayout, Resource.String.openDrawer, Resource.String.closeDrawer);
			actionbarToggle.SyncState();

            // On recreation the fragment manager has already re-attached both containers, so they
            // are found by tag instead of being built again. Adding new ones would stack
            // duplicates in the container.
            if (savedInstanceState != null)
            {
                remoteFiles = (NavigationFragment)SupportFragmentManager.FindFragmentByTag(REMOTE_FILES);
                localFiles = (NavigationFragment)SupportFragmentManager.FindFragmentByTag(LOCAL_FILES);

				var currentNavContainerId = savedInstanceState.GetString(STATE_CURRENT_NAV_CONTAINER);
				var transaction = SupportFragmentManager.BeginTransaction();
                switch (currentNavContainerId)
				{
					// The remote browser was visible, so the local container, if it exists, is
					// hidden.
					case REMOTE_FILES:
						currentNavContainer = remoteFiles;
						if(localFiles != null) transaction.Hide(localFiles);
						break;
					// Restores the local browser's look: coral toolbar, "select folder" title and
					// hidden button. Only the local container's FragmentAdded is subscribed here.
					// The remote one is subscribed further down for both paths.
					case LOCAL_FILES:
                        toolbar.SetBackgroundColor(Color.Coral);
						localFiles.FragmentAdded += FolderOpened;
						transaction.Hide(remoteFiles);
						SetToolbarLogoEnabled(false);
						SupportActionBar.Title = Resources.GetString(Resource.String.selectFolder);
						currentNavContainer = localFiles;
						navigationView.SetCheckedItem(Resource.Id.nav_localFiles);
						fab.Visibility = ViewStates.Gone;
						break;
				}

				int fragmentCount = savedInstanceState.GetInt(STATE_FRAGMENT_COUNT);
				// A count above zero means the user was inside a subfolder, so the saved folder
				// name becomes the title and the arrow is shown.
				if (fragmentCount > 0)
				{
					var title = savedInstanceState.GetString(STATE_CURRENT_FRAGMENT_NAME);
					SetToolbarLogoEnabled(false);
					SupportActionBar.Title = title;
					SetHomeAsUp(true);
				}

				transaction.Commit();	
            }
            else
            {
                // Fresh start: the root folder is built from the stored root hash and delete key
                // and wrapped as the first remote fragment.
                var root = new FolderBuilder()
                    .Hash(PrefHelper.RootHash)
                    .DeleteKey(PrefHelper.RootKey)
                    .Build();

                var fragment = new RemoteFileListFragment(root, false, false, false);
				fragment.AddCurrentUploads = true;
				fragment.DisplayOptionsMenu = true;
                // Both fields point at the same container, which marks the remote browser as the
                // visible one.
                currentNavContainer = remoteFiles = new NavigationFragment(fragment);
				
                SupportFragmentManager.BeginTransaction().Add(Resource.Id.container, remoteFiles, REMOTE_FILES).Commit();
            }


            // The bottom sheet is built once and reused. Its three buttons share one listener that
            // tells them apart.
            bottomSheet = new BottomSheetDialog(this);
            bottomSheet.SetContentView(Resource.Layout.bottomSheet);
			bottomSheetOnClickListener = new BottomSheetOnClickListener(this);

            fab.Click += (object sender, EventArgs e) =>
            {
                // Offline, the sheet is not opened and a short snackbar is shown instead.
                if (!NetworkHelper.IsConnected)
                {
                    Snackbar.Make(CoordinatorLayout, Resource.String.noInternet, Snackbar.LengthShort).Show();
                    return;
                }
                bottomSheet.Show();
            };

			bottomSheet.FindViewById<LinearLayout>(Resource.Id.buttonBottomSheetTakePhoto).SetOnClickListener(bottomSheetOnClickListener);
			bottomSheet.FindViewById<LinearLayout>(Resource.Id.buttonBottomSheetAddFile).SetOnClickListener(bottomSheetOnClickListener);
			bottomSheet.FindViewById<LinearLayout>(Resource.Id.buttonBottomSheetAddFolder).SetOnClickListener(bottomSheetOnClickListener);

			// The assignment inside += stores the delegate so OnDestroy can unsubscribe it. These
			// events can fire off the UI thread, which SetCurrentUploadIconVisibility handles.
			UploadService.UploadStarted += uploadStartedHandler = (object sender, EventArgs e) => { SetCurrentUploadIconVisibility(ShowAsAction.Always); };
			UploadService.UploadEnded += uploadEndedHandler = (object sender, EventArgs e) => {SetCurrentUploadIconVisibility(ShowAsAction.Never); };
			UploadService.FileUploaded += FileUploadedEventHandler;
			UploadService.FileNotFound += FileNotFoundHandler;

            navigationView.SetNavigationItemSelectedListener(this);
			remoteFiles.FragmentAdded += FolderOpened;

			// The external cache is cleared at most once every 24 hours, measured in UTC, on a
			// background thread so file deletes do not block startup.
			Task.Run(delegate()
			{
				if ((DateTime.UtcNow - PrefHelper.LastCacheClearTime).TotalHours >= 24)
				{
					foreach (var file in ExternalCacheDir.ListFiles())
						file.Delete();
					PrefHelper.LastCacheClearTime = DateTime.UtcNow;
				}
			});

            Task.Run(delegate()
            {
                ClearRecentUplaods();
            });

            if (PlayServicesAvailable)
            {
                Intent intent = new Intent(this, typeof(GcmRegisterService));
                StartService(intent);
            }

            // The sync service is started only when its static flag says it is not already
            // running.
            if (!FolderSyncService.Running)
                StartService(new Intent(this, typeof(FolderSyncService)));

            SetCountryCode();
        }

        /// <summary>
        /// Deletes recent-upload rows whose UploadDate is 24 hours or more before the local time
        /// now. Example: an upload 25 hours ago is removed, one 23 hours ago stays.
        /// </summary>
        private void ClearRecentUplaods()
        {
            using (DatabaseConnection db = new DatabaseConnection())
            {
                var uploads = db.Items<RecentUpload>();
                foreach (var upload in uploads)
                    if ((DateTime.Now - upload.UploadDate).TotalHours >= 24)
                        db.DeleteItem<RecentUpload>(upload.ID);
            }
        }

        /// <summary>
        /// The country code is looked up in this order: the mobile network's ISO code, then the
        /// country of the last known location (only with coarse-location permission), then the code
        /// given by the API. Without the permission, it is asked for, after the rationale dialog
        /// when one should be shown. A grant then calls this method again.
        /// </summary>
        private void SetCountryCode()
        {
            // Runs off the UI thread because the geocoder lookup can block. Anything touching
            // dialogs or permission requests is posted back with RunOnUiThread.
            Task.Run(delegate ()
            {
                string code = TelephonyManager.FromContext(this).NetworkCountryIso;
                if (!String.IsNullOrEmpty(code))
                {
                    // The mobile network's ISO code wins whenever it is not empty, and no
                    // permission is needed for it.
                    PrefHelper.CountryCode = code;
                }
                else
                {
                    if (ContextCompat.CheckSelfPermission(this, Manifest.Permission.AccessCoarseLocation) == Permission.Granted)
                    {
                        string countryCode = GetCountryCodeFromLocation();
                        if (!String.IsNullOrEmpty(countryCode))
                        { 
                            PrefHelper.CountryCode = countryCode;
                        }
                        else
                        { 
                            // Falls back to the code from the API when neither the network nor the
                            // location gave a country.
                            PrefHelper.CountryCode = PrefHelper.ApiCountryCode;
                        }
                    }
                    else
                    {
                        // The rationale dialog cannot be cancelled by tapping outside. Only its OK
                        // button issues the permission request, and Cancel leaves the country code
                        // unset.
                        if (ActivityCompat.ShouldShowRequestPermissionRationale(this, Manifest.Permission.AccessCoarseLocation))
                        {
                            RunOnUiThread(() =>
                            {
                                new Android.Support.V7.App.AlertDialog.Builder(this)
                                    .SetTitle(Resource.String.permissionAlertTitle)
                                    .SetCancelable(false)
                                    .SetMessage(Resource.String.locationPermissionRationale)
                                    .SetNegativeButton(Resource.String.cancel, new EventHandler<DialogClickEventArgs>(delegate { }))
                                    .SetPositiveButton(Resource.String.ok, delegate
                                    {
                                        ActivityCompat.RequestPermissions(this, new String[] { Manifest.Permission.AccessCoarseLocation }, RC_COARSE_LOCATION_PERM);
                                    })
                                    .Show();
                            });
                        }
                        else
                        {
                            RunOnUiThread(() => ActivityCompat.RequestPermissions(this, new String[] { Manifest.Permission.AccessCoarseLocation }, RC_COARSE_LOCATION_PERM));
                        }
                    }
                }

            });
        }

        /// <summary>
        /// Uses only the last known network-provider location, without requesting a fresh fix. It
        /// returns null when there is no such location or the geocoder finds no address. The
        /// country code is lower-cased to match the form of the network ISO code.
        /// </summary>
        private string GetCountryCodeFromLocation()
        {
            var lm = LocationManager.FromContext(this);
            Location loc = lm.GetLastKnownLocation(LocationManager.NetworkProvider);
            if(loc == null)
                return null;

            var geocoder = new Geocoder(this);
            var address = geocoder.GetFromLocation(loc.Latitude, loc.Longitude, 1);
            if (address == null || address.Count == 0)
                return null;
            return address?[0]?.CountryCode?.ToLower();
        }

        /// <summary>
        /// Saves which container is visible, how deep its stack is and the current fragment's name.
        /// OnCreate uses these to pick the container, hide the other one and restore the title and
        /// arrow.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutString(STATE_CURRENT_NAV_CONTAINER, currentNavContainer == remoteFiles ? REMOTE_FILES : LOCAL_FILES);
			outState.PutInt(STATE_FRAGMENT_COUNT, currentNavContainer.Count);
			outState.PutString(STATE_CURRENT_FRAGMENT_NAME, currentNavContainer?.CurrentFragment?.Name);
		}

		/// <summary>
		/// Raised by UploadService, possibly off the UI thread, so the snackbar is posted. The list
		/// removal on the remote container's current fragment is not posted and runs on the calling
		/// thread.
		/// </summary>
		private void FileNotFoundHandler(object sender, string name)
		{
			RunOnUiThread(() => Snackbar.Make(coordLayout, name + " " + BaseContext.Resources.GetString(Resource.String.notFound), Snackbar.LengthShort).Show());

			var rootFragment = remoteFiles.CurrentFragment;

			if (rootFragment == null)
				return;	

			rootFragment.RemoveFromList(name);
		}

        /// <summary>
        /// The upload icon is re-synced with the service here, because uploads may have started or
        /// ended while the activity was paused and the menu missed the change.
        /// </summary>
        protected override void OnResume()
		{
			base.OnResume();

			if (menuItemCurrentDownloads != null)
				if (UploadService.UploadInProgress) SetCurrentUploadIconVisibility(ShowAsAction.Always);
				else SetCurrentUploadIconVisibility(ShowAsAction.Never);

			// Handles the request from OnNewIntent. It switches to the remote browser if needed
			// and pushes the recent-uploads list, unless that list is already on top, then clears
			// the flag so this happens once.
			if (needToShowCurrentUploads && !(currentNavContainer.CurrentFragment is RecentUploadsFragment))
			{
				if (currentNavContainer != remoteFiles) ShowRemoteFileBrowser();
				needToShowCurrentUploads = false;

				remoteFiles.AddFragment(new RecentUploadsFragment());
				SetToolbarLogoEnabled(false);
				SetHomeAsUp(true);
                fab.Hide();

				SupportActionBar.Title = Resources.GetString(Resource.String.recentUploads);

				if (UploadService.UploadInProgress)
					menuItemCurrentDownloads.SetShowAsAction(ShowAsAction.Always);
			}

			// Keeps the drawer's checked item in line with the visible container after returning
			// from other screens.
			if (currentNavContainer == localFiles)
                navigationView.SetCheckedItem(Resource.Id.nav_localFiles);
            else if (currentNavContainer == remoteFiles)
                navigationView.SetCheckedItem(Resource.Id.nav_remoteFiles);
		}

        /// <summary>
        /// Only records the request. The screen change happens in OnResume, which runs after a new
        /// intent is delivered to a resumed SingleTask activity.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            if (intent.GetBooleanExtra("SHOW_CURRENT_UPLOADS", false))
            {
                needToShowCurrentUploads = true;
            }
        }

        /// <summary>
        /// Removes the same delegate instances added in OnCreate, because UploadService's events
        /// are static and would otherwise keep calling into a destroyed activity.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
			UploadService.UploadStarted -= uploadStartedHandler;
			UploadService.UploadEnded -= uploadEndedHandler;
			UploadService.FileUploaded -= FileUploadedEventHandler;
			UploadService.FileNotFound -= FileNotFoundHandler;

			foreach (var file in ExternalCacheDir.ListFiles())
				file.Delete();
			PrefHelper.LastCacheClearTime = DateTime.Now;
        }

        private void FileUploadedEventHandler(object sender, UploadingFile file)
		{
			// The icon is hidden as soon as the queue is empty, even if UploadEnded has not fired
			// yet.
			if (UploadService.UploadQueue.CurrentCount == 0)
				SetCurrentUploadIconVisibility(ShowAsAction.Never);
		}

		/// <summary>
		/// Posts to the UI thread so service events from any thread can call it. It does nothing
		/// until OnCreateOptionsMenu has stored the menu item.
		/// </summary>
		private void SetCurrentUploadIconVisibility(ShowAsAction show)
		{
			RunOnUiThread(() =>
			{
				if (menuItemCurrentDownloads == null) return;
				menuItemCurrentDownloads.SetShowAsAction(show);
			});
		}

		/// <summary>
		/// Hands the download to the system DownloadManager, which saves it under the file name in
		/// the public Downloads folder and notifies on completion.
		/// </summary>
		public void DownloadFile(File file)
		{
			var downloadUri = Uri.Parse(ApiUrls.DownloadFile(file.Hash));

			var request = new DownloadManager.Request(downloadUri);
			request.SetTitle(file.Name);
            // Seconds since the Unix epoch in UTC. The cookie becomes "uv" plus the parent folder
            // hash, then "=" and that number, then the session id. Example: parent hash h1 and
            // 1000 seconds gives "uvh1=1000; PHPSESSID=" followed by the stored session id.
            int uvTimeStampToken = (int)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
            var builder = new System.Text.StringBuilder()
                .AppendFormat("{0}{1}={2}; ", "uv", file.Parent.Hash, uvTimeStampToken)
                .AppendFormat("{0}={1}", "PHPSESSID", PrefHelper.PHPSessionId);
            request.AddRequestHeader("Cookie", builder.ToString());
			request.SetDescription(Resources.GetString(Resource.String.uploadComplete));
			request.SetDestinationInExternalPublicDir(Environment.DirectoryDownloads, file.Name);
			request.AllowScanningByMediaScanner();
			request.SetVisibleInDownloadsUi(true);
			request.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);
			request.SetVisibleInDownloadsUi(true);

			// The MIME type is taken from the file name's extension so the download opens with a
			// matching app.
			var type = MimeTypeMap.GetMimeType(file.Name);
			request.SetMimeType(type);


			var dm = DownloadManager.FromContext(this);

			dm.Enqueue(request);
		}

		public override void OnBackPressed()
		{
			// Back presses go through GoBack, so they pop folders inside the visible container
			// before leaving the activity.
			GoBack();
		}
		
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
			MenuInflater.Inflate(Resource.Menu.mainMenu, menu);

			// The menu items are stored for later visibility changes. Any upload already running
			// when the menu is built shows its icon immediately.
			menuItemClear = menu.FindItem(Resource.Id.action_clear);
			menuItemCurrentDownloads = menu.FindItem(Resource.Id.action_currentDownloads);
			menuItemRefresh = menu.FindItem(Resource.Id.action_refresh);

			if (UploadService.UploadInProgress) SetCurrentUploadIconVisibility(ShowAsAction.Always);

            searchView = menu.FindItem(Resource.Id.action_search).ActionView as SearchView;
			// The search listener starts on the remote container's current fragment. Every
			// navigation path later reassigns its Fragment so searches filter the visible list.
			searchQuerryListener = new SearchQuerryTextChangedListener(remoteFiles.CurrentFragment);
            searchView.SetOnQueryTextListener(searchQuerryListener);
			searchView.QueryHint = Resources.GetString(Resource.String.huntForAFile);
			var searchviewlayout = searchView.FindViewById<LinearLayout>(Resource.Id.search_bar);
			var layoutTransition = new Android.Animation.LayoutTransition();
			// A 200 ms layout transition animates the search bar as it expands and collapses.
			layoutTransition.SetDuration(200);
            searchviewlayout.LayoutTransition = layoutTransition;

            return true;
        }


        public override bool OnOptionsItemSelected(IMenuItem item)
        {
			switch (item.ItemId)
			{
				case Resource.Id.action_currentDownloads:
					// Nothing is pushed when the recent-uploads list is already on top, so
					// repeated taps do not stack copies.
					if(remoteFiles.CurrentFragment is RecentUploadsFragment) return true;
					if (currentNavContainer == localFiles)
					{
                        navigationView.SetCheckedItem(Resource.Id.nav_remoteFiles);
						ShowRemoteFileBrowser();
					}

					// Pushes the recent-uploads list onto the remote stack, shows the arrow and
					// title, and swaps refresh for clear. The button is hidden until GoBack leaves
					// this list.
					remoteFiles.AddFragment(new RecentUploadsFragment());
					SetToolbarLogoEnabled(false);
					SetHomeAsUp(true);
					SupportActionBar.Title = Resources.GetString(Resource.String.recentUploads);
					menuItemRefresh.SetVisible(false);
					menuItemClear.SetVisible(true);
                    fab.Hide();
                    return true;
				case Resource.Id.action_clear:
					// Empties the table first, then the on-screen list. The count is read before
					// Clear so the removal notice covers every row. Example: 5 rows gives
					// NotifyItemRangeRemoved(0, 5).
					using (DatabaseConnection db = new DatabaseConnection())
					{
						db.ClearTable<RecentUpload>();
					}
					var count = CurrentFragment.Adapter.ItemCount;
					CurrentFragment.Adapter.ItemList.Clear();
					CurrentFragment.Adapter.NotifyItemRangeRemoved(0, count);
					if(!CurrentFragment.NoItemsMessageVisible) CurrentFragment.ShowNoItemsMessage();
					                                           
					return true;
                case Resource.Id.action_refresh:
                    CurrentFragment.RefreshRecyclerView(this, EventArgs.Empty);
                    Analytics.Instance.TrackEvent(EventCategory.ListActions, "Refresh list", "From menu");
                    return true;
                case Resource.Id.action_logout:
					AuthHelper.Logout();
					return true;
				case Resource.Id.action_orderby:
					var alert = new AlertDialog.Builder(this);
					var fragment = currentNavContainer.CurrentFragment;
					var adapter = fragment.Adapter;
					// The current SortBy value, cast to int, is the preselected index, so the enum
					// order must match the orderByChoices array.
					alert.SetSingleChoiceItems(Resource.Array.orderByChoices, (int)adapter.SortBy, new OrderByDialogListener(adapter));
					alert.Show();

					return true;
                case Resource.Id.action_search:
					Analytics.Instance.TrackEvent(EventCategory.ListActions, "Search");
					return base.OnOptionsItemSelected(item);
                case Android.Resource.Id.Home:
					// When opened with ACTION_VIEW, the home button always acts as back. Otherwise
					// it opens the drawer at the root of the visible container and goes back one
					// folder when deeper.
					if (Intent.Action == Intent.ActionView) GoBack();
					else if (currentNavContainer.Count == 0)
					{
						drawerLayout.OpenDrawer(GravityCompat.Start);
					}
					else
					{
						GoBack();
					}
					return true;
                default:
					return base.OnOptionsItemSelected(item);
			}
		}

		/// <summary>
		/// There are three outcomes. If the visible container pops a fragment, the title, arrow and
		/// logo are updated. If the local browser is already at its root, it switches back to the
		/// remote browser with that browser's own state. Otherwise the default back runs and the
		/// activity leaves.
		/// </summary>
		private void GoBack()
		{
			if (currentNavContainer == null)
			{
				base.OnBackPressed();
				return;
			}

			bool recentUploadsFragment = false;
			// Read before popping, because afterwards the recent-uploads list is gone and the
			// button could not be shown again.
			if (currentNavContainer.CurrentFragment is RecentUploadsFragment) recentUploadsFragment = true;

			if (currentNavContainer.OnBackPressed())
			{
				searchQuerryListener.Fragment = currentNavContainer.CurrentFragment;
                if (recentUploadsFragment) fab.Show();

                // Back at the root, the arrow turns back into the drawer icon. The remote root
                // shows the logo, and the local root shows a title. Example: depth 2 pops to 1,
                // which shows the parent folder's name; popping 1 to 0 shows the root look.
                if (currentNavContainer.Count == 0)
				{
					SetHomeAsUp(false);

					if (currentNavContainer == remoteFiles)
					{
						SetToolbarLogoEnabled(true);
					}
					else
					{
						SupportActionBar.Title = Resources.GetString(Resource.String.selectFolder);
					}
				}
				else SupportActionBar.Title = currentNavContainer.CurrentFragment.Name;
			}
			else if (currentNavContainer == localFiles)
			{
				// Leaving the local root recolours the toolbar and restores whatever depth the
				// remote browser was left at.
				SetToolbarColor(ContextCompat.GetColor(this, Resource.Color.colorPrimary));
				if (remoteFiles.Count > 0)
				{
					SupportActionBar.Title = remoteFiles.CurrentFragment.Name;
					SetHomeAsUp(true);
				}
				else SetToolbarLogoEnabled(true);

				SupportFragmentManager.BeginTransaction().Hide(currentNavContainer).Show(remoteFiles).Commit();
				currentNavContainer = remoteFiles;
                navigationView.SetCheckedItem(Resource.Id.nav_remoteFiles);
                fab.Show();
				searchQuerryListener.Fragment = currentNavContainer.CurrentFragment;
			}
			else
			{
				base.OnBackPressed();
			}
		}
		
		/// <summary>
		/// Can be raised off the UI thread, so the logo, arrow, search and title changes are posted
		/// to it. It also clears and collapses any open search and points search at the new folder.
		/// </summary>
		private void FolderOpened(object sender, BaseListFragment fragment)
		{
			// A count above zero means a subfolder was opened, so the logo gives way to the title
			// and arrow. At the root they are left as they are.
			if (currentNavContainer.Count > 0)
			{				
				RunOnUiThread(() =>
				{
					SetToolbarLogoEnabled(false);
					SetHomeAsUp(true);
				});
			}
			RunOnUiThread(() =>
			{
				if (searchView != null)
				{
					searchView.SetQuery(string.Empty, false);
			        searchView.Iconified = true;
				}

				if (SupportActionBar != null)
				{
					SupportActionBar.Title = fragment.Name;
				}
			});

			// Not posted: the search target changes on the calling thread.
			if (searchQuerryListener != null)
				searchQuerryListener.Fragment = fragment;
		}

		public void SetToolbarLogoEnabled(bool logoEnabled)
		{

			// The logo and the title are shown as alternatives. Both are changed only when the
			// requested state differs from the stored one.
			if (logoEnabled != toolbarLogoEnabled)
			{
				toolbarLogoEnabled = logoEnabled;
				SupportActionBar?.SetDisplayUseLogoEnabled(logoEnabled);
				SupportActionBar?.SetDisplayShowTitleEnabled(!logoEnabled);
			}
		}

		/// <summary>
		/// Animates the drawer toggle's slide offset from 0 to 1 (drawer icon to arrow) or back,
		/// using the default animator duration. The early return prevents a replay when nothing
		/// changes.
		/// </summary>
		public void SetHomeAsUp(bool enabled)
		{
			if (homeAsUp == enabled) return;
			homeAsUp = enabled;

			float start;
			float end;
			if (enabled)
			{
				start = 0f;
				end = 1f;
			}
			else
			{
				start = 1f;
				end = 0f;
			}
			var anim = ValueAnimator.OfFloat(start, end);

			anim.Update += delegate (object sender, ValueAnimator.AnimatorUpdateEventArgs e)
			{
				var foo = (float)e.Animation.AnimatedValue;
				actionbarToggle.OnDrawerSlide(drawerLayout, foo);
			};
			anim.SetInterpolator(new Android.Views.Animations.DecelerateInterpolator());
			anim.Start();
		}

		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			// The target folder is read on the UI thread before the background task starts. The
			// task then works with this snapshot even if the user navigates meanwhile.
			var currentFolder = (remoteFiles.CurrentFragment as RemoteFileListFragment).Folder;

			// Network calls and uploads run on a background task. UI changes inside it are posted
			// with RunOnUiThread, and base.OnActivityResult is called right away without waiting
			// for the task.
			Task.Run(async () =>
			{
			switch (requestCode)
			{
				case RC_CAMERA_PERM:
					if (resultCode == Result.Ok)
					{
						var uri = data.Data;

						var parentFolder = currentFolder;

                        // At the root, a new folder named after the display name of the first
                        // returned item is created first, and the upload goes into it. Example:
                        // picking a file shown as "a.jpg" at the root creates folder "a.jpg" and
                        // uploads into it.
                        if (parentFolder.Hash == PrefHelper.RootHash)
                        {
                            String filename = String.Empty;

                            Android.Net.Uri fileUri = null;
                            if (uri != null)
                            {
                                fileUri = uri;
                            }
                            else
                            {
                                var clip = data.ClipData;
                                fileUri = clip.GetItemAt(0).Uri;
                            }

                            ICursor cursor = Application.Context.ContentResolver.Query(fileUri, null, null, null, null);
                            if (cursor != null && cursor.MoveToFirst())
                            {
                                filename = cursor.GetString(cursor.GetColumnIndex(MediaStore.Images.ImageColumns.DisplayName));
                            }
                            cursor?.Close();

                            try
                            {
                                 parentFolder = await ApiController.CreateFolderAsync(filename, PrefHelper.PHPSessionId, currentFolder, false);
                            }
                            catch (FolderNotCreatedException)
                            {
                                RunOnUiThread(() =>
                                    {
                                        Snackbar.Make(CoordinatorLayout, Resource.String.folderNotCreated, Snackbar.LengthIndefinite)
                                        .SetAction(Resource.String.tryAgain, delegate { OnActivityResult(requestCode, resultCode, data); })
                                        .Show();
                                    });
                                break;
                            }

                            RunOnUiThread(delegate ()
                            {
                                CurrentFragment.AddItemToList(parentFolder, 0);
                            });
                        }

                        var intent = new Intent(this, typeof(UploadService));
						intent.PutExtra("lv.torvovio.extra.FOLDER_HASH", parentFolder.Hash);

                        // Any ClipData with at least one item switches to the multi-file action.
                        // Otherwise the single URI is sent as the stream extra.
                        if (data?.ClipData?.ItemCount >= 1)
                        {
                            intent.ClipData = data.ClipData;
                            intent.SetAction("lv.torvovio.UPLOAD_MULTIPLE");
                        }
                        else
                        {
                            intent.SetAction("lv.torvovio.UPLOAD");
                            intent.PutExtra(Intent.ExtraStream, uri);
                        }
                        StartService(intent);
                    }
					break;
				case RC_MISSING_SYNC_PERM:
					// The tracking event is recorded whatever the result code is.
					Analytics.Instance.TrackEvent(EventCategory.Upload, "New upload", "From camera");
					if (resultCode == Result.Ok)
					{
						var imagePhotoFile = BottomSheetOnClickListener.LastPhoto;
						var imageUri = BottomSheetOnClickListener.GetImageContentUri(this, imagePhotoFile);
						// When photos are to be kept, a media-scan broadcast makes the new image
						// visible to gallery apps.
						if (PrefHelper.SavePhotos)
						{
							var mediaScanIntent = new Intent("android.intent.action.MEDIA_SCANNER_SCAN_FILE");
							mediaScanIntent.SetData(imageUri);
							this.SendBroadcast(mediaScanIntent);
						}

						Folder folderToSaveTo;
                        // Outside the root, the photo is uploaded into the current folder. At the
                        // root, it goes to the remembered photos folder, which is then opened, or
                        // the user is asked to create one.
                        if (currentFolder.Hash != PrefHelper.RootHash)
						{
							folderToSaveTo = currentFolder;

							var newIntent = new Intent(this, typeof(UploadService));
							newIntent.SetAction("lv.torvovio.UPLOAD");
							newIntent.PutExtra(Intent.ExtraStream, imageUri);
							newIntent.PutExtra("lv.torvovio.extra.FOLDER_HASH", folderToSaveTo.Hash);
							StartService(newIntent);
						}
                        else
                        {
                            folderToSaveTo = remoteFiles.PhotosFolder;
                            if(folderToSaveTo != null)
                            { 
							    var newIntent = new Intent(this, typeof(UploadService));
							    newIntent.SetAction("lv.torvovio.UPLOAD");
                                newIntent.PutExtra(Intent.ExtraStream, imageUri);
							    newIntent.PutExtra("lv.torvovio.extra.FOLDER_HASH", folderToSaveTo.Hash);
							    StartService(newIntent);
                                remoteFiles.AddFragment(new RemoteFileListFragment(remoteFiles.PhotosFolder, false, true, false));
                            }
                            else
                            { 
                                var dialog = new Android.Support.V7.App.AlertDialog.Builder(this);
                                dialog.SetTitle(Resource.String.createFolder);
                                dialog.SetMessage(Resource.String.createFolderMessage);
                                var v = LayoutInflater.Inflate(Resource.Layout.folder_name_dialog, null);
                                dialog.SetView(v);
                                dialog.SetCancelable(false);

                                var text = v.FindViewById<TextInputLayout>(Resource.Id.folderName);

                                dialog.SetNegativeButton(Resource.String.cancel, delegate { dialog.Dispose(); });
                                dialog.SetPositiveButton(Resource.String.buttonCreate, (sender, e) =>
                                {
                                    Task.Run(async () =>
                                    {
                                        Folder folder;
                                        try
                                        {
                                            // The new folder is created under the remote root
                                            // fragment's folder. Its hash is stored as
                                            // PhotoFolderHash so later root-level photos skip this
                                            // dialog.
                                            folder = await ApiController.CreateFolderAsync(text.EditText.Text, PrefHelper.PHPSessionId, (remoteFiles.RootFragment as RemoteFileListFragment).Folder, true);
                                        }
                                        catch (FolderNotCreatedException)
                                        {
                                            RunOnUiThread(() =>
                                            {
                                                Snackbar.Make(CoordinatorLayout, Resource.String.folderNotCreated, Snackbar.LengthIndefinite)
                                                .SetAction(Resource.String.tryAgain, delegate { OnActivityResult(requestCode, resultCode, data); })
                                                .Show();
                                            });
                                            return;
                                        }

                                    Analytics.Instance.TrackEvent(EventCategory.ItemActions, "New folder", "Photo folder");
                                        PrefHelper.PhotoFolderHash = folder.Hash;


                                        var intent = new Intent(this, typeof(UploadService));
                                        intent.SetAction("lv.torvovio.UPLOAD");
                                        intent.PutExtra(Intent.ExtraStream, imageUri);
                                        intent.PutExtra("lv.torvovio.extra.FOLDER_HASH", folder.Hash);
                                        StartService(intent);
                                        RunOnUiThread(() =>
                                        {
                                            var fragment = remoteFiles.CurrentFragment;
                                            if (fragment == null)
                                                return;

                                            fragment.AddItemToList(folder, 0);
                                        });
                                    });
                                });

                                // Posted because this code runs on the background task and dialogs
                                // must be shown on the UI thread. AdjustPan keeps the name field
                                // visible above the keyboard.
                                RunOnUiThread(()=>
                                {
                                    var dialogg = dialog.Show();
                                    dialogg.Window.SetSoftInputMode(SoftInput.AdjustPan);
                                });
                            }
                        }
                    }
					break;

                case RC_SYNC_INTRO:
                    if (resultCode == Result.Ok)
                    {
                        // The sync intro returns created folders as JSON strings. Null entries are
                        // skipped, and each folder is inserted at the top of the current remote
                        // list.
                        var folders = data.GetStringArrayExtra("lv.torvovio.extra.CREATED_FOLDERS");

                        foreach (var folderJson in folders)
                        {
                            if (folderJson == null) continue;
                            var folder = Folder.FromJson(folderJson);
                            remoteFiles.CurrentFragment.AddItemToList(folder, 0);
                        }
                    }
                    break;
			}
			});
			base.OnActivityResult (requestCode, resultCode, data);
		}

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            switch (requestCode)
            {
                case RC_CAMERA_PERM:
                    // Counts as granted only if at least one result came back and none was denied.
                    // An empty array, as when the request is interrupted, counts as refused.
                    bool permissionGranted = grantResults.Length > 0;
                    foreach (var perm in grantResults)
                        if (perm == Permission.Denied) permissionGranted = false;
                    if (permissionGranted) bottomSheetOnClickListener.TakePhoto();
                    break;
                case RC_LOCAL_FILES:
                    if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                        ShowLocalFileBrowser();
                    else navigationView.SetCheckedItem(Resource.Id.nav_remoteFiles);
                    break;
                case RC_COARSE_LOCATION_PERM:
                    if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                    {
                        // After a grant, the whole lookup is rerun, and the location step can now
                        // be used.
                        SetCountryCode();
                    }
                    break;
            }
        }

        private void CheckSyncPermission()
        {
            // Nothing is asked unless instant upload of photos or of videos is turned on.
            if (!PrefHelper.InstantUploadPhotosEnabled && !PrefHelper.InstantUploadVideosEnabled) return;
			
			var permissionCheck = ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadExternalStorage);
			// An explanation dialog that cannot be cancelled by tapping outside precedes the
			// storage permission request. Cancel just closes it, and the request is issued only
			// from Proceed.
			if (permissionCheck == Permission.Denied)
			{
				AlertDialog.Builder dialog = new AlertDialog.Builder(this);
				dialog.SetTitle(Resource.String.permissionAlertTitle)
					  .SetCancelable(false)
					  .SetMessage(Resource.String.permissionMessage)
					  .SetNegativeButton(Resource.String.cancel, delegate
				{                   
					dialog.Dispose();
				})
					  .SetPositiveButton(Resource.String.proceed, delegate
				{                    
					ActivityCompat.RequestPermissions(this, new[] { Manifest.Permission.ReadExternalStorage }, RC_MISSING_SYNC_PERM);
				}).Show();
			}
        }

        public bool OnNavigationItemSelected(IMenuItem menuItem)
        {
            switch (menuItem.ItemId)
            {
                case Resource.Id.nav_remoteFiles:
                    ShowRemoteFileBrowser();
                    break;
                case Resource.Id.nav_preferences:
                    StartActivity(typeof(PrefActivity));
                    break;
                case Resource.Id.nav_writeUs:
                    // Made non-checkable so the drawer keeps highlighting the current browser
                    // instead of this entry.
                    menuItem.SetCheckable(false);
                    var email = new Intent(Intent.ActionSendto, Uri.FromParts("mailto", Application.Context.GetString(Resource.String.appEmail), null));
                    email.PutExtra(Intent.ExtraSubject, Application.Context.GetString(Resource.String.mailSubject));
                    try
                    {
						StartActivity(email);
					}
					catch (ActivityNotFoundException)
					{
                        Snackbar.Make(CoordinatorLayout, Resource.String.noEmailClientInstalled, Snackbar.LengthShort).Show();
					}

                    break;
                case Resource.Id.nav_localFiles:

					// The local browser needs read access to storage. Without it a request is
					// made, and OnRequestPermissionsResult opens the browser after a grant.
					if (ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadExternalStorage) == Permission.Denied)
					{
						ActivityCompat.RequestPermissions(this, new [] { Manifest.Permission.ReadExternalStorage }, RC_LOCAL_FILES);
					}
					else ShowLocalFileBrowser();
                    break;
            }
            // The drawer closes for every item, and true keeps the item selected.
            drawerLayout.CloseDrawers();
            return true;
        }

        /// <summary>
        /// Choosing the remote browser while it is already visible pops it to its root. Otherwise
        /// it swaps containers, recolours the toolbar and shows the button. The menu items are used
        /// directly, so this relies on OnCreateOptionsMenu having run.
        /// </summary>
        private void ShowRemoteFileBrowser()
        {
            if (currentNavContainer == remoteFiles)
            {
                currentNavContainer.ReturnToRootFragment();
            }
            else
            {
                SetToolbarColor(ContextCompat.GetColor(this, Resource.Color.colorPrimary));

                SupportFragmentManager.BeginTransaction().Hide(currentNavContainer).Show(remoteFiles).Commit();
                currentNavContainer = remoteFiles;

                if (fab.Visibility != ViewStates.Visible)
                    fab.Show();
            }

            // Restores the look for the remote stack's depth: title and arrow inside a folder,
            // logo and drawer icon at its root.
            if (remoteFiles.Count > 0)
            {
                SetToolbarLogoEnabled(false);
                SupportActionBar.Title = remoteFiles.CurrentFragment.Name;
                SetHomeAsUp(true);
            }
            else
            {
                SetToolbarLogoEnabled(true);
                SetHomeAsUp(false);
            }

			// Refresh comes back and clear goes away, because clear only applies to the
			// recent-uploads list.
			menuItemRefresh.SetVisible(true);
			menuItemClear.SetVisible(false);
			searchQuerryListener.Fragment = currentNavContainer.CurrentFragment;
        }

        /// <summary>
        /// The local container is created on first use, rooted at external storage with no remote
        /// folder, subscribed to FolderOpened and added under its tag. Later switches only show it
        /// again.
        /// </summary>
        private void ShowLocalFileBrowser()
        {
            if (currentNavContainer == localFiles)
            {
                currentNavContainer.ReturnToRootFragment();
            }
            else
            {
                SetToolbarColor(Color.Coral.ToArgb());
                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Hide(currentNavContainer);
                if (localFiles == null)
                {
                    localFiles = new NavigationFragment(new LocalFileListFragment(Environment.ExternalStorageDirectory, (Folder)null));
                    localFiles.FragmentAdded += FolderOpened;
                    transaction.Add(Resource.Id.container, localFiles, LOCAL_FILES);
                }
                else
                {
                    transaction.Show(localFiles);
                }
                transaction.Commit();
                currentNavContainer = localFiles;

                // The add button is hidden in the local browser, and the logo stays off there at
                // any depth.
                if (fab.Visibility == ViewStates.Visible)
                    fab.Hide();

				SetToolbarLogoEnabled(false);
            }

			// At its root the local browser shows a fixed title and the drawer icon. Deeper, it
			// shows the folder name and the arrow.
			if (localFiles.Count > 0)
			{
				SupportActionBar.Title = localFiles.CurrentFragment.Name;
				SetHomeAsUp(true);
			}
			else
			{
				SupportActionBar.Title = Resources.GetString(Resource.String.localFiles);
				SetHomeAsUp(false);
			}
			searchQuerryListener.Fragment = currentNavContainer.CurrentFragment;
        }

        /// <summary>
        /// Animates the toolbar background from its current ColorDrawable colour to the target ARGB
        /// value, using the default animator duration. It returns early when the colours already
        /// match, so repeated calls do not flash.
        /// </summary>
        private void SetToolbarColor(int to)
        {
            int primaryColor = ((toolbar.Background as ColorDrawable).Color).ToArgb();

            if (primaryColor == to)
                return;

            // ArgbEvaluator blends each colour channel separately, so going from primary to coral
            // passes through intermediate tints instead of jumping.
            var anim = ValueAnimator.OfObject(new ArgbEvaluator(), primaryColor, to);
            anim.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs e) =>
            {
                toolbar.SetBackgroundColor(new Color((int)anim.AnimatedValue));
            };
            anim.Start();
        }
    }
}
