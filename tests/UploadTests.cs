/*
 * End-to-end upload tests that pick, photograph or share files on the phone and follow them to the
 * test server. The helpers write files to the phone's storage and read an account's stored files
 * back as paths below its root with their text. They also tap list rows by name and take an
 * account's sessions away so the server refuses its uploads. Tests check results through Stored,
 * the notification texts and the screen dump. Locking the Store holds an upload in progress so a
 * test can act on it. Refusing returns an action that restores the sessions and must be called
 * before uploads can succeed again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Host;
using lv.torvovio.android;
using lv.torvovio.device;
using lv.torvovio.server;
using lv.torvovio.shared.DB;
using lv.torvovio.shared.models;
using Xunit;

namespace lvtorvovio.tests
{
	[Collection("phone")]
	public class UploadTests
	{
		// A file of the device's storage with the given text; its path.
		static string OnPhone(string name, string text = null)
		{
			// Parent folders are created, so names such as "docs/sub/two.txt" work. The default
			// text is the name plus " bytes", for example "c.txt bytes".
			var path = Path.Combine(Phone.Dir("sdcard").Path, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text ?? name + " bytes");
			return path;
		}

		/// <summary>
		/// Allows 30 seconds. On failure the message shows the screen dump and the notifications.
		/// </summary>
		static void Until(Func<bool> condition) => Assert.True(UiThread.WaitUntil(condition, 30000), Phone.Screen() + Notes());

		static string Notes() => string.Join("\n", Phone.Notifications);

		// The account's stored files as "folder/.../name" below its root, with their text.
		static Dictionary<string, string> Stored(string owner)
		{
			var s = TestServer.Store;
			// Walks up to the folder with no parent, which adds "". Every other folder adds its
			// name and "/", so a file a.txt in Docs under the root becomes "Docs/a.txt".
			string PathOf(RemoteFolder d) => d.Parent == null ? "" : PathOf(s.Folders.Find(p => p.Hash == d.Parent)) + d.Name + "/";
			lock (s)
				return s.Files.Select(f => (f, d: s.Folders.Find(d => d.Hash == f.Folder))).Where(x => x.d.Owner == owner)
					.ToDictionary(x => PathOf(x.d) + x.f.Name, x => File.ReadAllText(s.FilePath(x.f.Hash)));
		}

		// Taps the list row that shows the name (or the view of that row), once it is shown.
		static void Open(Device device, string name, string view = "")
		{
			var shown = "textViewItemName TextView \"" + name + "\"";
			var lines = TestPhone.Until(shown).Split('\n');
			// Takes the last line starting with "#" above the name's line and strips the '#' to
			// get the row index. An empty view taps the row itself.
			var row = lines.Take(Array.FindIndex(lines, l => l.Contains(shown))).Last(l => l.Trim().StartsWith("#")).Trim().Substring(1);
			device.Execute("tap fragment_list_recyclerview " + row + " " + view);
		}

		// Takes the account's sessions away (the server refuses its uploads) and gives them back.
		internal static Action Refusing(string user)
		{
			var s = TestServer.Store;
			lock (s)
			{
				// Sessions maps each key to an account name. Every key of this user is removed,
				// and the returned action puts the same keys back, so the app's session works
				// again.
				var taken = s.Sessions.Where(p => p.Value == user).ToList();
				taken.ForEach(p => s.Sessions.Remove(p.Key));
				return () => { lock (s) taken.ForEach(p => s.Sessions[p.Key] = p.Value); };
			}
		}

		// A logged-in device inside a new folder "Docs" of the account's root.
		static Device InFolder(out string user)
		{
			var device = TestPhone.LoggedIn(out string name);
			var s = TestServer.Store;
			lock (s)
				s.AddFolder("Docs", s.Accounts.Find(a => a.Name == name).RootHash, name, null);
			user = name;
			device.Execute("menu action_refresh");
			Open(device, "Docs");
			TestPhone.Until("MainActivity \"Docs\"");
			TestPhone.Until("There is nothing here yet");
			return device;
		}

		static void Pick(Device device, params string[] paths)
		{
			device.Execute("tap fab");
			device.Execute("tap buttonBottomSheetAddFile");
			// Answers the file picker with the given paths.
			device.Execute("answer " + string.Join(" ", paths));
		}

		[Fact]
		public void PickedFilesAtTheRootGoToAFolderNamedAfterTheFirstAndInsideAFolderThere()
		{
			var device = TestPhone.LoggedIn(out string user);
			Pick(device, OnPhone("a.txt"), OnPhone("b.txt"));
			// Two files picked at the root go into a new folder named after the first one,
			// "a.txt". The test also waits for the toolbar's uploads icon to go, so the next pick
			// starts a new run.
			Until(() => Stored(user).Count == 2 && Notes().StartsWith("Upload completed") && !Phone.Screen().Contains("action_currentDownloads MenuItemView"));
			Open(device, "a.txt");
			Pick(device, OnPhone("c.txt"));
			Until(() => Stored(user).Count == 3);
			// The file picked inside the opened folder a.txt lands beside the first two.
			Assert.Equal(new[] { "a.txt/a.txt", "a.txt/b.txt", "a.txt/c.txt" }, Stored(user).Keys.OrderBy(k => k));
			Assert.Equal("c.txt bytes", Stored(user)["a.txt/c.txt"]);
			TestPhone.Until("\"b.txt\"");
		}

		[Fact]
		public void PhotoAtTheRootGoesToTheNamedPhotoFolderKeptOrDeletedAsTheSettingSays()
		{
			var device = TestPhone.LoggedIn(out string user);
			var photo = OnPhone("shot.jpg", "jpeg");
			device.Execute("tap fab");
			device.Execute("tap buttonBottomSheetTakePhoto");
			device.Execute("answer " + photo);
			// The first photo at the root asks for a folder name, and the photo is kept in the
			// phone's Pictures folder.
			TestPhone.Until("folderName TextInputLayout");
			device.Execute("type folderName Camera");
			device.Execute("tap android:button1");
			Until(() => Stored(user).Count == 1);
			var pictures = Path.Combine(Phone.DataDir, "sdcard", "Pictures", "contoso");
			Assert.Equal("jpeg", Stored(user).Single(f => f.Key.StartsWith("Camera/IMG_")).Value);
			Assert.Single(Directory.GetFiles(pictures));

			device.Execute("tap nav_preferences");
			device.Execute("tap pref_save_photos_new");
			device.Execute("tap header_switch");
			device.Execute("back");
			device.Execute("back");
			TestPhone.Until("drawer_layout");
			// A second's pause, then a cancelled camera answer before the real photo.
			Thread.Sleep(1000);
			device.Execute("tap fab");
			device.Execute("tap buttonBottomSheetTakePhoto");
			device.Execute("answer cancel");
			Thread.Sleep(1000); // photos are named by the second
			device.Execute("tap fab");
			device.Execute("tap buttonBottomSheetTakePhoto");
			device.Execute("answer " + photo);
			// With the switch turned, the second photo is stored but no second copy is kept in
			// Pictures.
			Until(() => Stored(user).Count == 2 && Directory.GetFiles(pictures).Length == 1);
			// Without a new dialog, the second photo also goes into Camera.
			Assert.All(Stored(user).Keys, k => Assert.StartsWith("Camera/", k));
			TestPhone.Until("MainActivity \"Camera\"");
		}

		[Fact]
		public void WhileAFileUploadsItsProgressAndTheToolbarIconShowThenTheSummary()
		{
			var device = InFolder(out string user);
			Monitor.Enter(TestServer.Store);
			try
			{
				Pick(device, OnPhone("slow.txt"));
				// Held by the lock, the upload shows 0/100 progress and the toolbar shows the
				// uploads icon.
				Until(() => Notes() == "Uploading: slow.txt [0/100] (Cancel)" && Phone.Screen().Contains("action_currentDownloads MenuItemView"));
			}
			finally
			{
				Monitor.Exit(TestServer.Store);
			}
			Until(() => Notes() == "Upload completed: 1/1 file | slow.txt");
			Until(() => !Phone.Screen().Contains("action_currentDownloads MenuItemView"));
		}

		[Fact]
		public void AFilePastTheQuotaGivesTheFileSizeNoticeAndAFileGoneTheNotFoundMessage()
		{
			var device = InFolder(out string user);
			var s = TestServer.Store;
			lock (s)
				s.Files.Add(new RemoteFile { Hash = Store.NewId(), Name = "huge", Folder = s.Accounts.Find(a => a.Name == user).RootHash, Size = s.QuotaMb * 1048576L });
			Pick(device, OnPhone("over.txt"));
			Until(() => Notes().Contains("File too big to sync") && Notes().Contains("Upload completed") && Phone.Screen().Contains("Upload failed"));
			// This path was never written, so picking it gives the not-found message.
			Pick(device, Path.Combine(Phone.DataDir, "sdcard", "gone.txt"));
			TestPhone.Until("gone.txt was not found");
			lock (s)
				s.Files.RemoveAll(f => f.Name == "huge");
			// With the filler gone, nothing of the account is stored, so over.txt never arrived.
			Assert.Empty(Stored(user));
		}

		[Fact]
		public void OneUploadIsCancelledFromItsMenuAndTheRestFromTheNotification()
		{
			var device = InFolder(out string user);
			Monitor.Enter(TestServer.Store);
			try
			{
				Pick(device, OnPhone("one.txt"), OnPhone("two.txt"), OnPhone("three.txt"));
				Until(() => Notes().StartsWith("Uploading: one.txt"));
				// three.txt is cancelled from its row menu while one.txt is held by the lock.
				Open(device, "three.txt", "imageViewItemMenu");
				device.Execute("tap cancelUpload");
				Until(() => !Phone.Screen().Contains("\"three.txt\""));
				device.Execute("menu action_currentDownloads");
				device.Execute("back");
				// The notification's Cancel action stops whatever remains, so the summary counts 0
				// files.
				device.Execute("tap notification 0 Cancel");
			}
			finally
			{
				Monitor.Exit(TestServer.Store);
			}
			Until(() => Notes() == "Upload cancelled: 0 files");
			TestPhone.Until("There is nothing here yet");
			Assert.Empty(Stored(user));
		}

		[Fact]
		public void AnUploadTheServerRefusesIsRetriedByTappingItAndFromTheNotification()
		{
			var device = InFolder(out string user);
			var giveBack = Refusing(user);
			Pick(device, OnPhone("first.txt"));
			// The refused upload ends with "0 files" and Retry and Cancel actions, and its row
			// shows Upload failed.
			Until(() => Notes() == "Upload completed: 0 files (Retry, Cancel)" && Phone.Screen().Contains("Upload failed"));
			giveBack();
			// Tapping the failed row retries it once the sessions are back.
			Open(device, "first.txt");
			Until(() => Notes() == "Upload completed: 1/1 file | first.txt");

			giveBack = Refusing(user);
			Pick(device, OnPhone("second.txt"));
			Until(() => Notes().EndsWith("(Retry, Cancel)"));
			giveBack();
			device.Execute("tap notification 0 Retry");
			Until(() => Stored(user).Keys.OrderBy(k => k).SequenceEqual(new[] { "Docs/first.txt", "Docs/second.txt" }));
		}

		[Fact]
		public void AFailedUploadTappedWhileTheRestStillUploadIsTriedAgainInThatRun()
		{
			var device = InFolder(out string user);
			var s = TestServer.Store;
			lock (s)
				s.Files.Add(new RemoteFile { Hash = Store.NewId(), Name = "huge", Folder = s.Accounts.Find(a => a.Name == user).RootHash, Size = s.QuotaMb * 1048576L - 50 });
			var tapped = new ManualResetEventSlim();
			// The handler blocks whoever raises the upload error, for at most 10 seconds, until
			// tapped is set. The run is therefore still going when big.txt's row is tapped.
			EventHandler<lv.torvovio.shared.UploadingFile> waitForTap = (sender, file) => tapped.Wait(10000);
			UploadService.FileUploadError += waitForTap;
			try
			{
				Pick(device, OnPhone("big.txt", new string('x', 100)), OnPhone("b.txt"), OnPhone("c.txt"));
				TestPhone.Until("Upload failed");
				Open(device, "big.txt");
			}
			finally
			{
				// The handler is released and removed in finally, so a failed step cannot leave
				// uploads blocked.
				tapped.Set();
				UploadService.FileUploadError -= waitForTap;
			}
			// big.txt, tried again in the same run, still exceeds the quota, so two of three files
			// complete.
			Until(() => Notes().StartsWith("Upload completed: 2/3 files") && Phone.Screen().Contains("Upload failed"));
			lock (s)
				Assert.Equal(new[] { "b.txt", "c.txt", "huge" }, s.Files.Where(f => f.Folder != null && s.Folders.Find(d => d.Hash == f.Folder).Owner == user).Select(f => f.Name).OrderBy(n => n));
		}

		[Fact]
		public void FilesLeftWhenTheNetworkWentAwayGoOnFromTheNotificationsContinueAction()
		{
			var device = InFolder(out string user);
			Monitor.Enter(TestServer.Store);
			try
			{
				Pick(device, OnPhone("before.txt"), OnPhone("after.txt"));
				Until(() => Notes().StartsWith("Uploading: before.txt"));
				// The network is cut while before.txt is held by the lock.
				device.Execute("network off");
			}
			finally
			{
				Monitor.Exit(TestServer.Store);
			}
			// Both files are left waiting, 0/2, with a Retry action.
			Until(() => Notes() == "Waiting for a network connection: 0/2 files (Retry)");
			device.Execute("network on");
			device.Execute("tap notification 0 Retry");
			Until(() => Notes() == "Upload completed: 2/2 files | after.txt | before.txt");
			Assert.Equal(2, Stored(user).Count);
		}

		[Fact]
		public void RecentUploadsShowFullPathsOpenAFileClearAndForgetRowsOlderThanADay()
		{
			var device = InFolder(out string user);
			Pick(device, OnPhone("done.txt"));
			Until(() => Notes().StartsWith("Upload completed"));
			device.Execute("tap notification 0");
			TestPhone.Until("\"/Docs/done.txt\"");
			device.Execute("tap fragment_list_recyclerview 0");
			// Opening the row sends a view intent whose file path ends with "_done.txt".
			Assert.True(UiThread.WaitUntil(() => Phone.Outbox.Any(i => i.Action == Intent.ActionView && i.Data.Path.EndsWith("_done.txt"))));
			device.Execute("back");
			device.Execute("menu action_currentDownloads");
			TestPhone.Until("\"/Docs/done.txt\"");
			device.Execute("menu action_clear");
			TestPhone.Until("There is nothing here yet");

			using (var db = new DatabaseConnection())
			{
				Assert.Empty(db.Items<RecentUpload>());
				// Rows written directly, 25 and 23 hours old.
				db.SaveItem(new RecentUpload { Name = "old.txt", FullName = "/old.txt", UploadDate = DateTime.Now.AddHours(-25) });
				db.SaveItem(new RecentUpload { Name = "new.txt", FullName = "/new.txt", UploadDate = DateTime.Now.AddHours(-23) });
			}
			// Restarting on the same data folder leaves one row, so only the one older than a day
			// is forgotten.
			device = TestPhone.Start(Phone.DataDir);
			Until(() => { using (var db = new DatabaseConnection()) return db.Items<RecentUpload>().Count() == 1; });
			device.Execute("menu action_currentDownloads");
			var screen = TestPhone.Until("\"/new.txt\"");
			Assert.DoesNotContain("old.txt", screen);
		}

		[Fact]
		public void RecentUploadsOfOneNameInTwoFoldersOpenEachItsOwnFile()
		{
			var device = InFolder(out string user);
			Pick(device, OnPhone("same.txt", "in Docs"));
			Until(() => Stored(user).ContainsKey("Docs/same.txt"));
			device.Execute("back");
			// Back at the root, the second same.txt goes into a new folder named after it.
			Pick(device, OnPhone("same.txt", "at the root"));
			Until(() => Stored(user).ContainsKey("same.txt/same.txt") && Notes().StartsWith("Upload completed"));
			device.Execute("menu action_currentDownloads");
			TestPhone.Until("\"/Docs/same.txt\"");
			string Opened(int row)
			{
				// Counts the outbox before tapping, waits for a new intent, then reads the file
				// that intent points to.
				int sent = Phone.Outbox.Count;
				device.Execute("tap fragment_list_recyclerview " + row);
				Until(() => Phone.Outbox.Count > sent);
				return File.ReadAllText(Phone.Outbox.Last().Data.Path);
			}
			// Row 0 is the later upload, from the root, and each row opens its own file.
			Assert.Equal(new[] { "at the root", "in Docs" }, new[] { Opened(0), Opened(1) });
		}

		[Fact]
		public void FilesSharedInFromAnotherAppOrTheLocalBrowserUploadToTheChosenOrANewFolder()
		{
			var device = TestPhone.LoggedIn(out string user);
			// A file shared in from another app opens ShareActivity, where a new folder In is made
			// and chosen.
			device.Execute("send " + OnPhone("shared.txt"));
			TestPhone.Until("ShareActivity");
			device.Execute("tap fab");
			device.Execute("type create_folder_edit_text In");
			device.Execute("tap create_folder_button");
			Open(device, "In");
			TestPhone.Until("There is nothing here yet");
			device.Execute("menu upload");
			Until(() => Stored(user).ContainsKey("In/shared.txt"));
			TestPhone.Until("drawer_layout");

			device.Execute("send " + OnPhone("x.txt") + " " + OnPhone("y.txt"));
			TestPhone.Until("\"In\"");
			device.Execute("menu upload");
			// Two files shared in are uploaded with no folder opened, so they go into a new folder
			// named after the first, "x.txt".
			Until(() => Stored(user).ContainsKey("x.txt/y.txt"));

			OnPhone("docs/one.txt");
			OnPhone("docs/sub/two.txt");
			TestPhone.Until("drawer_layout");
			device.Execute("tap nav_localFiles");
			Open(device, "docs", "imageViewItemMenu");
			device.Execute("tap itemMenu_uploadItem");
			Open(device, "In");
			device.Execute("menu upload");
			// A folder uploaded from the local browser keeps its subtree under the chosen folder.
			Until(() => Stored(user).ContainsKey("In/docs/sub/two.txt") && Stored(user).ContainsKey("In/docs/one.txt"));
		}

		[Fact]
		public void ASharedFileWithNoOneLoggedInShowsTheStartScreen()
		{
			var device = TestPhone.Start();
			device.Execute("send " + OnPhone("alone.txt"));
			// With no one logged in, ShareActivity hands over to the start screen.
			Assert.Equal(new[] { "ShareActivity", "FirstActivity" }, Phone.Activities.TakeLast(2).Select(a => a.GetType().Name));
		}
	}
}
