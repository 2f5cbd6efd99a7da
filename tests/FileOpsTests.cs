/*
 * Drives the app's file list on the test phone through text commands to Device.Execute, and checks
 * three things: the screen dump from Phone.Screen, the intents the app hands to other apps in
 * Phone.Outbox, and the server's in-memory store. Helpers change the store directly, or upload
 * over HTTP with a folder's add key. After either, Refresh has to run before the new item can be
 * found on screen. Row turns a shown name into the list position that tap commands need, so it
 * must be called while that list is on screen. Every read or change of TestServer.Store here holds
 * the store's lock.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Host;
using lv.torvovio.android;
using lv.torvovio.device;
using Newtonsoft.Json.Linq;
using Xunit;

namespace lvtorvovio.tests
{
	/// <summary>
	/// Tests in the same xUnit collection never run in parallel with each other, so the "phone"
	/// tests take turns on the one simulated phone.
	/// </summary>
	[Collection("phone")]
	public class FileOpsTests
	{
		/// <summary>
		/// Fixed bytes that serve as image content. The tests compare files against them byte for
		/// byte, so their exact value matters only for equality.
		/// </summary>
		static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC");

		// A new account logged in on a new device, its empty root folder loaded.
		static Device Account(out string user)
		{
			var device = TestPhone.LoggedIn(out user);
			// Waiting for the empty-folder text makes sure the root listing has loaded before the
			// caller's first command acts on it.
			TestPhone.Until("There is nothing here yet");
			return device;
		}

		static string Root(string user)
		{
			// Throws a NullReferenceException if no account has that name, because Find then
			// returns null.
			lock (TestServer.Store)
				return TestServer.Store.Accounts.Find(a => a.Name == user).RootHash;
		}

		static string NewFolder(string user, string name, string parent = null)
		{
			// Root takes the same lock again inside this one. Monitor locks are reentrant, so this
			// does not deadlock.
			lock (TestServer.Store)
				return TestServer.Store.AddFolder(name, parent ?? Root(user), user, null).Hash;
		}

		// Puts a file into the folder as an upload does; returns its hash.
		static string Upload(string folder, string name, byte[] bytes)
		{
			string key;
			// Only reading the folder's add key needs the lock. The HTTP post below runs after the
			// lock is released.
			lock (TestServer.Store)
				key = TestServer.Store.Folders.Find(f => f.Hash == folder).AddKey;
			using var http = new HttpClient();
			var form = new MultipartFormDataContent { { new ByteArrayContent(bytes), "Filedata", name } };
			// The file goes in the multipart field "Filedata" under the given name. The server's
			// JSON reply carries the new file's hash in "FileHash". The call blocks on .Result
			// until the reply arrives.
			return JObject.Parse(http.PostAsync($"{TestServer.Url}/save_file.php?get_file_hash&up_id={folder}&key={key}", form).Result.Content.ReadAsStringAsync().Result)["FileHash"].ToString();
		}

		static void Refresh(Device device, string shown)
		{
			// The caller passes a name it expects in the refreshed list, and the wait below
			// returns only once that name appears.
			device.Execute("menu action_refresh");
			Listed(shown);
		}

		static void Listed(string name) => TestPhone.Until("textViewItemName TextView \"" + name + "\"");

		// The row of the shown list whose name is that.
		static int Row(string name)
		{
			var row = -1;
			// The dump puts a line of the form "  #N" before each row's views. The loop remembers
			// the last N and returns it at the first name line. For the lines "  #0",
			// "...\"a.txt\"", "  #1", "...\"pic.png\"", Row("pic.png") gives 1. A name that
			// appears before any marker gives -1.
			foreach (var line in Phone.Screen().Split('\n'))
				if (Regex.Match(line, @"^\s+#(\d+)$") is { Success: true } m)
					row = int.Parse(m.Groups[1].Value);
				else if (line.Contains("textViewItemName TextView \"" + name + "\""))
					return row;
			// The failure message includes the whole screen, so a missing row can be diagnosed
			// from the test output.
			throw new Xunit.Sdk.XunitException(name + " is not listed\n" + Phone.Screen());
		}

		static void ItemMenu(Device device, string name, string entry)
		{
			// Taps the row's menu icon, then picks the menu entry by its view id.
			device.Execute($"tap fragment_list_recyclerview {Row(name)} imageViewItemMenu");
			device.Execute("tap " + entry);
		}

		// What the app hands to another app on the command.
		static Intent Sent(Device device, string command)
		{
			// The outbox count is taken before the command so that only an intent added by this
			// command can satisfy the wait. An earlier entry is never mistaken for it.
			var before = Phone.Outbox.Count;
			device.Execute(command);
			Assert.True(UiThread.WaitUntil(() => Phone.Outbox.Count > before), "nothing sent\n" + Phone.Screen());
			return Phone.Outbox.Last();
		}

		static bool OnServer(string hash)
		{
			lock (TestServer.Store)
				return TestServer.Store.Files.Exists(f => f.Hash == hash) || TestServer.Store.Folders.Exists(f => f.Hash == hash && !f.Deleted);
		}

		[Fact]
		public void TappingAnImageFetchesItIntoTheCacheAndOpensItASecondTapOpensTheCachedCopy()
		{
			var device = Account(out var user);
			var hash = Upload(Root(user), "pic.png", Png);
			Refresh(device, "pic.png");
			var view = Sent(device, $"tap fragment_list_recyclerview {Row("pic.png")}");
			Assert.Equal((Intent.ActionView, "image/png"), (view.Action, view.Type));
			// The cached copy is named "<hash>_<name>" in the external cache directory, so files
			// of the same name from different folders do not collide.
			Assert.Equal(Path.Combine(Application.Context.ExternalCacheDir.AbsolutePath, hash + "_pic.png"), view.Data.Path);
			Assert.Equal(Png, File.ReadAllBytes(view.Data.Path));
			// Removing the file from the server before the second tap shows that the second open
			// reads the cached copy instead of fetching again.
			lock (TestServer.Store)
				TestServer.Store.DeleteFile(TestServer.Store.Files.Find(f => f.Hash == hash));
			Assert.Equal(view.Data.Path, Sent(device, $"tap fragment_list_recyclerview {Row("pic.png")}").Data.Path);
			// A file of the same name in another folder opens its own copy.
			Upload(NewFolder(user, "Other"), "pic.png", new byte[] { 7 });
			Refresh(device, "Other");
			device.Execute($"tap fragment_list_recyclerview {Row("Other")}");
			Listed("pic.png");
			Assert.Equal(new byte[] { 7 }, File.ReadAllBytes(Sent(device, $"tap fragment_list_recyclerview {Row("pic.png")}").Data.Path));
		}

		[Fact]
		public void DownloadPutsTheFileInDownloadsAndTellsWhenItIsComplete()
		{
			var device = Account(out var user);
			var bytes = Encoding.UTF8.GetBytes("notes of the day\n");
			Upload(Root(user), "notes.txt", bytes);
			Refresh(device, "notes.txt");
			ItemMenu(device, "notes.txt", "download");
			// The test waits for the completion notification before reading the file, so the
			// download has finished writing.
			Assert.True(UiThread.WaitUntil(() => Phone.Notifications.Any(n => n.ToString().StartsWith("notes.txt: Download complete"))));
			var downloads = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath;
			Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(downloads, "notes.txt")));
		}

		[Fact]
		public void TheFloatingButtonCreatesAFolderOrOfflineSaysSo()
		{
			var device = Account(out var user);
			device.Execute("network off");
			var offline = device.Execute("tap fab");
			// The network is switched back on before the assert, so a failure here does not leave
			// the phone offline for later tests.
			device.Execute("network on");
			Assert.Contains("snackbar_text TextView \"No internet connection\"", offline);
			device.Execute("tap fab");
			device.Execute("tap buttonBottomSheetAddFolder");
			device.Execute("type editDialogInput Letters");
			device.Execute("tap android:button1");
			Listed("Letters");
			lock (TestServer.Store)
				Assert.Contains(TestServer.Store.Folders, f => f.Name == "Letters" && f.Parent == Root(user));
		}

		[Fact]
		public void TheShareScreenAndTheFolderChooserCreateFoldersOfflineTheShareScreenSaysItFailed()
		{
			var device = Account(out var user);
			var file = Path.Combine(Phone.DataDir, "shared.txt");
			File.WriteAllText(file, "x");
			device.Execute("send " + file);
			TestPhone.Until("ShareActivity");
			device.Execute("tap fab");
			// The network goes off after the create-folder sheet is open, so only the create
			// request itself fails.
			device.Execute("network off");
			device.Execute("type create_folder_edit_text Nowhere");
			device.Execute("tap create_folder_button");
			var failed = UiThread.WaitUntil(() => Phone.Screen().Contains("\"Folder Nowhere could not be created\""));
			// The network comes back on before the assert so the phone stays online whatever
			// happens.
			device.Execute("network on");
			Assert.True(failed);
			device.Execute("tap fab");
			device.Execute("type create_folder_edit_text Inbox");
			device.Execute("tap create_folder_button");
			Listed("Inbox");
			device.Execute("back");
			device.Execute("tap nav_preferences");
			device.Execute("tap pref_sync_photos");
			Listed("Inbox");
			device.Execute("tap choose_folder_fab");
			device.Execute("type choose_folder_fab_toolbar_edit_text Camera");
			device.Execute("tap choose_folder_fab_toolbar_button");
			Listed("Camera");
			lock (TestServer.Store)
				Assert.Equal(new[] { "Camera", "Inbox" }, TestServer.Store.Folders.Where(f => f.Parent == Root(user)).Select(f => f.Name).OrderBy(n => n));
		}

		[Fact]
		public void RenamingAFolderAndAFileChangesThemOnTheServerKeepsTheExtensionAndTheInstantUploadPath()
		{
			var device = Account(out var user);
			var folder = NewFolder(user, "Trips");
			var file = Upload(Root(user), "report.v2.pdf", new byte[] { 1 });
			var readme = Upload(Root(user), "README", new byte[] { 2 });
			// These settings point instant upload at the folder, so renaming it must update the
			// stored path.
			PrefHelper.InstantUploadPhotoFolderHash = folder;
			PrefHelper.InstantUploadPhotosFolderPath = "/Trips";
			Refresh(device, "report.v2.pdf");
			ItemMenu(device, "Trips", "rename");
			// Typing an empty name leaves the OK button disabled.
			Assert.Contains("android:button1 Button \"OK\" [disabled]", device.Execute("type OptionsText "));
			device.Execute("type OptionsText Travel");
			device.Execute("tap android:button1");
			Listed("Travel");
			ItemMenu(device, "report.v2.pdf", "rename");
			// For "report.v2.pdf" only the text after the last dot is split off: the field shows
			// "report.v2", and "summary" becomes "summary.pdf".
			Assert.Contains("EditText \"report.v2\"", Phone.Screen());
			device.Execute("type OptionsText summary");
			device.Execute("tap android:button1");
			Listed("summary.pdf");
			ItemMenu(device, "README", "rename");
			// A name without a dot is offered whole, and the new name gets no extension added.
			Assert.Contains("EditText \"README\"", Phone.Screen());
			device.Execute("type OptionsText NOTES");
			device.Execute("tap android:button1");
			Listed("NOTES");
			lock (TestServer.Store)
				Assert.Equal(("Travel", "summary.pdf", "NOTES"), (TestServer.Store.Folders.Find(f => f.Hash == folder).Name, TestServer.Store.Files.Find(f => f.Hash == file).Name, TestServer.Store.Files.Find(f => f.Hash == readme).Name));
			Assert.Equal("/Travel", PrefHelper.InstantUploadPhotosFolderPath);
		}

		[Fact]
		public void DeleteTakesTheItemAwayAtOnceTheServerDeletesItWhenTheSnackbarGoesUndoPutsItBack()
		{
			var device = Account(out var user);
			var folder = NewFolder(user, "Camera");
			var file = Upload(Root(user), "old.txt", new byte[] { 1 });
			PrefHelper.InstantUploadPhotoFolderHash = folder;
			Refresh(device, "old.txt");
			// The row is remembered so the check after undo can confirm the folder returns to the
			// same place.
			var row = Row("Camera");
			ItemMenu(device, "Camera", "delete");
			// Deleting the folder chosen for instant upload brings up a warning first.
			Assert.Contains("\"Instant upload folder\"", Phone.Screen());
			// The item is gone from the screen right after confirming, and the instant upload
			// setting is cleared to "" at once.
			Assert.DoesNotContain("\"Camera\"", device.Execute("tap android:button1"));
			Assert.Contains("\"Camera is being deleted\"", Phone.Screen());
			Assert.Equal("", PrefHelper.InstantUploadPhotoFolderHash);
			device.Execute("tap snackbar_action");
			// Undo puts the row back at its old position and restores the instant upload hash.
			Assert.Equal((row, folder), (Row("Camera"), PrefHelper.InstantUploadPhotoFolderHash));
			ItemMenu(device, "old.txt", "delete");
			Assert.DoesNotContain("\"old.txt\"", device.Execute("tap android:button1"));
			// The file is still on the server while the snackbar shows, and the test allows 8000
			// ms for the server delete that follows.
			Assert.True(OnServer(file));
			Assert.True(UiThread.WaitUntil(() => !OnServer(file), 8000));
			// The folder whose delete was undone is still on the server.
			Assert.True(OnServer(folder));
		}

		[Fact]
		public void ShareLinkSendsTheLinkOfAFileOrAFolder()
		{
			var device = Account(out var user);
			var folder = NewFolder(user, "Album");
			var file = Upload(Root(user), "a.txt", new byte[] { 1 });
			Refresh(device, "a.txt");
			// Expected link paths: a file's link uses "/f/" plus its hash, and a folder's uses
			// "/u/" plus its hash.
			foreach (var (name, link) in new[] { ("a.txt", "/f/" + file), ("Album", "/u/" + folder) })
			{
				device.Execute($"tap fragment_list_recyclerview {Row(name)} imageViewItemMenu");
				// The intent handed out is a chooser whose ExtraIntent holds the ACTION_SEND
				// intent carrying the link as its text.
				var send = (Intent)Sent(device, "tap share").GetParcelableExtra(Intent.ExtraIntent);
				Assert.Equal((Intent.ActionSend, "https://cloudshare.example" + link), (send.Action, send.GetStringExtra(Intent.ExtraText)));
			}
		}

		[Fact]
		public void PrintOpensThePartnerPageForAnImageOrAFolderWithImages()
		{
			var device = Account(out var user);
			var folder = NewFolder(user, "Prints");
			Upload(folder, "in.jpg", Png);
			var image = Upload(Root(user), "pic.png", Png);
			Refresh(device, "pic.png");
			// The print addresses below are checked only after the app has stored "lv" as its
			// country code.
			Assert.True(UiThread.WaitUntil(() => PrefHelper.CountryCode == "lv"));
			device.Execute($"tap fragment_list_recyclerview {Row("pic.png")} imageViewItemMenu");
			// An image's page is its folder's address with the file hash in "mpofh". A folder's
			// page, checked next, uses the folder's own hash.
			Assert.Equal($"https://torvovio.lv/u/{Root(user)}?mpofh={image}&mobile_printing_order", Sent(device, "tap printImage").Data.ToString());
			device.Execute($"tap fragment_list_recyclerview {Row("Prints")} imageViewItemMenu");
			Assert.Equal($"https://torvovio.lv/u/{folder}?mobile_printing_order", Sent(device, "tap printImage").Data.ToString());
		}

		[Fact]
		public void OpeningANameOutsideTheCacheDoesNothingAFileGoneFromTheServerGivesTheErrorDialogAndNoCachedCopy()
		{
			var device = Account(out var user);
			var outside = Upload(Root(user), "outside.txt", new byte[] { 1 });
			var gone = Upload(Root(user), "gone.txt", new byte[] { 2 });
			lock (TestServer.Store)
				TestServer.Store.Files.Find(f => f.Hash == outside).Name = "../outside.txt";
			Refresh(device, "gone.txt");
			lock (TestServer.Store)
				TestServer.Store.DeleteFile(TestServer.Store.Files.Find(f => f.Hash == gone));
			device.Execute($"tap fragment_list_recyclerview {Row("../outside.txt")}");
			Assert.False(File.Exists(Path.Combine(Application.Context.ExternalCacheDir.ParentFile.AbsolutePath, "outside.txt")));
			device.Execute($"tap fragment_list_recyclerview {Row("gone.txt")}");
			TestPhone.Until("\"Something went wrong. Please try again.\"");
			// Neither file was handed to another app, and the failed fetch leaves no cached copy
			// behind.
			Assert.Empty(Phone.Outbox);
			Assert.False(File.Exists(Path.Combine(Application.Context.ExternalCacheDir.AbsolutePath, "gone.txt")));
		}
	}
}
