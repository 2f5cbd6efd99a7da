/*
 * End-to-end tests of folder sync, which drive the app on the in-process phone against the shared
 * test server. Most tests begin with SyncedDocs. It logs in a new account, writes a small tree on
 * the phone's storage and turns sync on from the local browser. A test then changes files, the
 * network or a setting, and polls with Until until the server's Store, the app's SQLite sync
 * tables or the screen dump shows the expected state. Server state is read under a lock on the
 * Store. Holding that lock with Monitor.Enter keeps an upload waiting while the test acts on it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Host;
using lv.torvovio.android;
using lv.torvovio.device;
using lv.torvovio.server;
using lv.torvovio.shared.models;
using SQLite;
using Xunit;

namespace lvtorvovio.tests
{
	[Collection("phone")]
	public class SyncTests
	{
		/// <summary>
		/// Gives the full path of a file in the phone's emulated sdcard inside the device's data
		/// folder. The sync rows hold paths in this same form, so assertions compare them directly.
		/// </summary>
		static string Sd(string path) => Path.Combine(Phone.DataDir, "sdcard", path);

		/// <summary>
		/// Polls for up to 15 seconds while the UI thread runs. On failure the message names the
		/// goal and appends the current screen dump.
		/// </summary>
		static void Until(Func<bool> condition, string what) => Assert.True(UiThread.WaitUntil(condition, 15000), "never: " + what + "\n" + Phone.Screen());

		/// <summary>
		/// Gives the first live folder with that name under that parent hash, or null; folders
		/// marked Deleted are passed over.
		/// </summary>
		static RemoteFolder Remote(string name, string parent)
		{
			lock (TestServer.Store)
				return TestServer.Store.Folders.FirstOrDefault(f => f.Name == name && f.Parent == parent && !f.Deleted);
		}

		/// <summary>
		/// No deleted flag is checked here, so tests that wait for a deletion expect the file to
		/// leave Store.Files.
		/// </summary>
		static RemoteFile RemoteFile(string name, string folder)
		{
			lock (TestServer.Store)
				return TestServer.Store.Files.FirstOrDefault(f => f.Name == name && f.Folder == folder);
		}

		/// <summary>The server writes a file under its lock.</summary>
		static string Content(RemoteFile file)
		{
			lock (TestServer.Store)
				return File.ReadAllText(TestServer.Store.FilePath(file.Hash));
		}

		/// <summary>Read through a connection of its own: the app's shared-cache connections would find their tables locked by it.</summary>
		static string[] Rows<T>(Func<T, string> path) where T : new()
		{
			// Opens the app's database file read-only on every call, so each poll inside Until
			// sees the rows as they are now.
			using (var db = new SQLiteConnection(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "database.db3"), SQLiteOpenFlags.ReadOnly))
				return db.Table<T>().ToList().Select(path).ToArray();
		}

		/// <summary>The screen text of the list row that shows the name.</summary>
		static string Row(string name)
		{
			// Each list row in the dump begins with '#' and its index. Take "#2\n textViewItemName
			// TextView \"Docs\"\n imageViewSyncIcon #3…". The method slices from the '#' before
			// the name to the next '#', giving "#2…imageViewSyncIcon ". With no later '#', it
			// slices to the end of the dump.
			var screen = Phone.Screen();
			int at = screen.IndexOf("textViewItemName TextView \"" + name + "\"");
			if (at < 0)
				return null;
			int end = screen.IndexOf('#', at);
			return screen.Substring(screen.LastIndexOf('#', at), (end < 0 ? screen.Length : end) - screen.LastIndexOf('#', at));
		}

		static void RowMenu(Device device, string name, string item)
		{
			TestPhone.Until("textViewItemName TextView \"" + name + "\"");
			var row = Row(name);
			// The text between '#' and the first line break is the row index, for example "2",
			// which addresses that row's menu icon in the recycler view.
			device.Execute("tap fragment_list_recyclerview " + row.Substring(1, row.IndexOf('\n') - 1) + " imageViewItemMenu");
			device.Execute("tap " + item);
		}

		/// <summary>Logged in, with sdcard/Docs (a.txt, Sub/b.txt) synced from the local browser and its files uploaded.</summary>
		static Device SyncedDocs(out RemoteFolder docs)
		{
			var device = TestPhone.LoggedIn(out _);
			// FolderSyncService.Running outlives the last test's phone in this process, so MainActivity may not have started
			// the service as it does in a new process; started here, it does not watch each folder twice.
			Phone.Foreground.StartService(new Intent(Phone.Foreground, typeof(FolderSyncService)));
			Directory.CreateDirectory(Sd("Docs/Sub"));
			File.WriteAllText(Sd("Docs/a.txt"), "hello\n");
			File.WriteAllText(Sd("Docs/Sub/b.txt"), "world\n");
			device.Execute("tap nav_localFiles");
			RowMenu(device, "Docs", "itemMenu_syncFolder");
			RemoteFolder found = null;
			// Waits for the server's Docs folder under the account root and for two SyncFile rows,
			// one each for a.txt and Sub/b.txt. The lambda assigns found, which hands the folder
			// out.
			Until(() => (found = Remote("Docs", PrefHelper.RootHash)) != null && Rows<SyncFile>(f => f.Path).Length == 2, "Docs synced");
			docs = found;
			return device;
		}

		[Fact]
		public void TurningSyncOnMakesTheRemoteTreeUploadsItsFilesRecordsAndMarksTheFolder()
		{
			SyncedDocs(out var docs);

			var sub = Remote("Sub", docs.Hash);
			Assert.Equal("hello\n", Content(RemoteFile("a.txt", docs.Hash)));
			Assert.NotNull(RemoteFile("b.txt", sub.Hash));
			// Ordinal sorting makes the order of the rows fixed, and the Docs path sorts before
			// Docs/Sub.
			Assert.Equal(new[] { Sd("Docs") + " " + docs.Hash, Sd("Docs/Sub") + " " + sub.Hash }, Rows<SyncFolder>(f => f.Path + " " + f.FolderHash).Order(StringComparer.Ordinal));
			// The local browser's Docs row carries the sync mark.
			Assert.Contains("imageViewSyncIcon", Row("Docs"));
		}

		[Fact]
		public void InAWatchedFolderNewChangedAndDeletedFilesAndSubfoldersReachTheServer()
		{
			SyncedDocs(out var docs);

			File.WriteAllText(Sd("Docs/n.txt"), "new\n");
			// The new file counts as done once its SyncFile row appears, before the next change
			// starts.
			Until(() => Rows<SyncFile>(f => f.Path).Contains(Sd("Docs/n.txt")), "new file uploaded");
			File.AppendAllText(Sd("Docs/a.txt"), "more\n");
			var a = RemoteFile("a.txt", docs.Hash);
			Until(() => Content(a) == "hello\nmore\n", "changed file sent");
			File.Delete(Sd("Docs/n.txt"));
			Until(() => RemoteFile("n.txt", docs.Hash) == null, "deleted file deleted on the server");
			bool watched = false;
			// Subscribing before the folder is made ensures the FolderCreated event for Docs/New
			// is not missed. The handler stays on the static event after this test.
			FolderSyncService.FolderCreated += (s, e) => watched |= e.LocalPath == Sd("Docs/New");
			Directory.CreateDirectory(Sd("Docs/New"));
			Until(() => watched && Rows<SyncFolder>(f => f.Path).Contains(Sd("Docs/New")), "new subfolder made remotely and watched");
			File.WriteAllText(Sd("Docs/New/x.txt"), "x\n");
			Until(() => RemoteFile("x.txt", Remote("New", docs.Hash).Hash) != null, "file of the new subfolder uploaded into it");
			Directory.Delete(Sd("Docs/Sub"), true);
			// Deleting the Sub folder on the phone drops its SyncFolder row.
			Until(() => !Rows<SyncFolder>(f => f.Path).Contains(Sd("Docs/Sub")), "deleted subfolder no longer synced");
		}

		[Fact]
		public void AFileOfAWatchedFolderCancelledWhileAnotherWaitsLeavesTheOtherRecordedAsSynced()
		{
			var device = SyncedDocs(out var docs);
			device.Execute("tap nav_remoteFiles");
			TestPhone.Until("\"Docs\"");
			// Opens Docs in the remote browser, so files being uploaded into it show there as
			// rows.
			device.Execute("tap fragment_list_recyclerview " + Row("Docs").Substring(1, Row("Docs").IndexOf('\n') - 1));
			TestPhone.Until("\"a.txt\"");
			// While the test holds the Store lock, the server cannot store n.txt. n.txt stays
			// waiting while m.txt is queued and then cancelled from its row menu.
			Monitor.Enter(TestServer.Store);
			try
			{
				File.WriteAllText(Sd("Docs/n.txt"), "n\n");
				TestPhone.Until("\"n.txt\"");
				File.WriteAllText(Sd("Docs/m.txt"), "m\n");
				RowMenu(device, "m.txt", "cancelUpload");
			}
			finally
			{
				Monitor.Exit(TestServer.Store);
			}
			// After the release, n.txt must finish and keep its SyncFile row, while the cancelled
			// m.txt never reaches the server.
			Until(() => RemoteFile("n.txt", docs.Hash) != null && !UploadService.UploadInProgress, "the other uploaded");
			Assert.Contains(Sd("Docs/n.txt"), Rows<SyncFile>(f => f.Path));
			Assert.Null(RemoteFile("m.txt", docs.Hash));
		}

		[Fact]
		public void ReturningNetworkAfterFiveMinutesAndSyncNowBringInWhatChangedUnwatched()
		{
			var device = SyncedDocs(out var docs);
			var a = RemoteFile("a.txt", docs.Hash);

			device.Execute("network off");
			File.WriteAllText(Sd("Docs/n.txt"), "new\n");
			File.AppendAllText(Sd("Docs/a.txt"), "more\n");
			Directory.CreateDirectory(Sd("Docs/New"));
			// With the network off, a second passes and nothing reaches the server.
			UiThread.Wait(1000);
			Assert.Null(RemoteFile("n.txt", docs.Hash));
			var before = DateTime.UtcNow;
			device.Execute("network wifi");
			// Back on wifi, the new file, the appended text and the new subfolder all arrive, and
			// LastSyncTime is stamped no earlier than the moment the network returned.
			Until(() => RemoteFile("n.txt", docs.Hash) != null && Content(a) == "hello\nmore\n" && Remote("New", docs.Hash) != null, "synced on the network's return");
			Assert.True(PrefHelper.LastSyncTime >= before);

			device.Execute("network off");
			File.WriteAllText(Sd("Docs/m.txt"), "m\n");
			UiThread.Wait(1000);
			device.Execute("network wifi");
			UiThread.Wait(1000);
			// A second return, about a second after the first, brings nothing in, so m.txt waits
			// for Sync now.
			Assert.Null(RemoteFile("m.txt", docs.Hash));
			// These Uploaded stamps must be the same after Sync now, which shows it resent neither
			// unchanged file.
			var sent = new[] { a.Uploaded, RemoteFile("n.txt", docs.Hash).Uploaded };
			device.Execute("tap nav_preferences");
			device.Execute("tap pref_sync_now");
			TestPhone.Until("Sync started");
			TestPhone.Until("Sync finished");
			Until(() => RemoteFile("m.txt", docs.Hash) != null, "synced now");
			Assert.Equal(sent, new[] { a.Uploaded, RemoteFile("n.txt", docs.Hash).Uploaded });
		}

		[Fact]
		public void AChangeRefusedAsPastTheQuotaIsSentAgainBySyncNow()
		{
			var device = SyncedDocs(out var docs);
			var a = RemoteFile("a.txt", docs.Hash);
			var s = TestServer.Store;
			// A server file the size of the whole quota, QuotaMb × 1048576 bytes, fills the
			// account, so the change to a.txt is refused.
			var huge = new RemoteFile { Hash = Store.NewId(), Name = "huge", Folder = docs.Hash, Size = s.QuotaMb * 1048576L };
			lock (s)
				s.Files.Add(huge);
			File.AppendAllText(Sd("Docs/a.txt"), "more\n");
			UiThread.Wait(1000);
			// Quiet(500) means no request has run for half a second, so the refused attempt is
			// over.
			Until(() => TestServer.Quiet(500), "the change refused");
			lock (s)
				s.Files.Remove(huge);
			Assert.Equal("hello\n", Content(a));
			device.Execute("tap nav_preferences");
			device.Execute("tap pref_sync_now");
			Until(() => Content(a) == "hello\nmore\n", "sent again");
		}

		[Fact]
		public void TurningSyncOffInTheLocalBrowserStopsWatchingDropsTheRowsAndTheMark()
		{
			var device = SyncedDocs(out var docs);

			// The same menu entry toggles sync, so this turns it off.
			RowMenu(device, "Docs", "itemMenu_syncFolder");
			Until(() => Rows<SyncFolder>(f => f.Path).Length == 0 && Rows<SyncFile>(f => f.Path).Length == 0, "rows gone");
			Assert.DoesNotContain("imageViewSyncIcon", Row("Docs"));
			File.WriteAllText(Sd("Docs/late.txt"), "late\n");
			UiThread.Wait(1000);
			Assert.Null(RemoteFile("late.txt", docs.Hash));

			RowMenu(device, "Docs", "itemMenu_syncFolder");
			// Turning sync on again uploads late.txt, giving three SyncFile rows. The counts
			// below, two files in Docs (a.txt and late.txt) and one in Sub, show that a.txt and
			// b.txt were not uploaded twice.
			Until(() => RemoteFile("late.txt", docs.Hash) != null && Rows<SyncFile>(f => f.Path).Length == 3, "on again");
			var sub = Remote("Sub", docs.Hash).Hash;
			lock (TestServer.Store)
				Assert.Equal(new[] { 2, 1 }, new[] { docs.Hash, sub }.Select(h => TestServer.Store.Files.Count(f => f.Folder == h)));
			// b.txt's row is linked to the file already on the server.
			Assert.Contains(RemoteFile("b.txt", sub).Hash, Rows<SyncFile>(f => f.FileHash));
		}

		[Fact]
		public void TheSyncedFoldersScreenAndTheRemoteItemMenuTurnSyncOffToo()
		{
			var device = SyncedDocs(out _);

			device.Execute("tap nav_preferences");
			device.Execute("tap pref_synced_folders");
			// Taps the Sub entry on the synced-folders screen and confirms the dialog with
			// button1.
			device.Execute("tap " + Sd("Docs/Sub"));
			device.Execute("tap android:button1");
			Until(() => Rows<SyncFolder>(f => f.Path).SequenceEqual(new[] { Sd("Docs") }) && !Phone.Screen().Contains(Sd("Docs/Sub")), "Sub off");
			device.Execute("back");
			device.Execute("back");
			device.Execute("tap nav_remoteFiles");
			// In the remote browser, the item menu's disableSync turns off sync for the whole Docs
			// tree.
			RowMenu(device, "Docs", "disableSync");
			Until(() => Rows<SyncFolder>(f => f.Path).Length == 0 && !Row("Docs").Contains("imageViewSyncIcon"), "Docs off");
		}

		[Fact]
		public void TurningSyncOffForAFolderKeepsASyncedSiblingWhoseNameStartsTheSame()
		{
			var device = TestPhone.LoggedIn(out _);
			Phone.Foreground.StartService(new Intent(Phone.Foreground, typeof(FolderSyncService)));
			foreach (var name in new[] { "Docs", "Docs2" })
			{
				Directory.CreateDirectory(Sd(name));
				File.WriteAllText(Sd(name + "/a.txt"), "a\n");
			}
			device.Execute("tap nav_localFiles");
			RowMenu(device, "Docs", "itemMenu_syncFolder");
			// Quiet(500) lets the Docs upload end before Docs2 is turned on.
			Until(() => Rows<SyncFile>(f => f.Path).Length == 1 && TestServer.Quiet(500), "Docs synced");
			RowMenu(device, "Docs2", "itemMenu_syncFolder");
			RemoteFolder docs2 = null;
			Until(() => (docs2 = Remote("Docs2", PrefHelper.RootHash)) != null && Rows<SyncFile>(f => f.Path).Length == 2, "Docs2 synced");

			RowMenu(device, "Docs", "itemMenu_syncFolder");
			Until(() => !Rows<SyncFolder>(f => f.Path).Contains(Sd("Docs")), "Docs off");
			// Sd("Docs2") begins with Sd("Docs"), so this checks that only the rows of Docs itself
			// and below it were removed.
			Assert.Equal(new[] { Sd("Docs2"), Sd("Docs2/a.txt") }, Rows<SyncFolder>(f => f.Path).Concat(Rows<SyncFile>(f => f.Path)));
			File.WriteAllText(Sd("Docs2/d.txt"), "d\n");
			Until(() => RemoteFile("d.txt", docs2.Hash) != null, "Docs2 still watched");
		}

		[Fact]
		public void TheServiceStoppedAndStartedAgainSendsANewFileOnce()
		{
			SyncedDocs(out var docs);
			var service = new Intent(Phone.Foreground, typeof(FolderSyncService));
			Phone.Foreground.StopService(service);
			// FolderSyncService.Running is static and shows whether the service is up.
			Until(() => !FolderSyncService.Running, "service stopped");
			Phone.Foreground.StartService(service);
			Until(() => FolderSyncService.Running, "service started again");

			File.WriteAllText(Sd("Docs/n.txt"), "new\n");
			Until(() => RemoteFile("n.txt", docs.Hash) != null, "new file uploaded");
			UiThread.Wait(1000);
			// Assert.Single with a value needs exactly one row equal to n.txt's path. The second
			// of waiting gives any second watcher time to record it again.
			Assert.Single(Rows<SyncFile>(f => f.Path), Sd("Docs/n.txt"));
		}

		[Fact]
		public void DeletingALocalFolderWaitsForTheSnackbarAndUndoKeepsIt()
		{
			var device = TestPhone.LoggedIn(out _);
			Directory.CreateDirectory(Sd("Junk/In"));
			File.WriteAllText(Sd("Junk/In/j.txt"), "j\n");
			device.Execute("tap nav_localFiles");

			RowMenu(device, "Junk", "itemMenu_remove");
			// Confirming the dialog removes the row at once and shows a snackbar with an undo
			// action.
			var screen = device.Execute("tap android:button1");
			Assert.Contains("Junk was removed from the phone", screen);
			Assert.Null(Row("Junk"));
			// Undo brings the row back, and the files were never touched.
			device.Execute("tap snackbar_action");
			Assert.NotNull(Row("Junk"));
			Assert.True(File.Exists(Sd("Junk/In/j.txt")));

			RowMenu(device, "Junk", "itemMenu_remove");
			device.Execute("tap android:button1");
			// Right after the second confirmation the folder is still on disk. It goes only once
			// the snackbar is dismissed.
			Assert.True(Directory.Exists(Sd("Junk")));
			Until(() => !Directory.Exists(Sd("Junk")), "deleted once the snackbar went");
			Assert.Null(Row("Junk"));
		}
	}
}
