/*
 * Tests instant upload of new camera media, the queue of uploads that can't run yet, and push
 * token and message handling on the test phone. New media is announced with broadcast commands.
 * Uploads that have to wait become AutoUploadItem rows in the app's local database, and the queue
 * is read straight from that database. Network commands switch between Wi-Fi, mobile data and
 * offline to decide whether an upload runs at once or is recorded. Server state is read under the
 * store's lock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Host;
using Android.Runtime;
using lv.torvovio.android;
using lv.torvovio.android.services;
using lv.torvovio.device;
using lv.torvovio.server;
using lv.torvovio.shared;
using lv.torvovio.shared.DB;
using lv.torvovio.shared.models;
using Xunit;
using File = System.IO.File;

namespace lvtorvovio.tests
{
	[Collection("phone")]
	public class InstantPushTests
	{
		// A logged-in device with instant upload of photos turned on in settings into a new folder "Camera"; its hash.
		static Device InstantUploadOn(out string camera)
		{
			var device = TestPhone.LoggedIn(out _);
			// The folder is created through the app's API client on the thread pool, and the test
			// blocks on its result.
			camera = Task.Run(() => ApiController.CreateFolderAsync("Camera", PrefHelper.PHPSessionId, PrefHelper.RootHash)).Result.Hash;
			device.Execute("tap nav_preferences");
			// The switch at row 2 of the settings list turns photo upload on and opens the folder
			// chooser.
			device.Execute("tap android:list 2 switchWidget");
			TestPhone.Until("\"Camera\"");
			// Row 0 is the only folder, "Camera". Opening it and confirming sets it as the target,
			// as the summary shown next confirms.
			device.Execute("tap fragment_list_recyclerview 0");
			TestPhone.Until("There is nothing here yet");
			device.Execute("menu m_choose_folder_confirm");
			TestPhone.Until("On (/Camera)");
			return device;
		}

		static string Media(string name)
		{
			// Each file gets a fresh directory from TestPhone.NewDir, so equal names from
			// different calls don't overwrite each other.
			var path = Path.Combine(Directory.CreateDirectory(TestPhone.NewDir()).FullName, name);
			File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
			return path;
		}

		static RemoteFile[] Files(string folder)
		{
			lock (TestServer.Store)
				return TestServer.Store.Files.Where(f => f.Folder == folder).ToArray();
		}

		static AutoUploadItem[] Queued()
		{
			// A new connection is opened and disposed on every call, so each read sees the current
			// rows.
			using (var db = new DatabaseConnection())
				return db.Items<AutoUploadItem>().ToArray();
		}

		/// <summary>
		/// Every wait in this class allows up to 10000 ms.
		/// </summary>
		static void WaitUntil(System.Func<bool> done) => Assert.True(UiThread.WaitUntil(done, 10000));

		// A picture taken on the phone while instant upload can't run now (Wi-Fi only on, mobile data): recorded.
		static AutoUploadItem RecordedOffline(Device device)
		{
			// With Wi-Fi only turned on and the phone on mobile data, the picture can't upload now
			// and is recorded instead. The test waits for exactly one row.
			device.Execute("tap pref_sync_wifi");
			device.Execute("network mobile");
			device.Execute("broadcast android.hardware.action.NEW_PICTURE " + Media("offline.png"));
			WaitUntil(() => Queued().Length == 1);
			return Queued()[0];
		}

		[Fact]
		public void InstantUploadOnANewPictureIsUploadedIntoTheChosenFolder()
		{
			var device = InstantUploadOn(out var camera);

			device.Execute("broadcast android.hardware.action.NEW_PICTURE " + Media("new.png"));

			WaitUntil(() => Files(camera).Length == 1);
			Assert.Equal("new.png", Files(camera)[0].Name);
		}

		[Fact]
		public void AVideoWithVideosOffIsIgnoredAndWithoutWifiOnlyMobileDataUploadsAtOnce()
		{
			var device = InstantUploadOn(out var camera);
			// Wi-Fi only is not turned on here, so mobile data is enough to upload at once. Videos
			// are not enabled, so the clip is skipped.
			device.Execute("network mobile");

			device.Execute("broadcast android.hardware.action.NEW_VIDEO " + Media("clip.mp4"));
			device.Execute("broadcast android.hardware.action.NEW_PICTURE " + Media("new.png"));

			WaitUntil(() => Files(camera).Length == 1);
			Assert.Equal("new.png", Files(camera)[0].Name);
			Assert.Empty(Queued());
		}

		[Fact]
		public void ARecordedPictureUploadsOnceWhenWifiComesBackAndItsRowAndCopyGo()
		{
			var device = InstantUploadOn(out var camera);
			var item = RecordedOffline(device);
			// The recorded row keeps the target folder and the path of a copy of the picture.
			Assert.Equal(camera, item.FolderHash);
			Assert.True(File.Exists(item.Path));
			Assert.Empty(Files(camera));

			device.Execute("network wifi");

			WaitUntil(() => Queued().Length == 0);
			Assert.Equal("offline.png", Assert.Single(Files(camera)).Name);
			// After the upload, both the row and the copy file are removed.
			Assert.False(File.Exists(item.Path));
		}

		[Fact]
		public void WifiLostWhileARecordedPictureWaitsForItsKeyStopsTheQueueWithoutACrashAndItUploadsLater()
		{
			var device = InstantUploadOn(out var camera);
			RecordedOffline(device);
			string user;
			lock (TestServer.Store)
				user = TestServer.Store.Folders.Find(f => f.Hash == camera).Owner;
			var crashes = new List<Exception>();
			EventHandler<RaiseThrowableEventArgs> crashed = (s, e) => crashes.Add(e.Exception);
			// Unhandled exceptions raised through the Android environment are collected instead of
			// being missed. The handler is removed in finally so later tests are not affected.
			AndroidEnvironment.UnhandledExceptionRaiser += crashed;
			try
			{
				// The key is given (the upload is then cancelled), then refused (the row goes to the queue's end).
				foreach (var refused in new[] { false, true })
				{
					// In the second round, UploadTests.Refusing(user) is in force until its
					// returned delegate is called after the round. The first round's delegate does
					// nothing.
					var giveBack = refused ? UploadTests.Refusing(user) : () => { };
					// Holding the store's lock while Wi-Fi comes on and the upload begins lets the
					// network drop to mobile while that upload is still in progress. The lock is
					// released in finally even if the wait fails.
					Monitor.Enter(TestServer.Store);
					try
					{
						device.Execute("network wifi");
						WaitUntil(() => UploadFromDBService.UploadInProgress);
						device.Execute("network mobile");
					}
					finally
					{
						Monitor.Exit(TestServer.Store);
					}
					// TestServer.Quiet(500) has to report true before the refusal is undone and
					// the queue is checked.
					WaitUntil(() => TestServer.Quiet(500));
					giveBack();
					// After each round the row is still queued, once so far.
					Assert.Single(Queued());
				}
				device.Execute("network wifi");
				WaitUntil(() => Queued().Length == 0);
				Assert.Equal("offline.png", Assert.Single(Files(camera)).Name);
				Assert.Empty(crashes);
			}
			finally
			{
				AndroidEnvironment.UnhandledExceptionRaiser -= crashed;
			}
		}

		[Fact]
		public void WhenTheFolderWasDeletedItIsMadeAgainAtTheRootAndTheSettingsFollow()
		{
			var device = InstantUploadOn(out var camera);
			RecordedOffline(device);
			// The target folder is deleted on the server while the picture is still queued.
			lock (TestServer.Store)
				TestServer.Store.DeleteFolder(TestServer.Store.Folders.Find(f => f.Hash == camera));

			device.Execute("network wifi");

			WaitUntil(() => Queued().Length == 0);
			// The app creates a new folder, so the stored hash changes. The stored path stays
			// "/Camera".
			Assert.NotEqual(camera, PrefHelper.InstantUploadPhotoFolderHash);
			Assert.Equal("/Camera", PrefHelper.InstantUploadPhotosFolderPath);
			lock (TestServer.Store)
				Assert.Equal(("Camera", PrefHelper.RootHash), TestServer.Store.Folders.Where(f => f.Hash == PrefHelper.InstantUploadPhotoFolderHash).Select(f => (f.Name, f.Parent)).Single());
			Assert.Equal("offline.png", Assert.Single(Files(PrefHelper.InstantUploadPhotoFolderHash)).Name);
		}

		[Fact]
		public void OnStartTheTokenIsSentForTheAccountAndTheLanguageTopicSubscribedARefreshSendsItAgain()
		{
			// New threads start with the lv-LV culture, which the topic check expects as
			// "global-lv". The default is reset in finally.
			CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("lv-LV");
			try
			{
				var device = TestPhone.LoggedIn(out var name);
				string Token()
				{
					lock (TestServer.Store)
						return TestServer.Store.Accounts.Find(a => a.Name == name).PushToken;
				}
				// The test waits both for the token on the server and for the app's flag that it
				// was sent.
				WaitUntil(() => Token() != null && PrefHelper.GcmTokenSent);
				var first = Token();
				// The token sent equals the content of the phone's instance-id file.
				Assert.Equal(File.ReadAllText(Path.Combine(Phone.DataDir, "instance-id")), first);
				Assert.Contains("/topics/global-lv", Phone.Topics);

				// The "token" command brings a new token. The server must receive it, and the file
				// must hold it too.
				device.Execute("token");

				WaitUntil(() => Token() != first);
				Assert.Equal(File.ReadAllText(Path.Combine(Phone.DataDir, "instance-id")), Token());
			}
			finally
			{
				CultureInfo.DefaultThreadCurrentCulture = null;
			}
		}

		[Fact]
		public void PushMessagesShowTheirNotificationWhichOpensTheStoreTheUrlOrTheApp()
		{
			var device = TestPhone.LoggedIn(out _);

			// For an update message, the notification uses the app's own title and text instead of
			// the pushed "Ignored" values, and tapping it opens a store page.
			device.Execute("push type=update version=100000 title=Ignored message=Ignored");
			Assert.Equal("Update available: A new version of the app is available. Tap to update.", Phone.Notifications.Single().ToString());
			Assert.Contains("[handed to another app] Intent { act=android.intent.action.VIEW dat=market://details?id=lv.torvovio.android }", device.Execute("tap notification 0"));

			device.Execute("push type=web title=Hi message=Read this url=http://example.com/page");
			Assert.Equal("Hi: Read this", Phone.Notifications.Single().ToString());
			Assert.Contains("dat=http://example.com/page", device.Execute("tap notification 0"));

			device.Execute("push type=news title=Hello message=Some news");
			Assert.Equal("Hello: Some news", Phone.Notifications.Single().ToString());
			// The test leaves the app first, so the tap must bring MainActivity back, and the
			// notification is cleared afterwards.
			device.Execute("back");
			Assert.StartsWith("MainActivity", device.Execute("tap notification 0"));
			Assert.Empty(Phone.Notifications);
		}

		[Fact]
		public void AnUpdateMessageForAVersionNotAboveTheAppsShowsNothing()
		{
			// The phone is started without logging in. Version 1 is not above the app's version,
			// so no notification appears.
			var device = TestPhone.Start();
			device.Execute("push type=update version=1");
			Assert.Empty(Phone.Notifications);
		}
	}
}
