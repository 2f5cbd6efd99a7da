/*
 * Runs the registration screen. It checks that the email and password each have at least four
 * characters, then sends them to the register endpoint on a background task and parses the JSON
 * reply. On status "ok" it shows a confirmation dialog whose OK button logs in with the same
 * credentials, saves the session and opens the main activity. A "Something went wrong" description
 * shows a network error, and any other non-ok reply is shown as an email-taken error. Results for
 * request code 70 are passed to the Google sign-in fragment.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.App;
using lv.torvovio.shared;
using Newtonsoft.Json.Linq;
using Android.Content.PM;
using Android.Widget;
using Android.App;

namespace lv.torvovio.android
{
    [Activity(LaunchMode=Android.Content.PM.LaunchMode.SingleTask, ScreenOrientation=ScreenOrientation.Portrait)]
    public class RegisterActivity : FragmentActivity, ICoordLayoutActivity
    {
        TextInputLayout emailInputLayout;
        TextInputLayout passwordInputLayout;
        ProgressDialog progress;
        CoordinatorLayout coordLayout;
        GoogleAuthFragment googleAuthFragment;
        /// <summary>
        /// Set on the background task when registration is sent and read by the confirmation
        /// dialog's login. Reset to null when the email is rejected, so that login is skipped.
        /// </summary>
        string email, password;

        public CoordinatorLayout CoordinatorLayout => coordLayout;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            tracking.Analytics.Instance.TrackPage("Register activity");
			SetContentView(Resource.Layout.register);

			// This local shadows the field; the same view is also stored in the field below, and
			// the local is what the touch interceptor receives.
			var coordLayout = FindViewById<CoordinatorLayout>(Resource.Id.login_coord_layout);
		    var buttonRegister = FindViewById<LinearLayout>(Resource.Id.registerButton);
		    var registerButton = FindViewById<TextView>(Resource.Id.loginButton);
			var scrollView = FindViewById<CustomScrollView>(Resource.Id.loginScrollView);
			emailInputLayout = FindViewById<TextInputLayout>(Resource.Id.emailInputLayout);
			passwordInputLayout = FindViewById<TextInputLayout>(Resource.Id.passwordInputLayout);
			this.coordLayout = FindViewById<CoordinatorLayout>(Resource.Id.login_coord_layout);
			this.progress = new ProgressDialog(this);

			googleAuthFragment = SupportFragmentManager.FindFragmentById(Resource.Id.googleAuthFragment) as GoogleAuthFragment;

		    buttonRegister.Click += Register;
		    registerButton.Click += (sender, e) => StartActivity(typeof (LoginActivity));

			// One interceptor instance serves both text fields and the layout listener, so they
			// share its state.
			var ti = new InputLayoutTouchInterceptor(scrollView, coordLayout);
			emailInputLayout.EditText.SetOnTouchListener(ti);
			passwordInputLayout.EditText.SetOnTouchListener(ti);
			coordLayout.ViewTreeObserver.AddOnGlobalLayoutListener(ti);
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			// Request code 70 goes to the Google fragment, with the result cast to int; every
			// other code falls through to the base handling.
			if (requestCode == 70)
			{
				googleAuthFragment.OnActivityResult(requestCode, (int)resultCode, data);
			}
			else
			{
				base.OnActivityResult(requestCode, resultCode, data);
			}
		}

		void Register(object sender, EventArgs e)
		{
			var success = true;
			// Both fields are checked before returning, so both errors can show at once. For
			// example, "abc" fails and "a@bc" passes. A field that passes has its error turned
			// off.
			if (emailInputLayout.EditText.Text.Length < 4)
			{
				emailInputLayout.Error = Resources.GetString(Resource.String.wrongEmail);
				success = false;
			}
			else
			{
				emailInputLayout.ErrorEnabled = false;
			}

			if (passwordInputLayout.EditText.Text.Length < 4)
			{
				passwordInputLayout.Error = Resources.GetString(Resource.String.wrongPass);
				success = false;
			}
			else
			{
				passwordInputLayout.ErrorEnabled = false;
			}

			if (success)
			{
				if (!NetworkHelper.IsConnected)
				{
					Snackbar.Make(coordLayout, Resource.String.networkError, Snackbar.LengthShort).Show();
				}
				else
				{
					// The request runs off the UI thread while the progress dialog opens right
					// after it. AttemptedRegister therefore runs on that background thread, which
					// is why its UI updates go through RunOnUiThread.
					Task.Run(async () =>
					{
						password = passwordInputLayout.EditText.Text;
						var text = email = emailInputLayout.EditText.Text;
						var response = await AuthController.AttemtRegisterAsync(password, text);
						AttemptedRegister(response);
					});
					progress.SetMessage(Resources.GetString(Resource.String.registering));
					progress.SetCancelable(false);
					progress.Show();
				}
			}
		}

		void AttemptedRegister(string response)
		{
			progress.Dismiss();

			var jObject = JObject.Parse(response);
			// The register reply is read from the "statuss" key, and its error text from
			// "description".
			var statuss = jObject["statuss"].ToString();

			if (statuss == "ok")
			{
				emailInputLayout.ErrorEnabled = false;

				// The suggested username is the text before '@', so "name@host" gives "name".
				var usernameTemp = emailInputLayout.EditText.Text.Split('@')[0];
				var alert = new Android.Support.V7.App.AlertDialog.Builder(this);
				alert.SetTitle(Resource.String.register);
				alert.SetMessage($"{Resources.GetString(Resource.String.registrationConfirmation)} {emailInputLayout.EditText.Text}. {Resources.GetString(Resource.String.registrationConfirmation2)} \"{usernameTemp}\"");
				alert.SetCancelable(false);
				alert.SetPositiveButton(Resource.String.ok, (s, e) =>
				{
					if(password != null && email != null)
						Task.Run(async () =>
						{
							var verifyResponse = await AuthController.AttempLoginAsync(email, password);
							var jsonObject = JObject.Parse(verifyResponse);
							// The login reply uses "Success" and "Message", not the register
							// reply's keys.
							if ((bool)jsonObject["Success"])
							{
								AuthHelper.SaveLoginData(jsonObject);
								PrefHelper.UserName = email;
								PrefHelper.Password = password;
								EndThisActivity();
								tracking.Analytics.Instance.TrackEvent(tracking.EventCategory.Authentication, "Register", null);
							}
							else if (jsonObject["Message"].ToString() == "Something went wrong")
							{
								AuthHelper.DisplayLoginError(this, Resource.String.networkException);
							}
							else
							{
								AuthHelper.DisplayLoginError(this, Resource.String.wrongData);
							}
						});
				});
				RunOnUiThread(() => alert.Show());
			}
			else if (jObject["description"].ToString() == "Something went wrong")
			{
				AuthHelper.DisplayLoginError(this, Resource.String.networkException);
			}
			else
			{
				email = password = null;
				RunOnUiThread(() =>
				{
					emailInputLayout.ErrorEnabled = true;
					emailInputLayout.Error = Resources.GetString(Resource.String.emailTaken);
				});
			}
		}

		void EndThisActivity()
		{
			// FinishAffinity closes this activity and those below it in the task. MainActivity is
			// then started with ClearTop and NewTask, so it becomes the fresh entry point.
			FinishAffinity();
			// Launch the main activity
			var ia = new Intent(this, typeof(MainActivity));
			ia.AddFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
			this.StartActivity(ia);
		}
    }
}
