/*
 * Tests the settings screen on the test phone: the instant upload switches and folder chooser,
 * synced folders, cache clearing, log out, permission results, storage figures and the sync intro.
 * Settings logs in and opens preferences, waiting for the logout entry. Outcomes are read from
 * PrefHelper values, the screen dump and the server store taken under its lock.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using Android.Content.PM;
using Android.Host;
using lv.torvovio.android;
using lv.torvovio.device;
using lv.torvovio.shared;
using Xunit;
using File = System.IO.File;

namespace lvtorvovio.tests
{
	[Collection("phone")]
	public class SettingsTests
	{
		static Device Settings(out string name)
		{
			var device = TestPhone.LoggedIn(out name);
			device.Execute("tap nav_preferences");
			TestPhone.Until("pref_logout");
			return device;
		}

		// The number of the list row that shows the text.
		static int Row(string screen, string text)
		{
			// Takes the text before the first quoted occurrence, then the digits after the last
			// '#'. For "  #3\n  - TextView \"MyPics\"" the part after '#' is "3\n  - TextView ",
			// which is cut at the newline to give 3. Text that is not found makes Substring throw.
			var before = screen.Substring(0, screen.IndexOf("\"" + text + "\""));
			return int.Parse(before.Substring(before.LastIndexOf('#') + 1).Split('\n')[0]);
		}

		static bool ServerHas(Func<lv.torvovio.server.Store, bool> test)
		{
			lock (TestServer.Store)
				return test(TestServer.Store);
		}

		[Fact]
		public void PhotoUploadSwitchChoosesANewFolderBelowTheRootAndTheInstantUploadReadsIt()
		{
			var device = Settings(out var name);

			device.Execute("tap android:list 2 switchWidget");
			TestPhone.Until("Instant upload is on");
			// The guide shows "Choose this folder" first, the first OK moves to "New folder", and
			// the second OK closes it.
			Assert.Contains("[showcase]\n  - TextView \"Choose this folder\"", TestPhone.Until("[showcase]"));
			Assert.Contains("\"New folder\"", device.Execute("tap OK"));
			Assert.DoesNotContain("[showcase]", device.Execute("tap OK"));
			Assert.DoesNotContain("choose_folder_fab_toolbar_edit_text", Phone.Screen());
			Assert.Contains("choose_folder_fab_toolbar_edit_text", device.Execute("tap choose_folder_fab"));
			// Back closes only the new-folder toolbar and leaves the button.
			var closed = device.Execute("back");
			Assert.DoesNotContain("choose_folder_fab_toolbar", closed);
			Assert.Contains("choose_folder_fab FloatingActionButton", closed);
			device.Execute("tap choose_folder_fab");
			device.Execute("type choose_folder_fab_toolbar_edit_text Camera");
			device.Execute("tap choose_folder_fab_toolbar_button");
			TestPhone.Until("textViewItemName TextView \"Camera\"");
			device.Execute("tap choose_folder_fab");
			// While the toolbar is open, tapping a row only closes it. The second tap opens the
			// folder.
			Assert.DoesNotContain("choose_folder_fab_toolbar", device.Execute("tap fragment_list_recyclerview 0"));
			Assert.DoesNotContain("acf_header_title_folder TextView \"/Camera\"", Phone.Screen());
			device.Execute("tap fragment_list_recyclerview 0");
			TestPhone.Until("acf_header_title_folder TextView \"/Camera\"");
			device.Execute("menu m_choose_folder_confirm");

			TestPhone.Until("On (/Camera)");
			Assert.True(ServerHas(s => s.Folders.Any(f => f.Name == "Camera" && f.Owner == name && f.Hash == PrefHelper.InstantUploadPhotoFolderHash)));
			// Choosing a folder also turns off the flag for showing the sync tutorial.
			Assert.Equal((true, "/Camera", false), (PrefHelper.InstantUploadPhotosEnabled, PrefHelper.InstantUploadPhotosFolderPath, PrefHelper.ShouldShowSyncTutorial2));
		}

		[Fact]
		public void TheRootIsRefusedLeavingTheChooserKeepsTheEntryOffAndTheSwitchOffClearsTheFolder()
		{
			var device = Settings(out _);
			device.Execute("tap android:list 2 switchWidget");
			TestPhone.Until("Instant upload is on");

			device.Execute("menu m_choose_folder_confirm");
			// Confirming at the root is refused, and the chooser stays open.
			Assert.Contains("the top level cannot be chosen", TestPhone.Until("ChooseFolderActivity"));
			device.Execute("back");
			// Leaving the chooser without a choice leaves the switch off.
			Assert.Contains("switchWidget Switch [ ]", TestPhone.Until("PrefActivity"));
			Assert.False(PrefHelper.InstantUploadPhotosEnabled);

			device.Execute("back");
			(PrefHelper.InstantUploadVideosEnabled, PrefHelper.InstantUploadVideoFolderHash, PrefHelper.InstantUploadVideosFolderPath) = (true, "abc", "/Videos");
			device.Execute("tap nav_preferences");
			TestPhone.Until("On (/Videos)");
			device.Execute("tap android:list 3 switchWidget");
			// Turning that switch off clears the flag, the hash and the path to empty.
			Assert.Equal((false, "", ""), (PrefHelper.InstantUploadVideosEnabled, PrefHelper.InstantUploadVideoFolderHash, PrefHelper.InstantUploadVideosFolderPath));
		}

		[Fact]
		public void WiFiOnlyIsKeptSyncedFoldersAreListedAndSyncNowUploadsWithoutAWhatsAppEntry()
		{
			var device = TestPhone.LoggedIn(out var name);
			var folder = Path.Combine(Phone.DataDir, "sdcard", "MyPics");
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "a.txt"), "a");
			device.Execute("tap nav_localFiles");
			// The row for MyPics is read from the local files screen before its item menu is
			// tapped.
			device.Execute("tap fragment_list_recyclerview " + Row(TestPhone.Until("MyPics"), "MyPics") + " imageViewItemMenu");
			device.Execute("tap itemMenu_syncFolder");
			Assert.True(UiThread.WaitUntil(() => ServerHas(s => s.Files.Any(f => f.Name == "a.txt")), 10000));

			device.Execute("tap nav_preferences");
			var screen = TestPhone.Until("android:summary TextView \"MyPics\"");
			// The entry checked in the next test is not shown, because its package was never
			// installed here.
			Assert.DoesNotContain("pref_sync_whatsapp", screen);
			Assert.Contains(folder, device.Execute("tap pref_synced_folders"));
			device.Execute("back");
			File.WriteAllText(Path.Combine(folder, "b.txt"), "b");
			device.Execute("tap pref_sync_now");
			Assert.True(UiThread.WaitUntil(() => ServerHas(s => s.Files.Any(f => f.Name == "b.txt")), 10000));

			// Wi-Fi only starts off, so one tap turns it on.
			device.Execute("tap pref_sync_wifi");
			Assert.True(PrefHelper.SyncOnlyViaWiFi);
		}

		[Fact]
		public void WithWhatsAppInstalledItsEntryOpensTheScreenThatSyncsItsMediaFolder()
		{
			var device = TestPhone.LoggedIn(out var name);
			var media = Path.Combine(Phone.DataDir, "sdcard", "WhatsApp", "Media");
			Directory.CreateDirectory(media);
			File.WriteAllText(Path.Combine(media, "w.jpg"), "w");
			// Installing this package makes its entry appear in the settings. Its button uploads
			// the Media folder into a server folder of that name owned by the user.
			device.Execute("install com.whatsapp");
			device.Execute("tap nav_preferences");
			Assert.Contains("syncWhatsappButton Button \"Sync WhatsApp\"", device.Execute("tap pref_sync_whatsapp"));
			device.Execute("tap syncWhatsappButton");
			Assert.True(UiThread.WaitUntil(() => ServerHas(s => s.Files.Any(f => f.Name == "w.jpg" && s.Folders.Any(d => d.Hash == f.Folder && d.Name == "Media" && d.Owner == name))), 10000));
		}

		[Fact]
		public void SavePhotosSwitchClearCacheAndLogOut()
		{
			var device = Settings(out _);
			device.Execute("tap pref_save_photos_new");
			device.Execute("tap header_switch");
			Assert.Contains("not kept on the phone", device.Execute("back"));
			Assert.False(PrefHelper.SavePhotos);

			// The cache gets a file and a subfolder, and the thumbnail memory cache gets one
			// entry. The asserts check the top-level files and the memory entry.
			var cache = Path.Combine(Phone.DataDir, "sdcard/Android/data/lv.torvovio.android/cache");
			Directory.CreateDirectory(cache);
			File.WriteAllText(Path.Combine(cache, "thumb.jpg"), "x");
			Directory.CreateDirectory(Path.Combine(cache, "a"));
			File.WriteAllText(Path.Combine(cache, "a/x"), "x");
			var thumbnails = ((CacheApplication)Android.App.Application.Context).ThumbnailCache;
			thumbnails.Put("hash", Android.Graphics.BitmapFactory.DecodeByteArrayAsync(new byte[] { 1 }, 0, 1).Result);
			Assert.Contains("Cache cleared", device.Execute("tap pref_clear_cache"));
			Assert.Empty(Directory.GetFiles(cache));
			Assert.Null(thumbnails.Get("hash"));

			Assert.StartsWith("FirstActivity", device.Execute("tap pref_logout"));
			// Logging out returns to FirstActivity and clears the stored password to "".
			Assert.Equal("", PrefHelper.Password);
		}

		/// <summary>
		/// Counts the handlers that TestPhone.Handlers finds on the named member of the type.
		/// </summary>
		static int Handlers(Type type, string name) => TestPhone.Handlers(type, name).Length;

		[Fact]
		public void AnInterruptedPermissionRequestIsADenialAndLeftSettingsLeaveNoHandlers()
		{
			var device = Settings(out _);
			((PrefActivity)Phone.Foreground).OnRequestPermissionsResult(1, new string[0], new Permission[0]);
			device.Execute("tap android:list 2 switchWidget");
			TestPhone.Until("Instant upload is on");
			((ChooseFolderActivity)Phone.Foreground).OnRequestPermissionsResult(0, new string[0], new Permission[0]);
			Assert.Contains("Permission needed", TestPhone.Until("acf_header_switch Switch [ ]"));
			device.Execute("tap android:button2");
			device.Execute("back");
			// The counts are taken while settings are still open. After leaving to the main
			// screen, each must be exactly one lower.
			var open = (Handlers(typeof(FolderSyncService), "SyncFolderDisabled"), Handlers(typeof(UploadService), "SyncFolderEnabled"));
			device.Execute("back");
			TestPhone.Until("fab FloatingActionButton");
			Assert.Equal((open.Item1 - 1, open.Item2 - 1), (Handlers(typeof(FolderSyncService), "SyncFolderDisabled"), Handlers(typeof(UploadService), "SyncFolderEnabled")));
		}

		[Fact]
		public void StorageShowsTheServersFiguresKeepsThemForOfflineAndOpensTheUpgradePage()
		{
			var device = Settings(out _);
			// A new account shows 0.00 MB used of 1.00 GB.
			TestPhone.Until("Used: 0.00 MB / 1.00 GB");
			string key;
			lock (TestServer.Store)
				key = TestServer.Store.Folders.Find(f => f.Hash == PrefHelper.RootHash).AddKey;
			var upload = new HttpRequestMessage(HttpMethod.Post, ApiUrls.UploadFile(PrefHelper.RootHash, key))
			{
				Content = new MultipartFormDataContent { { new ByteArrayContent(new byte[3 * 1048576]), "Filedata", "big.bin" } },
			};
			// Three MiB (3 × 1048576 bytes) are uploaded to the root, so the figure shown next is
			// 3.00 MB.
			new HttpClient().Send(upload).EnsureSuccessStatusCode();

			device.Execute("back");
			device.Execute("tap nav_preferences");
			TestPhone.Until("Used: 3.00 MB / 1.00 GB");
			device.Execute("back");
			device.Execute("network off");
			device.Execute("tap nav_preferences");
			// The figures stay on screen while offline, so they were kept from the last reply.
			TestPhone.Until("Used: 3.00 MB / 1.00 GB");
			device.Execute("network wifi");

			// The outbox is cleared so that Single sees only the intent opened by the storage
			// entry.
			Phone.Outbox.Clear();
			device.Execute("tap pref_storage");
			Assert.Equal(Android.App.Application.Context.GetString(Resource.String.UpgradeUrl), Assert.Single(Phone.Outbox).Data.ToString());
		}

		[Fact]
		public void TheSyncIntroShowsItsSlideOnceAfterLogInAndSkipOpensTheMainScreen()
		{
			var name = "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
			_ = TestServer.Url;
			System.Threading.Tasks.Task.Run(() => AuthController.AttemtRegisterAsync("secret1", name + "@example.com")).Wait();
			var device = TestPhone.Start();
			// With the package installed, the intro gets a second slide about its media.
			device.Execute("install com.whatsapp");
			device.Execute("tap firstLoginButton");
			device.Execute("type loginUsername " + name);
			device.Execute("type loginPassword secret1");
			device.Execute("tap loginButton");

			Assert.Contains("titleIntroSlide1 TextView \"Sync your folders\"", TestPhone.Until("SyncTutorialActivity"));
			Assert.Contains("titleIntroSlide1 TextView \"Keep your WhatsApp media\"", device.Execute("java onNextPressed"));
			device.Execute("java onSkipPressed");
			TestPhone.Until("fab FloatingActionButton");
			var data = Phone.DataDir;
			device.Execute("quit");
			// Starting again on the same data directory goes straight to MainActivity, so the
			// intro is shown only once.
			Assert.StartsWith("MainActivity", TestPhone.Start(data).Execute("screen"));
		}
	}
}
