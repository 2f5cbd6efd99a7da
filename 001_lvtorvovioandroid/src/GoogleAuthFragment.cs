/*
 * Runs Google sign-in for the app. OnCreate builds a Google API client with the Plus profile API,
 * OnStart connects it and OnStop disconnects it. A click on the login button checks the network
 * and the GET_ACCOUNTS permission, then either logs in at once with account data already gathered
 * or marks a click as pending and opens the resolution of a failed connection. OnConnected reads
 * the account name and profile names and fetches a token on a worker task; if a click is still
 * pending, it hands them to LoginWithGoogleAsync, which sends them to the server and, on success,
 * saves the login and opens MainActivity. The callbacks share the signInClicked and
 * intentInProgress flags, which decide whether a connection event should start a login.
 */
using Android;
using Android.Accounts;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Auth;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Plus;
using Android.Gms.Plus.Model.People;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Java.Lang;
using lv.torvovio.shared;
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;
using lv.torvovio.android.tracking;

namespace lv.torvovio.android
{
	public class GoogleAuthFragment : Android.Support.V4.App.Fragment, GoogleApiClient.IConnectionCallbacks, GoogleApiClient.IOnConnectionFailedListener
	{
		/// <summary>
		/// Request code passed when the resolution intent is started in ResolveSignInError;
		/// OnActivityResult acts only on this code.
		/// </summary>
		public const int RC_CHOOSE_ACCOUNT = 70;
		/// <summary>
		/// Request code for the GET_ACCOUNTS permission request; OnRequestPermissionsResult acts
		/// only on this code.
		/// </summary>
		public const int RC_GET_ACCOUNTS_PERM = 71;

		/// <summary>
		/// OnConnected fills these; LoginButtonClick logs in directly only when both email and
		/// token are non-empty.
		/// </summary>
		private string email = string.Empty;
		private string token = string.Empty;
		private string firstName = string.Empty;
		private string lastName = string.Empty;

		/// <summary>
		/// Read once in OnCreate and changed only when a permission result grants access;
		/// OnConnected reads profile data only while this is Granted.
		/// </summary>
		private Permission permGetAccounts;
		private GoogleApiClient googleApiClient;
		/// <summary>
		/// Last failed connection, stored by OnConnectionFailed and used by ResolveSignInError to
		/// start its resolution.
		/// </summary>
		private ConnectionResult connectionResult;

		private ProgressDialog loadingDialog;
		/// <summary>
		/// True while a resolution intent is outstanding; OnConnectionFailed ignores results during
		/// that time, so a second resolution is not started on top of the first.
		/// </summary>
		private bool intentInProgress;
		/// <summary>
		/// True while a user's click waits on permission, connection or token. It is cleared on
		/// cancel, on denial, when no resolution exists, when the token fetch fails, or just before
		/// the login starts.
		/// </summary>
		private bool signInClicked;

		public GoogleAuthFragment() {}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			googleApiClient = new GoogleApiClient.Builder(Activity)
				.AddConnectionCallbacks(this)
				.AddOnConnectionFailedListener(this)
				.AddApi(PlusClass.API)
				.AddScope(PlusClass.ScopePlusProfile)
				.Build();

			loadingDialog = new ProgressDialog(Activity);
			loadingDialog.Indeterminate = true;
			loadingDialog.SetCancelable(false);
			loadingDialog.SetMessage(Resources.GetString(Resource.String.msg_login_pending));
			permGetAccounts = ContextCompat.CheckSelfPermission(Context, Manifest.Permission.GetAccounts);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var fragView = inflater.Inflate(Resource.Layout.fragment_google_auth, container, false);
			var loginGoogle = fragView.FindViewById<LinearLayout>(Resource.Id.google_login_button);
			loginGoogle.Click += LoginButtonClick;

			return fragView;
		}

		public override void OnStart()
		{
			base.OnStart();
			// Together with OnStop, this ties the connection to the fragment's visible lifetime;
			// the outcome arrives in OnConnected or OnConnectionFailed.
			googleApiClient.Connect();
		}

		public override void OnStop()
		{
			base.OnStop();
			if (googleApiClient.IsConnected)
			{
				googleApiClient.Disconnect();
			}
		}

		public override void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
			// A cancelled chooser drops the pending click. Any result clears intentInProgress and
			// reconnects, so OnConnected or OnConnectionFailed reports the new state.
			if (requestCode == RC_CHOOSE_ACCOUNT)
			{
				if (resultCode == (int)Result.Canceled)
				{
					signInClicked = false;
				}

				intentInProgress = false;

				if (!googleApiClient.IsConnecting)
				{
					googleApiClient.Connect();
				}
			}
		}

		private void LoginButtonClick(object sender, EventArgs e)
		{
			// Clicks made while one is already pending are ignored.
			if(!signInClicked)
			{
				if (!NetworkHelper.IsConnected)
				{
					Snackbar.Make((Activity as ICoordLayoutActivity).CoordinatorLayout, Resource.String.error_no_connection, Snackbar.LengthShort).Show();
					return;
				}

				if (permGetAccounts == Permission.Denied)
				{
					// User declined permission to see his Google accounts
					// Show user explanation that the permission is required for Google Login if he has choosen to not 'never ask again' earlier

					if (ActivityCompat.ShouldShowRequestPermissionRationale(Activity, Manifest.Permission.GetAccounts))
					{
						Android.App.AlertDialog.Builder dialogBuilder = new Android.App.AlertDialog.Builder(Context);
						dialogBuilder.SetTitle(Resource.String.permission_request);
						dialogBuilder.SetMessage(Resource.String.permission_request_accounts);
						dialogBuilder.SetCancelable(false);
						dialogBuilder.SetNegativeButton(Resource.String.cancel, delegate {
							dialogBuilder.Dispose();
						});
						dialogBuilder.SetPositiveButton(Resource.String.ok, delegate {
							dialogBuilder.Dispose();
							RequestPermissions(new[] { Manifest.Permission.GetAccounts }, RC_GET_ACCOUNTS_PERM);
							signInClicked = true;
						});
						Activity.RunOnUiThread(() => {
							dialogBuilder.Show();
						});
					}
					else
					{
						// User selected 'never ask again' so we request permission automatically
						RequestPermissions(new[] { Manifest.Permission.GetAccounts }, RC_GET_ACCOUNTS_PERM);
						signInClicked = true;
					}
				}
				else
				{
					// Fast path that reuses the email and token gathered by an earlier
					// OnConnected.
					if (googleApiClient.IsConnected && token != string.Empty && email != string.Empty)
					{
						LoginWithGoogleAsync(email, token, firstName, lastName);
					}
                    else
					{
						// With no stored failure that has a resolution, ResolveSignInError clears
						// the flag again, and the click has no effect.
						if(!googleApiClient.IsConnecting)
						{
							signInClicked = true;
							ResolveSignInError();
						}
					}
				}
			}
		}

		private void ResolveSignInError()
		{
    		// A connected client has nothing to resolve.
    		if (googleApiClient.IsConnected)
			{
				return;
			}

			// connectionResult is stored only by OnConnectionFailed; without a resolution the click
			// is given up, so the next one tries again.
			if (connectionResult != null && connectionResult.HasResolution)
			{
				try
				{
					intentInProgress = true;
					Activity.StartIntentSenderForResult(connectionResult.Resolution.IntentSender, RC_CHOOSE_ACCOUNT, null, 0, 0, 0);
				}
				catch (IntentSender.SendIntentException)
				{
					// If the intent cannot be sent, reconnecting lets a fresh failure reach
					// OnConnectionFailed.
					intentInProgress = false;
					googleApiClient.Connect();
				}
			}                                                                
			else
			{
				signInClicked = false;
			}
		}

		public void OnConnected(Bundle connectionHint)
		{
			// Without the permission or a current person, nothing is stored and a pending click
			// stays pending.
			if (permGetAccounts == Permission.Granted && PlusClass.PeopleApi.GetCurrentPerson(googleApiClient) != null)
			{
				email = PlusClass.AccountApi.GetAccountName(googleApiClient);
				IPerson person = PlusClass.PeopleApi.GetCurrentPerson(googleApiClient);
				if (person.Name.HasGivenName)
				{
					firstName = person.Name.GivenName;
				}

				if (person.Name.HasFamilyName)
				{
					lastName = person.Name.FamilyName;
				}

				// GetToken blocks, so it runs off the UI thread. The flag is cleared before the
				// login call so a pending click starts only one login.
				Task.Run(() => {
					try
					{
						token = GoogleAuthUtil.GetToken(Activity, new Account(email, "com.google"), "audience:server:client_id:YOUR_CLIENT_ID.apps.googleusercontent.com");
					}
					catch (System.Exception)
					{
						// Without a token the pending click is given up, so the next one tries again.
						signInClicked = false;
						return;
					}
					if(signInClicked)
					{
						signInClicked = false;
						LoginWithGoogleAsync(email, token, firstName, lastName);
					}
				});
			}
		}
		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
		{
			// Only the first result is checked because a single permission is requested. On grant,
			// OnConnected is replayed if the client is already connected; otherwise a connect is
			// started and OnConnected runs when it succeeds.
			if (requestCode == RC_GET_ACCOUNTS_PERM && grantResults.Length > 0)
			{
				if (grantResults[0] == Permission.Granted)
				{
					permGetAccounts = Permission.Granted;
					if (googleApiClient.IsConnected)
					{
						OnConnected(null);
					}
					else
					{
						if (!googleApiClient.IsConnecting)
						{
							googleApiClient.Connect();
						}
					}
				}
				else
				{
					signInClicked = false;
				}
			}
		}

		public void OnConnectionSuspended(int cause)
		{}

		public void OnConnectionFailed(ConnectionResult result)
		{
			// Failures that arrive while a resolution is in progress are dropped, and the stored
			// result is kept.
			if (!intentInProgress)
			{
				connectionResult = result;
				if (signInClicked)
				{
					ResolveSignInError();
				}
			}
		}

        /// <summary>
        /// The response is parsed as JSON with a boolean "Success" and, on failure, a "Message"
        /// string. The loader is shown through RunOnUiThread before the request starts.
        /// </summary>
        private async void LoginWithGoogleAsync(string email, string token, string firstName="", string lastName="")
		{
			Activity.RunOnUiThread(ShowLoader);

			string response = await AuthController.AttemptGoogleLoginAsync(email, token, firstName, lastName);
			JObject jResponse = JObject.Parse(response);
			if ((bool)jResponse["Success"])
			{
				AuthHelper.SaveLoginData(jResponse);
				PrefHelper.GoogleToken = token;
				EndActivity();
				Analytics.Instance.TrackEvent(EventCategory.Authentication, "Google login");
			}
			else
			{
				loadingDialog.Dismiss();
				// The server message "Something went wrong" gets a retry prompt; any other message
				// gets the generic authentication failure.
				if (jResponse["Message"].ToString() == "Something went wrong")
				{
					AuthHelper.DisplayLoginError(Activity, Resource.String.error_retry);
				}
				else
				{
					AuthHelper.DisplayLoginError(Activity, Resource.String.error_authentication_fail);
				}
			}
		}

		private void EndActivity()
		{
			// FinishAffinity closes this activity and the ones below it in the task, then
			// MainActivity starts in a new task with ClearTop.
			Activity.FinishAffinity();
			Intent listFilesIntent = new Intent(Activity, typeof(MainActivity));
			listFilesIntent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
			Activity.RunOnUiThread(() => loadingDialog.Dismiss());
			StartActivity(listFilesIntent);
		}

		private void ShowLoader() => loadingDialog.Show();
	}
}
