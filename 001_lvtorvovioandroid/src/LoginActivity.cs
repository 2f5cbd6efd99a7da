/*
 * Signs a user in with username and password, and offers registration, password reset and a Google
 * sign-in fragment. The login button validates both fields, then calls AuthController on a worker
 * thread while AuthHelper shows a loading dialog. AttemptedLogin parses the JSON reply, saves
 * session data and credentials through AuthHelper and PrefHelper, and replaces the task with
 * MainActivity. Failures are shown as dialogs through AuthHelper. Finish dismisses the loading
 * dialog that AuthHelper holds in a static field.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using lv.torvovio.android;
using SupportV4 = Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.Design.Widget;
using System.Threading.Tasks;
using lv.torvovio.android.tracking;
using lv.torvovio.shared;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace lv.torvovio.android
{
	/// <summary>
	/// Handles a Login attempt to the Torvovio.lv API,
	/// shows an error message if login failed by the
	/// credentials being wrong.
	/// 
	/// On successful login, it will store login data on
	/// <see cref="PrefHelper"/>
	/// </summary>
	[Activity (
		LaunchMode = Android.Content.PM.LaunchMode.SingleTask,
		ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public class LoginActivity : SupportV4.FragmentActivity, ICoordLayoutActivity
	{
		TextInputLayout
			usernameInputLayout,
			passwordInputLayout;
		/// <summary>
		/// Root layout exposed through ICoordLayoutActivity, and the anchor for the offline
		/// snackbar in Login.
		/// </summary>
		CoordinatorLayout coordLayout;

		GoogleAuthFragment googleAuthFragment;

		public CoordinatorLayout CoordinatorLayout
		{
			get
			{
				return coordLayout;
			}
		}

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			
			Analytics.Instance.TrackPage ("Login activity");
			
			SetContentView (Resource.Layout.LoginActivity_layout);
			
			CoordinatorLayout coordinator = FindViewById<CoordinatorLayout> (Resource.Id.login_coordinatorLayout);
			usernameInputLayout = FindViewById<TextInputLayout> (Resource.Id.loginUsername);
			passwordInputLayout = FindViewById<TextInputLayout> (Resource.Id.loginPassword);
			coordLayout = FindViewById<CoordinatorLayout> (Resource.Id.login_coordinatorLayout);
			googleAuthFragment = SupportFragmentManager.FindFragmentById (Resource.Id.googleAuthFragment) as GoogleAuthFragment;
			CustomScrollView scrollView = FindViewById<CustomScrollView> (Resource.Id.login_scrollView);
			LinearLayout loginButton = FindViewById<LinearLayout> (Resource.Id.loginButton);
			TextView registerLinkButton = FindViewById<TextView> (Resource.Id.registerLink);
			TextView passwordResetLink = FindViewById<TextView> (Resource.Id.passwordResetButton);
			
			loginButton.Click += Login;
			registerLinkButton.Click += Regiser;
			passwordResetLink.Click += ResetPassword;
			
			// One interceptor serves both text fields and the coordinator's layout changes,
			// sharing the same scroll view and coordinator.
			InputLayoutTouchInterceptor interceptor = new InputLayoutTouchInterceptor (scrollView, coordinator);
			usernameInputLayout.EditText.SetOnTouchListener (interceptor);
			passwordInputLayout.EditText.SetOnTouchListener (interceptor);
			coordinator.ViewTreeObserver.AddOnGlobalLayoutListener (interceptor);
		}
		
		public override void Finish ()
		{
			// AuthHelper keeps the progress dialog in a static field, so dismissing it here keeps
			// it from staying on screen after the activity finishes.
			AuthHelper.DismissLoadingDialog ();
			base.Finish ();
		}

		void ResetPassword (object sender, EventArgs e)
		{
			var dialog = new AlertDialog.Builder (this);
			var textInputLayout = new TextInputLayout (this);
			var editText = new EditText (this);
			// 24 is converted to screen pixels and used as equal padding on all four sides of the
			// input.
			int padding = DisplayMetricsConvertor.GetScreenPixels (24);

			editText.SetHint (Resource.String.email);
			textInputLayout.AddView (editText);
			textInputLayout.SetPadding(padding, padding, padding, padding);

			dialog.SetTitle (Resource.String.reset_password);
			dialog.SetView (textInputLayout);
	        
			dialog.SetNegativeButton (Resource.String.cancel, (object de, DialogClickEventArgs df) => {
				dialog.Dispose ();
			});
	        
			dialog.SetPositiveButton (Resource.String.reset_password, (object de, DialogClickEventArgs df) => {

				Analytics.Instance.TrackEvent (EventCategory.Authentication, "Reset password");

				dialog.Dispose ();

				// Fewer than 4 characters is rejected locally with an info dialog, without calling
				// the server; for example "a@b" (3 characters) stops here.
				if (editText.Length () < 4) {
					AuthHelper.ShowInfoDialog (this, Resource.String.invalid_email, Resource.String.login_email_error);
					return;
				}
	            
				// The request runs off the UI thread; the result dialogs are posted back with
				// RunOnUiThread, while the Error branch relies on DisplayLoginError posting its
				// own dialog.
				Task.Run (async () => {
					var result = await AuthController.ResetPasswordAsync (editText.Text, Resources.Configuration.Locale.Language);

					string dialogTitle;
					string dialogMessage;

					// Any result other than Ok or Error is treated as an unknown email, and the
					// entered address is shown back in the message.
					if (result == AuthController.PasswordResetResult.Ok) {
						dialogTitle = Resources.GetString (Resource.String.password_check_email_title);
						dialogMessage = $"{Resources.GetString (Resource.String.password_check_email_message)} {editText.Text}";
					} else if (result == AuthController.PasswordResetResult.Error) {
						AuthHelper.DisplayLoginError (this, Resource.String.login_error);
						return;
					} else {
						dialogTitle = Resources.GetString (Resource.String.invalid_email);
						dialogMessage = $"{Resources.GetString (Resource.String.email)} {editText.Text} {Resources.GetString (Resource.String.password_email_doesnt_exist)}";
					}
					
					RunOnUiThread (() => AuthHelper.ShowInfoDialog (this, dialogTitle, dialogMessage));
					
				});
			});
	        
			dialog.Show ();
		}
		
		protected override void OnActivityResult (int requestCode, Android.App.Result resultCode, Intent data)
		{
			// Results with request code 70 go to the Google sign-in fragment, which takes the
			// result code as an int; every other code falls through to the base handling.
			if (requestCode == 70) {
				googleAuthFragment.OnActivityResult (requestCode, (int)resultCode, data);
			} else {
				base.OnActivityResult (requestCode, resultCode, data);
			}
		}

		void Login (object sender, EventArgs e)
		{
			bool isValid = true;
			
			// The soft keyboard is hidden as soon as the button is pressed, whether or not
			// validation passes.
			this.Window.SetSoftInputMode (SoftInput.StateHidden);

			// Both fields are checked every time so each can show its own error; a length of 4
			// passes and 3 fails, and setting ErrorEnabled to false clears an earlier error.
			if (usernameInputLayout.EditText.Text.Length < 4) {
				usernameInputLayout.Error = Resources.GetString (Resource.String.login_username_error);
				isValid = false;
			} else {
				usernameInputLayout.ErrorEnabled = false;
			}
			if (passwordInputLayout.EditText.Text.Length < 4) {
				passwordInputLayout.Error = Resources.GetString (Resource.String.login_password_error);
				isValid = false;
			} else {
				passwordInputLayout.ErrorEnabled = false;
			}
			
			if (isValid) {
				
				// The network check runs only after both fields pass, and shows a short snackbar
				// instead of the loading dialog.
				if (!NetworkHelper.IsConnected) {
					Snackbar.Make (coordLayout, Resource.String.no_network_connection, Snackbar.LengthShort).Show ();
					return;
				}
				
				AuthHelper.DisplayLoadingDialog (this);
				
				// Reading Result blocks this worker thread until the login task finishes, so
				// AttemptedLogin runs on the worker thread, not the UI thread.
				Task.Run (() => {
					Task<string> login = AuthController.AttempLoginAsync (usernameInputLayout.EditText.Text, passwordInputLayout.EditText.Text);
					AttemptedLogin (login.Result);
				});
			}
		}

		void Regiser (object sender, EventArgs e)
		{
			StartActivity (typeof (RegisterActivity));
		}

		void AttemptedLogin (string responseString)
		{
			// The loading dialog is dismissed before parsing, so it closes on every outcome that
			// reaches this method.
			AuthHelper.DismissLoadingDialog ();
			
			Newtonsoft.Json.Linq.JObject response = Newtonsoft.Json.Linq.JObject.Parse (responseString);

			// The exact message "Something went wrong" selects the generic error string; any other
			// failure message shows the credentials error.
			if ((bool)response ["Success"]) {
				AuthHelper.SaveLoginData (response);
				
				// save the username and pass to preferences
				PrefHelper.UserName = usernameInputLayout.EditText.Text;
				// The saved username and password make AuthHelper.UserIsLoggedIn true and let
				// AuthHelper.MakeNewSession log in again when the session has expired.
				PrefHelper.Password = passwordInputLayout.EditText.Text;
				
				EndThisActivity ();

				Analytics.Instance.TrackEvent (EventCategory.Authentication, "Login");
			} else if (response ["Message"].ToString () == "Something went wrong") {
				AuthHelper.DisplayLoginError (this, Resource.String.login_error);
			} else {
				AuthHelper.DisplayLoginError (this, Resource.String.login_error_info);
			}
		}

		void EndThisActivity ()
		{
			// FinishAffinity closes this activity and those below it in the task before
			// MainActivity is started as a new task with ClearTop.
			this.FinishAffinity ();
			var intent = new Intent (this, typeof (MainActivity));
			intent.AddFlags (ActivityFlags.ClearTop | ActivityFlags.NewTask);
			StartActivity (intent);
		}
	}
}
