/*
 * Drives the app's log-in, registration, password-reset, Google sign-in, session-renewal and
 * log-out screens through text commands to a Device, and checks both the screens, read back as
 * text, and the accounts and sessions in TestServer.Store. The helpers at the top either create
 * accounts through AuthController or read and change the Store, and each of them takes a lock on
 * the Store for every access. Registered gives each account a random name and the password
 * secret1, which LogIn types, so no test depends on another test's account. The xUnit collection
 * "phone" keeps these tests from running in parallel with the other classes in that collection,
 * which use the same phone and server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Host;
using lv.torvovio.android;
using lv.torvovio.device;
using lv.torvovio.server;
using lv.torvovio.shared;
using Newtonsoft.Json.Linq;
using Xunit;

namespace lvtorvovio.tests
{
	[Collection("phone")]
	public class AuthTests
	{
		static string Registered()
		{
			// The name is "user" plus eight hex digits of a new Guid. The tests expect the server
			// to name the account after the part of the e-mail before the @, and the register test
			// checks this in its dialog.
			var name = "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
			// The property is read and its value dropped, so its getter has run before
			// AuthController sends the request.
			_ = TestServer.Url;
			// Wait blocks until the registration request finishes, so the account is already in
			// the Store when Registered returns.
			AuthController.AttemtRegisterAsync("secret1", name + "@example.com").Wait();
			return name;
		}

		static Account Account(string name)
		{
			// List.Find gives null when no account has that name.
			lock (TestServer.Store)
				return TestServer.Store.Accounts.Find(a => a.Name == name);
		}

		static string SessionOwner(string id)
		{
			// An unknown session id gives null rather than throwing.
			lock (TestServer.Store)
				return TestServer.Store.Sessions.GetValueOrDefault(id);
		}

		static void ForgetSessions(string name)
		{
			// The matching keys are copied with ToList first, so the dictionary is not changed
			// while the query is still walking it. The phone keeps its own copy of the session id,
			// which the server then no longer knows.
			lock (TestServer.Store)
				foreach (var id in TestServer.Store.Sessions.Where(s => s.Value == name).Select(s => s.Key).ToList())
					TestServer.Store.Sessions.Remove(id);
		}

		static Device OnLogIn()
		{
			// Started without the Phone.DataDir argument that the restart tests pass when they
			// need the app's stored data kept.
			var device = TestPhone.Start();
			device.Execute("tap firstLoginButton");
			return device;
		}

		// Logged in through the log-in screen, on the sync intro (no session refresh under way).
		static Device LogIn(string user)
		{
			var device = OnLogIn();
			// The user may be given as the user name or as the e-mail;
			// LogInOpensTheMainScreenWithTheAccountsRootFolderListed passes the e-mail.
			device.Execute("type loginUsername " + user);
			device.Execute("type loginPassword secret1");
			device.Execute("tap loginButton");
			TestPhone.Until("SyncTutorialActivity");
			return device;
		}

		/// <summary>
		/// The folder is made on the server through the API, using the session and root hash from
		/// the log-in answer, before the app logs in. Seeing Holiday therefore shows that the app
		/// lists the account's root folder from the server. onDonePressed leaves the sync intro.
		/// </summary>
		[Fact]
		public void LogInOpensTheMainScreenWithTheAccountsRootFolderListed()
		{
			var name = Registered();
			var login = JObject.Parse(AuthController.AttempLoginAsync(name, "secret1").Result);
			ApiController.CreateFolderAsync("Holiday", login["SessionID"].ToString(), login["UserData"]["root_upload_hash"].ToString()).Wait();
			LogIn(name + "@example.com").Execute("java onDonePressed");
			TestPhone.Until("Holiday");
		}

		/// <summary>
		/// The account is made only through the app's register screen. The Store must then hold it
		/// under the generated name with the typed e-mail, and the intro's done step must reach the
		/// main screen with its floating button.
		/// </summary>
		[Fact]
		public void RegisterMakesTheAccountAndOpensItsMainScreen()
		{
			var name = "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
			var device = TestPhone.Start();
			device.Execute("tap firstRegisterButton");
			device.Execute($"type emailInputLayout {name}@example.com");
			device.Execute("type passwordInputLayout secret1");
			device.Execute("tap registerButton");
			TestPhone.Until($"Your user name is \"{name}\"");
			device.Execute("tap android:button1");
			TestPhone.Until("SyncTutorialActivity");
			Assert.Equal(name + "@example.com", Account(name).Email);
			device.Execute("java onDonePressed");
			TestPhone.Until("fab FloatingActionButton");
		}

		/// <summary>
		/// A registered e-mail gets the confirmation text and leaves ResetRequested set on the
		/// account.
		/// </summary>
		[Fact]
		public void ResetPasswordOfARegisteredEmailSaysCheckYourEmail()
		{
			var name = Registered();
			var device = OnLogIn();
			device.Execute("tap passwordResetButton");
			device.Execute($"type E-mail {name}@example.com");
			device.Execute("tap android:button1");
			TestPhone.Until($"Instructions to reset your password were sent to {name}@example.com");
			Assert.NotNull(Account(name).ResetRequested);
		}

		/// <summary>
		/// No name or password is typed. The session the app stores in PrefHelper.PHPSessionId must
		/// belong to the account whose e-mail is that of the device's account.
		/// </summary>
		[Fact]
		public void GoogleSignInWithTheDevicesAccountOpensTheMainScreenOfThatAccount()
		{
			OnLogIn().Execute("tap google_login_button");
			TestPhone.Until("SyncTutorialActivity");
			Assert.Equal("user@example.com", Account(SessionOwner(PrefHelper.PHPSessionId)).Email);
		}

		/// <summary>
		/// ForgetSessions removes the session on the server while the app keeps its own copy. After
		/// the restart on the same data, the app must log in again with its stored credentials, so
		/// that within 10000 ms its session id names this user on the server.
		/// </summary>
		[Fact]
		public void AStartWithASessionTheServerForgotRenewsItWithTheStoredCredentials()
		{
			var name = Registered();
			LogIn(name);
			ForgetSessions(name);
			TestPhone.Start(Phone.DataDir);
			Assert.True(UiThread.WaitUntil(() => SessionOwner(PrefHelper.PHPSessionId) == name, 10000));
			TestPhone.Until("fab FloatingActionButton");
		}

		[Theory]
		[InlineData("menu action_logout")]
		[InlineData("tap nav_preferences", "tap pref_logout")]
		public void LogOutClearsTheAppsDataAndShowsTheStartScreen(params string[] commands)
		{
			var device = TestPhone.LoggedIn(out _);
			// The main activity is kept before logging out. Once the start screen shows, no
			// handler on UploadService's static events may still have it as its target, because
			// such a handler would keep the closed screen alive. Logging out must also empty the
			// stored password and leave no .db3 database under the app's data folder.
			var main = Phone.Foreground;
			foreach (var command in commands)
				device.Execute(command);
			TestPhone.Until("firstLoginButton");
			// The closed main screen is no longer held by the upload service's static events.
			Assert.DoesNotContain(main, new[] { "UploadStarted", "UploadEnded", "FileUploaded", "FileNotFound" }
				.SelectMany(e => TestPhone.Handlers(typeof(UploadService), e)).Select(d => d.Target));
			Assert.Equal("", PrefHelper.Password);
			Assert.Empty(Directory.GetFiles(Phone.DataDir, "*.db3", SearchOption.AllDirectories));
		}

		/// <summary>
		/// Setting the account's password to the hash of changed1 makes the stored secret1 fail.
		/// With the session also forgotten, the restart must end on the start screen with the
		/// stored password cleared.
		/// </summary>
		[Fact]
		public void AStartWhoseStoredCredentialsNoLongerWorkLogsOut()
		{
			var name = Registered();
			LogIn(name);
			ForgetSessions(name);
			lock (TestServer.Store)
				Account(name).Password = Store.HashPassword("changed1");
			TestPhone.Start(Phone.DataDir);
			TestPhone.Until("firstLoginButton");
			Assert.Equal("", PrefHelper.Password);
		}

		/// <summary>
		/// abc is too short for both fields, so both errors appear on the screen the tap returns.
		/// secret2 is a wrong password for the registered user.
		/// </summary>
		[Fact]
		public void LogInShowsFieldErrorsTheWrongPasswordDialogAndTheNoNetworkSnackbar()
		{
			var name = Registered();
			var device = OnLogIn();
			device.Execute("type loginUsername abc");
			device.Execute("type loginPassword abc");
			var screen = device.Execute("tap loginButton");
			Assert.Contains("error:\"The user name is too short\"", screen);
			Assert.Contains("error:\"The password is too short\"", screen);
			device.Execute("type loginUsername " + name);
			device.Execute("type loginPassword secret2");
			device.Execute("tap loginButton");
			TestPhone.Until("Wrong user name or password");
			device.Execute("tap android:button1");
			device.Execute("network off");
			var offline = device.Execute("tap loginButton");
			// The network is switched back on before the assertion, so a failing assertion does
			// not leave the phone offline.
			device.Execute("network on");
			Assert.Contains("No internet connection", offline);
		}

		/// <summary>
		/// The e-mail typed once the network is back belongs to the account Registered made, so the
		/// register screen shows that it is already registered.
		/// </summary>
		[Fact]
		public void RegisterShowsFieldErrorsTheNoNetworkSnackbarAndEmailTaken()
		{
			var name = Registered();
			var device = TestPhone.Start();
			device.Execute("tap firstRegisterButton");
			device.Execute("type emailInputLayout abc");
			device.Execute("type passwordInputLayout abc");
			var screen = device.Execute("tap registerButton");
			Assert.Contains("error:\"Enter a valid e-mail address\"", screen);
			Assert.Contains("error:\"The password is too short\"", screen);
			device.Execute($"type emailInputLayout {name}@example.com");
			device.Execute("type passwordInputLayout secret1");
			device.Execute("network off");
			Assert.Contains("No internet connection", device.Execute("tap registerButton"));
			device.Execute("network on");
			device.Execute("tap registerButton");
			TestPhone.Until("error:\"This e-mail is already registered\"");
		}

		/// <summary>
		/// The unknown e-mail is reported as not registered on a later screen, after the dialog is
		/// sent. The e-mail abc fails the form's own check, and that error is read from the screen
		/// the tap returns.
		/// </summary>
		[Fact]
		public void ResetPasswordSaysAnUnknownEmailIsNotRegisteredAndATooShortOneIsInvalid()
		{
			var device = OnLogIn();
			device.Execute("tap passwordResetButton");
			device.Execute("type E-mail nobody@nowhere.example");
			device.Execute("tap android:button1");
			TestPhone.Until("E-mail nobody@nowhere.example is not registered");
			device.Execute("tap android:button1");
			device.Execute("tap passwordResetButton");
			device.Execute("type E-mail abc");
			Assert.Contains("Enter a valid e-mail address", device.Execute("tap android:button1"));
		}
	}
}
