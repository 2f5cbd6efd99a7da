/*
 * Settings row with a switch that stores an on/off state plus a chosen folder hash and path in
 * shared preferences, under keys derived from the preference Key. Tapping the row or turning the
 * switch on opens ChooseFolderActivity for a result. The answer arrives as a local broadcast,
 * which ChooseFolderPreferenceReceiver turns into enable, disable or restore events, each filtered
 * by Key. Initialize registers that receiver and Terminate unregisters it. Every stored change
 * raises PreferenceChange with the new state.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using lv.torvovio.android.tracking;

namespace lv.torvovio.android
{
	public class ChooseFolderPreference : Preference
	{
		const int RC_CHOOSE_FOLDER = 0x0;

		/// <summary>
		/// Cached copies of the three stored values; the summary and the switch are drawn from
		/// these fields rather than reread from preferences.
		/// </summary>
		bool state = false;
		string folderPath = null;
		string folderHash = null;

		Switch prefSwitch = null;

		ChooseFolderPreferenceReceiver receiver = null;

		public ChooseFolderPreference(Context context)
			: this(context, null)
		{
		}

		public ChooseFolderPreference(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public ChooseFolderPreference(Context context, IAttributeSet attrs)
			: this(context, attrs, 0)
		{
		}

		public ChooseFolderPreference(Context context, IAttributeSet attrs, int defStyleAttr)
			: this(context, attrs, defStyleAttr, 0)
		{
		}

		public ChooseFolderPreference(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			// Each handler ignores broadcasts meant for other preferences, so several instances
			// can listen to the same action. A disable also unchecks the switch, while an enable
			// leaves the switch as the user set it. A restore rereads the stored values and resets
			// the switch to them.
			receiver = new ChooseFolderPreferenceReceiver();
			receiver.DisablePreference += (string preferenceKey) =>
			{
				if (preferenceKey == Key)
				{
					UpdateValues(false, null, null);
					UpdateSummary();
					UpdateSwitchState();
				}
			};
			receiver.EnablePreference += (string preferenceKey, string hash, string path) =>
			{
				if (preferenceKey == Key)
				{
					UpdateValues(true, hash, path);
					UpdateSummary();
				}
			};
			receiver.RestoreValues += (string preferenceKey) =>
			{
				if (preferenceKey == Key)
				{
					UpdateValues();
					UpdateSummary();
					UpdateSwitchState();
				}
			};
		}

		public event EventHandler<bool> PreferenceChange;

		public string StateKey
		{
			get
			{
				return Key + "_state";
			}
		}

		public string FolderHashKey
		{
			get
			{
				return Key + "_folder_hash";
			}
		}

		public string FolderPathKey
		{
			get
			{
				return Key + "_folder_path";
			}
		}

		/// <summary>
		/// Checked defaults to true when nothing is stored, while GetState and UpdateValues()
		/// default to false for the same key.
		/// </summary>
		public bool Checked
		{
			get
			{
				return SharedPreferences.GetBoolean(StateKey, true);
			}
		}

		/// <summary>
		/// Stored values are reloaded before inflating, so the summary and switch show the latest
		/// stored state each time the row is built. The CheckedChange handler is attached only
		/// after the switch is set, so setting it here does not run SwitchClicked.
		/// </summary>
		protected override View OnCreateView(ViewGroup parent)
		{
			UpdateValues();
			UpdateSummary();

			var inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
			var preferenceView = inflater.Inflate(Resource.Layout.PreferenceSummary, parent, false);

			var summaryView = preferenceView.FindViewById<TextView>(Android.Resource.Id.Title);
			summaryView.Selected = true;

			if ((int)Build.VERSION.SdkInt >= 21)
			{
				summaryView.TextSize = 16;

				var summaryTextColor = ContextCompat.GetColor(Context, Resource.Color.default_text_color);
				summaryView.SetTextColor(new Color(summaryTextColor));
			}

			prefSwitch = preferenceView.FindViewById<Switch>(Resource.Id.switchWidget);
			UpdateSwitchState();
			prefSwitch.CheckedChange += SwitchClicked;

			return preferenceView;
		}

		protected override void OnClick()
		{
			base.OnClick();
			StartActivity();
		}

		public void Initialize()
		{
			LocalBroadcastManager.GetInstance(Context).RegisterReceiver(receiver, new IntentFilter("lv.torvovio.intent.ACTIVITY_RESULT"));
		}

		public void Terminate()
		{
			LocalBroadcastManager.GetInstance(Context).UnregisterReceiver(receiver);
		}

		/// <summary>
		/// These static helpers read and write the same keys as the instance properties through the
		/// default shared preferences, so other code can query a preference by its key without an
		/// instance. Each write commits synchronously.
		/// </summary>
		public static bool GetState(string key)
		{
			var context = Android.App.Application.Context;
			var prefs = PreferenceManager.GetDefaultSharedPreferences(context);

			return prefs.GetBoolean(key + "_state", false);
		}

		public static void SetState(string key, bool state)
		{
			var context = Android.App.Application.Context;
			var prefs = PreferenceManager.GetDefaultSharedPreferences(context);

			prefs.Edit().PutBoolean(key + "_state", state).Commit();
		}

		public static string GetFolder(string key)
		{
			var context = Android.App.Application.Context;
			var prefs = PreferenceManager.GetDefaultSharedPreferences(context);

			return prefs.GetString(key + "_folder_hash", null);
		}

		public static void SetFolder(string key, string hash)
		{
			var context = Android.App.Application.Context;
			var prefs = PreferenceManager.GetDefaultSharedPreferences(context);

			prefs.Edit().PutString(key + "_folder_hash", hash).Commit();
		}

		public static string GetPath(string key)
		{
			var context = Android.App.Application.Context;
			var prefs = PreferenceManager.GetDefaultSharedPreferences(context);

			return prefs.GetString(key + "_folder_path", null);
		}

		public static void SetPath(string key, string path)
		{
			var context = Android.App.Application.Context;
			var prefs = PreferenceManager.GetDefaultSharedPreferences(context);

			prefs.Edit().PutString(key + "_folder_path", path).Commit();
		}

		void StartActivity()
		{
			// The Key sent here is what the result broadcast is matched against when the receiver
			// routes it to a preference.
			var intent = new Intent(Context, typeof(ChooseFolderActivity));
			intent.PutExtra("lv.torvovio.extra.STATE", state);
			intent.PutExtra("lv.torvovio.extra.TITLE", Title);
			intent.PutExtra("lv.torvovio.extra.FOLDER_PATH", folderPath);
			intent.PutExtra("lv.torvovio.extra.PREF_KEY", Key);

			((Android.App.Activity)Context).StartActivityForResult(intent, RC_CHOOSE_FOLDER);
		}

		/// <summary>
		/// Turning the switch on stores nothing itself. The state is true only while the extras are
		/// written, so the chooser receives an enabling request. It then goes back to false until a
		/// result broadcast stores the real outcome.
		/// </summary>
		void SwitchClicked(object sender, EventArgs e)
		{
			if (prefSwitch.Checked)
			{
				state = true;
				StartActivity();
				state = false;
			}
			else if (state)
			{
				// Turning the switch off clears the stored folder as well as the state; a switch
				// turned off by a result already stored as off does nothing more.
				UpdateValues(false, null, null);
				Analytics.Instance.TrackEvent(EventCategory.Settings, Key == "pref_sync_photos" ? "Auto upload photos" : "Auto upload videos", "Off");
			}

			UpdateSummary();
		}

		/// <summary>
		/// Writes all three values in one commit and then raises PreferenceChange; a disable passes
		/// nulls, so the stored folder values become null.
		/// </summary>
		void UpdateValues(bool state, string folderHash, string folderPath)
		{
			this.state = state;
			this.folderHash = folderHash;
			this.folderPath = folderPath;

			Editor.PutBoolean(StateKey, state)
				  .PutString(FolderHashKey, folderHash)
				  .PutString(FolderPathKey, folderPath)
				  .Commit();

			PreferenceChange?.Invoke(this, state);
		}

		void UpdateValues()
		{
			state = SharedPreferences.GetBoolean(StateKey, false);
			folderHash = SharedPreferences.GetString(FolderHashKey, null);
			folderPath = SharedPreferences.GetString(FolderPathKey, null);

			PreferenceChange?.Invoke(this, state);
		}

		void UpdateSummary()
		{
			// The row counts as enabled only when the state is on and a path is known. For
			// example, a true state with a null path still shows the disabled text and an
			// unchecked switch.
			Summary = (state && folderPath != null) ? $"{Context.GetString(Resource.String.auto_upload_enabled)} ({folderPath})" : Context.GetString(Resource.String.auto_upload_disabled);
		}

		void UpdateSwitchState()
		{
			prefSwitch.Checked = state && folderPath != null;
		}
	}
}
