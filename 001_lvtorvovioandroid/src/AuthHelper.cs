using System;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using lv.torvovio.android.tracking;
using lv.torvovio.shared;
using lv.torvovio.shared.DB;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using JavaFile = Java.IO.File;
using Android.App;
using Application = Android.App.Application;
using ProgressDialog = Android.App.ProgressDialog;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using APP = Android.App;

namespace lv.torvovio.android
{
	/// <summary>
	/// Login state, session persistence and the shared dialogs used by the login screens. Only one
	/// loading dialog is tracked at a time.
	/// </summary>
	public static class AuthHelper
	{
		/// <summary>
		/// Holds the most recently created loading dialog. DismissLoadingDialog only reaches this
		/// one.
		/// </summary>
		static ProgressDialog progressDialog;

		/// <summary>
		/// Returns true if the user is logged in
		/// </summary>
		public static bool UserIsLoggedIn {
			get {
				// Password (if the user is logged in using username/password)
				// OR
				// Google token (if the user is logged in using google sign in)
				// will both be empty if the user is not logged in
				return PrefHelper.Password != string.Empty || PrefHelper.GoogleToken != string.Empty;
			}
		}

		/// <summary>
		/// Stores the session and user data from a login response
		/// </summary>
		/// <param name="response">JSON response to parse into user-session data</param>
		public static void SaveLoginData (JObject response)
		{
			// The response must carry SessionID and a UserData object with every key read below. A
			// missing key throws part way through, leaving the fields already written in place.
			PrefHelper.PHPSessionId = response ["SessionID"].ToString ();

			JObject data = response ["UserData"] as JObject;
			PrefHelper.RootHash = data ["root_upload_hash"].ToString ();
			PrefHelper.RootKey = data ["root_upload_key"].ToString ();
			PrefHelper.Email = data ["Email"].ToString ();
			PrefHelper.AvatarPath = data ["avatar_path"].ToString ();
			PrefHelper.ProfileBackground = data ["profile_background"].ToString ();
			PrefHelper.PhotoFolderHash = data ["mobile_camera_upload_hash"].ToString ();
			PrefHelper.UserName = data ["UserName"].ToString ();
			PrefHelper.ApiCountryCode = data ["current_location_country_code"].ToString ();
		}

		public static void DisplayLoginError (Activity activity, string message)
		{
			AlertDialog.Builder alert = new AlertDialog.Builder (activity);

			alert.SetMessage (message);
			alert.SetCancelable (false);

			alert.SetPositiveButton (Resource.String.ok, (e, f) => 
			{
				alert.Dispose ();
			});
			
			// Show is posted to the UI thread, so callers running on background tasks, such as the
			// login callback, can use this.
			activity.RunOnUiThread(() => {
				alert.Show();
		   });
		}

		public static void DisplayLoginError (Activity activity, int messageId)
		{
			DisplayLoginError(activity, Application.Context.GetString (messageId));
		}

		public static void DismissLoadingDialog ()
		{
			if (progressDialog != null)
				progressDialog.Dismiss ();
		}

		public static void DisplayLoadingDialog (Activity activity)
		{
			// Built on the calling thread, shown on the UI thread. The dismiss call can run before
			// Show if it is called right after this.
			progressDialog = new ProgressDialog (activity);
			progressDialog.SetMessage (Application.Context.GetString (Resource.String.logging_in));
			progressDialog.SetCancelable (false);
			
			activity.RunOnUiThread (() => {                    
				progressDialog.Show ();
			});
		}

		/// <summary>
		/// Logs the user out of the application,
		/// and opens a new login window
		/// </summary>
		public static void Logout ()
		{
			// clean up cached thumbnails, profile pictures and backgrounds
			foreach (var file in Application.Context.FilesDir.ListFiles()) {
				// Only top-level entries of FilesDir are removed. Delete returns false for a
				// directory that still has content.
				file.Delete ();
			}

			// clears all stored preference values
			PrefHelper.ClearAll ();

			// opens login activity in a new task (new stack of activities)
			Intent intent = new Intent (Application.Context, typeof (FirstActivity));
			// NewTask is needed when starting from the application context. ClearTask drops the
			// existing activities, so Back cannot return to logged-in screens.
			intent.AddFlags (ActivityFlags.ClearTask | ActivityFlags.NewTask);
            Application.Context.StartActivity (intent);

			Analytics.Instance.TrackEvent (EventCategory.Authentication, "Logout");

			// remove the database
			using (DatabaseConnection connection = new DatabaseConnection ()) {
				connection.DeleteDatabase ();
			}
		}

		public static void ShowInfoDialog (Context ctx, string title, string message)
		{
			AlertDialog.Builder dialog = new AlertDialog.Builder (ctx);
			dialog.SetTitle (title)
				.SetMessage (message)
				.SetPositiveButton (Resource.String.ok, (e, f) => {
					dialog.Dispose ();
				})
				.Show ();
		}

		public static void ShowInfoDialog (Context ctx, int title, int message)
		{
			ShowInfoDialog (
				ctx,
				Application.Context.Resources.GetString (title),
				Application.Context.Resources.GetString (message));
		}

		/// <summary>
		/// Makes a new session.
		/// Uses google or Torvovio credentials
		/// from the Android preferences
		/// </summary>
		/// <returns>The new session.</returns>
		async static Task MakeNewSession ()
		{
			// Stays empty when no credentials are stored, which falls through to Logout below.
			var responseString = string.Empty;

			// email + password login
			if (PrefHelper.UserName != string.Empty &&
            	PrefHelper.Password != string.Empty)
				responseString = await AuthController.AttempLoginAsync (PrefHelper.UserName, PrefHelper.Password);
			// google login
			else if (PrefHelper.GoogleToken != string.Empty)
				responseString = await AuthController.AttemptGoogleLoginAsync (PrefHelper.Email, PrefHelper.GoogleToken, string.Empty, string.Empty);

			// successful session, save data
			if (!string.IsNullOrEmpty (responseString)) {
				JObject response = JObject.Parse (responseString);

				// Throws if the response has no Success field.
				if ((bool)response ["Success"]) {
					SaveLoginData (response);
					Analytics.Instance.TrackEvent (EventCategory.Authentication, "Made new session");
					return;
				}
			}

			Analytics.Instance.TrackEvent (EventCategory.Authentication, "Failed to make new session");
			// Any failure, including having no stored credentials, ends in a full logout.
			Logout ();
		}
		
		/// <summary>
		/// Checks if a user is "authenticated",
		/// grabs all of the users session data
		/// </summary>
		public async static Task RefreshSessionDataAsync ()
		{
			JObject response = await AuthController.AuthenticateUser (PrefHelper.PHPSessionId);

			// session is still valid
			if ((bool)response ["Success"])
				SaveLoginData (response);
			// session has expired, request a new session
			else if (response ["Message"].ToString () != "Something went wrong")
				await MakeNewSession ();
		}
	}
}
