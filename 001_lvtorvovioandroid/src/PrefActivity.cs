/*
 * Runs the settings screen, with a toolbar, a fragment container, a root preference fragment that
 * wires each preference to its action, and a sub-screen that toggles the photo-saving setting. The
 * root is added only on first creation, under the tag "root_fragment". Opening the photo-saving
 * screen hides the root and pushes the child onto the back stack, and going back pops it and
 * restores the settings title. The synced-folder summary refreshes from the database and from
 * static service events, which are attached in OnCreate and detached in OnDestroy. A storage
 * permission request made by the root fragment returns through this activity.
 */
namespace lv.torvovio.android
{
	using System;
	using Android.App;
	using Android.OS;
	using Android.Preferences;
	using Android.Runtime;
	using lv.torvovio.shared;
	using Android.Widget;
	using Android.Graphics;
	using Android.Graphics.Drawables;
	using Android.Content;
	using Android.Support.Design.Widget;
	using Android.Views.Animations;
	using Android.Support.V4.Content;
	using Android.Views;
	using Android.Support.V7.Widget;
    using Android.Support.V7.App;
	using lv.torvovio.shared.DB;
	using System.Collections.Generic;
	using lv.torvovio.shared.models;
	using lv.torvovio.android.tracking;
	using Java.IO;
	using File = Java.IO.File;
    using Android.Content.PM;
    using Android.Support.V4.App;

    [Activity]
	public class PrefActivity : AppCompatActivity, ICoordLayoutActivity
	{
		/// <summary>
		/// Looked up on every access rather than cached, so it yields null until SetContentView has
		/// run.
		/// </summary>
		public CoordinatorLayout CoordinatorLayout
		{
			get { return FindViewById<CoordinatorLayout>(Resource.Id.coordinatorLayout); }
		}

        /// <summary>
        /// Shared by the root fragment's permission request and OnRequestPermissionsResult; the
        /// fragment passes the activity to RequestPermissions, so the result arrives here rather
        /// than in the fragment.
        /// </summary>
        internal const int RC_PERM_READ_STORAGE = 1;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			Analytics.Instance.TrackPage("Preferences");
			SetContentView(Resource.Layout.PrefsLayout);

			var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
			SetSupportActionBar(toolbar);
			SupportActionBar.SetDisplayHomeAsUpEnabled(true);

			// On recreation the container may already hold a restored fragment, so the title
			// follows the fragment found there; on first creation nothing is found and the general
			// settings title is used.
			var fragment = FragmentManager.FindFragmentById(Resource.Id.prefs_frag);
			var id = fragment is PrefFragSavePhotos ? Resource.String.pref_save_photos_title : Resource.String.action_settings;
			SupportActionBar.Title = Resources.GetString(id);
			
			// Elevation exists only from API 21, so older versions skip it.
			if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
				toolbar.Elevation = 4;
			
			// The FragmentManager restores existing fragments itself, so adding the root only when
			// there is no saved state avoids a second copy.
			if (savedInstanceState == null)
			{
				FragmentManager.BeginTransaction().Add(Resource.Id.prefs_frag, new PrefFragRoot(), "root_fragment").Commit();
			}
			else
			{
				var fragRoot = FragmentManager.FindFragmentByTag("root_fragment");
				// A non-empty back stack means the photo-saving screen was pushed over the root,
				// so the restored root is hidden again and only the pushed fragment shows.
				if (FragmentManager.BackStackEntryCount > 0)
				{
					FragmentManager.BeginTransaction().Hide(fragRoot).Commit();
				}
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				// The toolbar's up arrow acts like the back button, so it also pops the child
				// fragment before it leaves the activity.
				case Android.Resource.Id.Home:
					OnBackPressed();
					return true;
			}

			return base.OnOptionsItemSelected(item);
		}

		public override void OnBackPressed()
		{
			if (FragmentManager.BackStackEntryCount > 0)
			{
				// Popping reverses the hide-and-add transaction from OpenSavePhotosPreference and
				// shows the root again, so the title goes back to the general settings string.
				FragmentManager.PopBackStack();
				SupportActionBar.Title = Resources.GetString(Resource.String.action_settings);
			}
			else
			{
				base.OnBackPressed();
			}
		}

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            if (requestCode == RC_PERM_READ_STORAGE)
            {
                // Only the first result is read because the request asks for exactly one
                // permission; a denial, or an interrupted request with no result, simply leaves
                // the user on the settings list.
                if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                {
                    StartActivity(typeof(SyncWhatsappActivity));
                }
            }
            else
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

		#region inner classes
		/// <summary>
		/// Main preference list. It finds each preference by key in the XML resource, fills
		/// summaries from stored values and the database, and hooks clicks to actions such as
		/// clearing the cache, logging out, starting a manual sync or opening sub-screens.
		/// </summary>
		class PrefFragRoot : PreferenceFragment
		{
			const int RC_SYNCED_FOLDERS_PREF = 0;

			private ChooseFolderPreference syncPhotosPref;
			private ChooseFolderPreference syncVideosPref;
			private CheckBoxPreference prefWiFi;
			private Preference prefSyncedFolders;
			private Preference prefSyncNow;
			private Preference savePhotosPreference;
			/// <summary>
			/// Kept in a field so that OnDestroy can remove the same anonymous delegate instance
			/// from the static event.
			/// </summary>
			private EventHandler<ItemEventArgs> syncFolderDisabled;

            /// <summary>
            /// Read by PrefFragSavePhotos so it can update this row's summary when its switch
            /// changes.
            /// </summary>
            public Preference SavePhotosPreference
            {
                get { return savePhotosPreference; }
            }

			public override void OnCreate(Bundle savedInstanceState)
			{
				base.OnCreate(savedInstanceState);
				AddPreferencesFromResource(Resource.Xml.preferences);

				var prefClearCache = FindPreference("pref_clear_cache");
				var prefLogout = FindPreference("pref_logout");
				prefSyncNow = FindPreference("pref_sync_now");
				prefSyncedFolders = FindPreference("pref_synced_folders");
				prefWiFi = (CheckBoxPreference)FindPreference("pref_sync_wifi");
				syncPhotosPref = (ChooseFolderPreference)FindPreference("pref_sync_photos");
				syncVideosPref = (ChooseFolderPreference)FindPreference("pref_sync_videos");
				savePhotosPreference = FindPreference("pref_save_photos_new");

				// This reflects the stored flag only at creation; later changes arrive through
				// PrefFragSavePhotos calling SetSummary.
				int summaryId = PrefHelper.SavePhotos ? Resource.String.msg_pref_photos_on : Resource.String.msg_pref_photos_off;
				savePhotosPreference.Summary = Resources.GetString(summaryId);

				// Must run after the lookups above, since it writes to prefSyncNow and
				// prefSyncedFolders.
				InitializeSyncedFolderPref();

				prefClearCache.PreferenceClick  += ClearCache;
				prefLogout.PreferenceClick += Logout;
				savePhotosPreference.PreferenceClick += OpenSavePhotosPreference;
				syncPhotosPref.PreferenceChange += HandleSyncPreferenceChange;
				syncVideosPref.PreferenceChange += HandleSyncPreferenceChange;
				prefSyncedFolders.PreferenceClick += delegate
				{
					var intent = new Intent(Activity, typeof(SyncedFoldersActivity));
					// The result returns to this fragment's OnActivityResult, which reloads the
					// folder list only on Result.Ok.
					StartActivityForResult(intent, RC_SYNCED_FOLDERS_PREF);
				};

				prefSyncNow.PreferenceClick += delegate 
				{
					var serviceIntent = new Intent(Activity, typeof(FolderSyncService));
					serviceIntent.SetAction("lv.torvovio.MANUAL_SYNC");
					serviceIntent.PutExtra("lv.torvovio.extra.SHOW_TOASTS", true);
					Activity.StartService(serviceIntent);
				};

				var prefSyncWhatsapp = FindPreference("pref_sync_whatsapp");
				// The entry keeps its click handler only if the package checked by
				// WhatsAppInstalled is present; otherwise it is removed from the sync category and
				// never appears.
				if (WhatsAppInstalled)
				{
                    prefSyncWhatsapp.PreferenceClick += delegate
                    {
                        // The permission is checked on every click: if it is granted, the sync
                        // activity opens directly; if not, the request's answer is handled by
                        // PrefActivity.OnRequestPermissionsResult.
                        var perm = ContextCompat.CheckSelfPermission(Activity, Android.Manifest.Permission.ReadExternalStorage);
                        if (perm == Permission.Granted)
                        {
                            var intent = new Intent(Activity, typeof(SyncWhatsappActivity));
                            StartActivity(intent);
                        }
                        else
                            ActivityCompat.RequestPermissions(Activity, new string[] { Android.Manifest.Permission.ReadExternalStorage }, RC_PERM_READ_STORAGE);
                    };
				}
				else
				{
					var cat = (PreferenceCategory)FindPreference("pref_group_sync");
					cat.RemovePreference(prefSyncWhatsapp);
				}

				// These are static events, so the handlers keep this fragment reachable from the
				// services until OnDestroy detaches them.
				UploadService.SyncFolderEnabled += HandleNewSyncFolder;
				UploadService.SyncFolderCreated += HandleNewSyncFolder;
				// A disabled folder triggers a full rebuild of the summary from the database
				// instead of removing a single name.
				FolderSyncService.SyncFolderDisabled += syncFolderDisabled = delegate
				{
                        InitializeSyncedFolderPref();
				};

				syncPhotosPref.Initialize();
				syncVideosPref.Initialize();
			}

			/// <summary>
			/// Appends the new folder's last path segment to the current summary without rereading
			/// the database. For example, the summary "Camera" plus the path
			/// "/sdcard/Pictures/Screens" gives "Camera, Screens". It also enables the folder
			/// entry, and enables manual sync only while connected.
			/// </summary>
			private void HandleNewSyncFolder(object sender, ItemEventArgs e)
			{
				var sb = new System.Text.StringBuilder(prefSyncedFolders.Summary);
				var newFile = new Java.IO.File(e.LocalPath);

					if (!string.IsNullOrEmpty(prefSyncedFolders.Summary))
						sb.Append(", ");

					sb.Append(newFile.Name);

				prefSyncedFolders.Summary = sb.ToString();
				prefSyncedFolders.Enabled = true;
				prefSyncNow.Enabled = NetworkHelper.IsConnected;
			}

			/// <summary>
			/// The Wi-Fi preference is enabled only while at least one of the photo and video sync
			/// options reads as checked.
			/// </summary>
			private void HandleSyncPreferenceChange(object sender, bool newValue)
			{
				prefWiFi.Enabled = this.syncPhotosPref.Checked || this.syncVideosPref.Checked;
			}

			public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
			{
				if (requestCode == RC_SYNCED_FOLDERS_PREF)
				{
					if (resultCode == Result.Ok)
						InitializeSyncedFolderPref();
				}
				else
					base.OnActivityResult(requestCode, resultCode, data);
			}

			public override void OnDestroy()
			{
				// Pairs with the Initialize calls and the static event handlers added in OnCreate.
				syncVideosPref.Terminate();
				syncPhotosPref.Terminate();
				UploadService.SyncFolderEnabled -= HandleNewSyncFolder;
				UploadService.SyncFolderCreated -= HandleNewSyncFolder;
				FolderSyncService.SyncFolderDisabled -= syncFolderDisabled;
				base.OnDestroy();
			}

			#region Prefence Event Handlers

			private bool WhatsAppInstalled { get { return AndroidUtils.IsPackageInstalled("com.whatsapp"); } }

			/// <summary>
			/// Rebuilds the summary from every SyncFolder row by joining each folder's last path
			/// segment with ", "; for example, "/a/DCIM" and "/b/Docs" give "DCIM, Docs". With no
			/// rows, the summary is empty and both the folder entry and manual sync are disabled.
			/// Otherwise, manual sync is further limited to when the network is connected.
			/// </summary>
			private void InitializeSyncedFolderPref()
			{
				// The rows are read and joined before the connection is disposed at the end of the
				// block.
				using (DatabaseConnection db = new DatabaseConnection())
				{
					IEnumerable<SyncFolder> folders = db.Items<SyncFolder>();
					System.Text.StringBuilder sb = new System.Text.StringBuilder();

					int i = 0;
					foreach (var item in folders)
					{
						File folder = new File(item.Path);
						if (i != 0)
							sb.Append(", ");

						sb.Append(folder.Name);
						i++;
					}

                    var summary = sb.ToString();
                    prefSyncNow.Enabled = prefSyncedFolders.Enabled = !string.IsNullOrEmpty(summary);
					prefSyncedFolders.Summary = summary;
                    prefSyncNow.Enabled &= NetworkHelper.IsConnected;
				}
			}

			/// <summary>
			/// Hides the root rather than replacing it, so the root's fields and event handlers
			/// stay alive. AddToBackStack lets OnBackPressed pop this transaction, and passing this
			/// gives the child a way to update the summary.
			/// </summary>
			private void OpenSavePhotosPreference(object sender, Preference.PreferenceClickEventArgs e)
			{
				Activity.FragmentManager.BeginTransaction()
					.Hide(this)
					.Add(Resource.Id.prefs_frag, new PrefFragSavePhotos(this))
					.AddToBackStack(null)
					.Commit();

				(Activity as PrefActivity).SupportActionBar.Title = Resources.GetString(Resource.String.pref_save_photos_title);
			}

			/// <summary>
			/// Deletes the direct entries of the external cache directory and empties the in-memory
			/// thumbnail cache. It then confirms with a snackbar, stores the time of the clear and
			/// reports the event.
			/// </summary>
			private void ClearCache(object sender, Preference.PreferenceClickEventArgs e)
			{
				foreach (var file in Activity.ExternalCacheDir.ListFiles())
					file.Delete();
				(Activity.Application as CacheApplication).ThumbnailCache.EvictAll();
				// The host activity supplies the CoordinatorLayout that the snackbar attaches to.
				Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, Resource.String.msg_pref_clear_cache, Snackbar.LengthShort).Show();
				PrefHelper.LastCacheClearTime = DateTime.Now;
				Analytics.Instance.TrackEvent(EventCategory.Settings, "Clear cache");
			}

			private void Logout(object sender, Preference.PreferenceClickEventArgs e)
			{
					AuthHelper.Logout();
			}

			#endregion
		}

		/// <summary>
		/// Sub-screen with one header switch for the photo-saving flag. A change writes the flag,
		/// this screen's header text and, when a root fragment was passed in, that fragment's
		/// summary.
		/// </summary>
		class PrefFragSavePhotos : PreferenceFragment
		{
			Switch headerSwitch;
			TextView headerText;

			PrefFragRoot rootFragment;

			/// <summary>
			/// Used when the framework recreates the fragment; rootFragment then stays null and
			/// SwitchClicked skips the root summary update.
			/// </summary>
			public PrefFragSavePhotos() { }
			public PrefFragSavePhotos(PrefFragRoot rootFragment)
			{
				this.rootFragment = rootFragment;
			}

			public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
			{
				var view = inflater.Inflate(Resource.Layout.PrefSavePhotos, container, false);
				var layout = view.FindViewById<RelativeLayout>(Resource.Id.savePhotosHeader);

				headerText = layout.FindViewById<TextView>(Resource.Id.header_text);

				int msgId = PrefHelper.SavePhotos ? Resource.String.msg_pref_photos_on : Resource.String.msg_pref_photos_off;
				headerText.Text = Resources.GetString(msgId);

				headerSwitch = layout.FindViewById<Switch>(Resource.Id.header_switch);

				headerSwitch.Checked = PrefHelper.SavePhotos;
				headerSwitch.Click += SwitchClicked;
				// A tap anywhere on the header flips the switch by hand and reuses the same
				// handler, so both paths save and report the change the same way.
				layout.Click += (sender, e) =>
				{
					headerSwitch.Checked = !headerSwitch.Checked;
					SwitchClicked(sender, e);
				};

				return view;
			}

			private void SwitchClicked(object sender, EventArgs e)
			{
				// The switch is read after it has changed, so the stored flag matches what the
				// user sees.
				bool switchChecked = headerSwitch.Checked;
				PrefHelper.SavePhotos = switchChecked;

				int msgResId = switchChecked ? Resource.String.msg_pref_photos_on : Resource.String.msg_pref_photos_off;
				headerText.Text = Resources.GetString(msgResId);

				// rootFragment is null after recreation through the parameterless constructor, so
				// only the flag and header are updated then.
				if (rootFragment != null)
				{
					Preference pref = rootFragment.SavePhotosPreference;
					if (pref != null)
						pref.SetSummary(msgResId);
				}

				Analytics.Instance.TrackEvent(EventCategory.Settings, "Save photos", switchChecked ? "On" : "Off");
			}
		}

		class PrefFragSync : PreferenceFragment 
		{
			
		}
		#endregion
	}
}
