/*
 * Checks how the app lists and handles the account's remote folders and the phone's own storage.
 * It covers rows with their icons, dates and sizes, opening folders and going back, refreshing,
 * searching, sorting, the navigation drawer and a print entry that depends on the account's
 * country. Most tests build a fixed tree straight into TestServer.Store with Account, Add and Put
 * while the app is closed, then start the app again so it lists that tree. Names reads the shown
 * item names from the screen text in screen order, and the search and sort tests compare them with
 * expected lists. Every access to the Store takes a lock on it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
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
	public class BrowseTests
	{
		/// <summary>
		/// The text that an empty folder's list shows.
		/// </summary>
		const string Empty = "There is nothing here yet";

		/// <summary>
		/// A logged-in account holding Alpha (with the empty folder Gamma and data.bin) and four files of other kinds and
		/// days; the app started again onto it (after `between`, run while the app is closed), its root listed.
		/// </summary>
		static Device Account(out string name, Action between = null)
		{
			// The app is quit before the Store is changed, so the restart loads the new tree.
			TestPhone.LoggedIn(out name).Execute("quit");
			var root = Folder(name, null);
			var alpha = Add(name, root, "Alpha");
			Add(name, alpha, "Gamma");
			Put(alpha, "data.bin", "application/octet-stream", 5000, 0);
			// Sizes and ages set the expected orders. By size the root files run notes.txt 12,
			// photo.png 98, report.pdf 300 and Movie.mp4 120000 bytes. By age notes.txt is the
			// oldest, at 4 days, and report.pdf the newest, at 1 day.
			Put(root, "notes.txt", "text/plain", 12, 4);
			Put(root, "photo.png", "image/png", 98, 3);
			Put(root, "Movie.mp4", "video/mp4", 120000, 2);
			Put(root, "report.pdf", "application/pdf", 300, 1);
			between?.Invoke();
			var device = TestPhone.Start(Phone.DataDir);
			// Waiting for report.pdf makes sure the root listing is on screen before the test
			// acts.
			TestPhone.Until("report.pdf");
			return device;
		}

		// The hash of the owner's folder of that name (the root for null).
		static string Folder(string owner, string name)
		{
			lock (TestServer.Store)
				return name == null ? TestServer.Store.Accounts.Find(a => a.Name == owner).RootHash : TestServer.Store.Folders.Find(f => f.Owner == owner && f.Name == name).Hash;
		}

		static string Add(string owner, string parent, string name)
		{
			lock (TestServer.Store)
				return TestServer.Store.AddFolder(name, parent, owner, null).Hash;
		}

		static void Put(string folder, string name, string mimeType, int size, int daysOld)
		{
			var store = TestServer.Store;
			lock (store)
			{
				var file = new RemoteFile { Hash = Store.NewId(), Name = name, Folder = folder, DeleteKey = Store.NewId(), MimeType = mimeType, Size = size, Uploaded = DateTime.Now.AddDays(-daysOld) };
				// Writes size zero bytes under the Store's files folder, named by the entry's
				// hash, so the entry has content of its stated size. Uploaded is set daysOld days
				// back, which gives the row's Updated date and its place in the date order.
				File.WriteAllBytes(store.FilePath(file.Hash), new byte[size]);
				store.Files.Add(file);
			}
		}

		/// <summary>
		/// Only the quoted text after textViewItemName is captured, in screen order, so the sort
		/// header and other rows' text are not counted.
		/// </summary>
		static string[] Names() => Regex.Matches(Phone.Screen(), "textViewItemName TextView \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();

		/// <summary>
		/// Waits up to 5000 ms for the text to leave the screen, and otherwise fails with that text
		/// in the message.
		/// </summary>
		static void Gone(string text) => Assert.True(UiThread.WaitUntil(() => !Phone.Screen().Contains(text), 5000), "still shown: " + text);

		/// <summary>
		/// The icon, name and description must follow one another with only whitespace between
		/// them, so each description is checked against its own row. Name and description are
		/// escaped so that dots in file names match literally.
		/// </summary>
		static void HasRow(string screen, string icon, string name, string description) =>
			Assert.Matches("image:" + icon + "\\s+textViewItemName TextView \"" + Regex.Escape(name) + "\"\\s+textViewItemDescription TextView \"" + Regex.Escape(description) + "\"", screen);

		/// <summary>
		/// Uses the current culture's short date, the form in which the rows' Updated dates are
		/// expected.
		/// </summary>
		static string Day(int daysOld) => DateTime.Now.AddDays(-daysOld).ToString("d");

		// How many handlers the services' static events that a folder's list subscribes to hold.
		static int[] Handlers() => new[] { (typeof(FolderSyncService), "FolderCreated"), (typeof(UploadService), "FileEnqueued"), (typeof(UploadService), "SyncFolderCreated") }
			.Select(e => TestPhone.Handlers(e.Item1, e.Item2).Length).ToArray();

		/// <summary>
		/// The between step leaves a cache file, a last cache clear 25 hours back, and two recent
		/// uploads 25 and 23 hours old. The start must delete the cache file and drop only the
		/// upload older than a day, leaving new.txt.
		/// </summary>
		[Fact]
		public void StartShowsTheRootFolderAndClearsTheDayOldCacheAndUploads()
		{
			string cached = null;
			Account(out _, () =>
			{
				cached = Path.Combine(Application.Context.ExternalCacheDir.AbsolutePath, "old.bin");
				File.WriteAllText(cached, "x");
				PrefHelper.LastCacheClearTime = DateTime.UtcNow.AddHours(-25);
				using (var db = new DatabaseConnection())
				{
					db.SaveItem(new RecentUpload { Name = "old.txt", UploadDate = DateTime.Now.AddHours(-25) });
					db.SaveItem(new RecentUpload { Name = "new.txt", UploadDate = DateTime.Now.AddHours(-23) });
				}
			});
			// Waiting for a bitmap image means photo.png's 64x64 preview has loaded before the
			// rows are checked.
			var screen = TestPhone.Until("image:bitmap");
			Assert.StartsWith("MainActivity", screen);
			Assert.Contains("toolbar Toolbar logo:ic_action_home_remote [drawer]", screen);
			Assert.Contains("fab FloatingActionButton", screen);
			// Files: 1 counts only data.bin, not the folder Gamma.
			HasRow(screen, "blank", "Alpha", "Updated " + Day(0) + " Files: 1");
			HasRow(screen, "textfile", "notes.txt", "Updated " + Day(4) + " Size: 12 B");
			HasRow(screen, "bitmap 64x64", "photo.png", "Updated " + Day(3) + " Size: 98 B");
			// 120000 bytes divided by 1024 is about 117.2, shown as 117 KB, while 12, 98 and 300
			// bytes stay in bytes.
			HasRow(screen, "video", "Movie.mp4", "Updated " + Day(2) + " Size: 117 KB");
			HasRow(screen, "pdf", "report.pdf", "Updated " + Day(1) + " Size: 300 B");
			Assert.True(UiThread.WaitUntil(() => !File.Exists(cached), 5000));
			using (var db = new DatabaseConnection())
				Assert.True(UiThread.WaitUntil(() => db.Items<RecentUpload>().Select(u => u.Name).SequenceEqual(new[] { "new.txt" }), 5000));
		}

		[Fact]
		public void TappingAFolderOpensItUnderItsNameAndBackAndUpReturn()
		{
			var device = Account(out _);
			// Counted before any folder is opened, so the final comparison shows that entering and
			// leaving Alpha and Gamma leaves no extra handlers on the services' static events.
			var handlers = Handlers();
			// With no sort chosen, row 0 of the root is the folder Alpha, and row 0 of Alpha is
			// Gamma.
			device.Execute("tap fragment_list_recyclerview 0");
			var screen = TestPhone.Until("data.bin");
			Assert.StartsWith("MainActivity \"Alpha\"", screen);
			Assert.Contains("toolbar Toolbar [up]", screen);
			device.Execute("tap fragment_list_recyclerview 0");
			Assert.StartsWith("MainActivity \"Gamma\"", TestPhone.Until(Empty));
			device.Execute("up");
			Assert.StartsWith("MainActivity \"Alpha\"", TestPhone.Until("data.bin"));
			device.Execute("back");
			Assert.Contains("report.pdf", TestPhone.Until("toolbar Toolbar logo:ic_action_home_remote [drawer]"));
			Assert.Equal(handlers, Handlers());
			// Back at the root the toolbar shows the drawer, so up opens the drawer instead of
			// leaving.
			device.Execute("up");
			Assert.Contains("[drawer open]", Phone.Screen());
		}

		/// <summary>
		/// late.txt and later.txt are put into Gamma on the server while it is open, so they appear
		/// only after the pull refresh and the menu refresh respectively. Offline, refreshing gives
		/// the no-connection snackbar, and tapping the first row still opens Alpha with its
		/// listing.
		/// </summary>
		[Fact]
		public void PullingAndTheRefreshMenuReloadTheFolderAndOfflineTheySayThereIsNoConnection()
		{
			var device = Account(out var name);
			device.Execute("tap fragment_list_recyclerview 0");
			TestPhone.Until("data.bin");
			device.Execute("tap fragment_list_recyclerview 0");
			TestPhone.Until(Empty);
			Put(Folder(name, "Gamma"), "late.txt", "text/plain", 1, 0);
			device.Execute("tap fragment_list_swiperefreshlayout");
			TestPhone.Until("late.txt");
			Gone(Empty);
			Put(Folder(name, "Gamma"), "later.txt", "text/plain", 1, 0);
			device.Execute("menu action_refresh");
			TestPhone.Until("later.txt");
			device.Execute("back");
			TestPhone.Until("data.bin");
			device.Execute("network off");
			device.Execute("menu action_refresh");
			TestPhone.Until("snackbar_text TextView \"No internet connection\"");
			device.Execute("tap fragment_list_recyclerview 0");
			// The screen is read while still offline, and the network is restored before the
			// assertions, so a failure does not leave the phone offline.
			var screen = Phone.Screen();
			device.Execute("network on");
			Assert.StartsWith("MainActivity \"Alpha\"", screen);
			Assert.Contains("data.bin", screen);
		}

		[Fact]
		public void SearchFiltersTheShownFolderByNameIgnoringCaseAndClearingShowsAllAgain()
		{
			var device = Account(out _);
			// P ignores case: Alpha and Movie.mp4 both contain p, while notes.txt has none and is
			// left out. An empty search shows all five rows again.
			device.Execute("type search_src_text P");
			Assert.Equal(new[] { "Alpha", "photo.png", "Movie.mp4", "report.pdf" }, Names());
			device.Execute("type search_src_text");
			Assert.Equal(new[] { "Alpha", "notes.txt", "photo.png", "Movie.mp4", "report.pdf" }, Names());
			device.Execute("tap fragment_list_recyclerview 0");
			TestPhone.Until("data.bin");
			// Inside Alpha, DATA matches data.bin but not Gamma.
			device.Execute("type search_src_text DATA");
			Assert.Equal(new[] { "data.bin" }, Names());
		}

		/// <summary>
		/// Ascending size puts the folder first, then the files at 12, 98, 300 and 120000 bytes.
		/// Once a sort is chosen, row 0 is the order header rather than Alpha, and tapping it
		/// reverses the whole list, folder included. The dialog then shows Size checked, a search
		/// with no match empties the list, and clearing the search brings back the reversed order.
		/// </summary>
		[Fact]
		public void TheSortDialogOrdersBySizeAndTheHeaderTurnsTheOrderAround()
		{
			var device = Account(out _);
			device.Execute("menu action_orderby");
			device.Execute("tap Size");
			Assert.Contains("textViewOrderBy TextView \"Size\"", Phone.Screen());
			Assert.Equal(new[] { "Alpha", "notes.txt", "photo.png", "report.pdf", "Movie.mp4" }, Names());
			device.Execute("tap fragment_list_recyclerview 0");
			Assert.Equal(new[] { "Movie.mp4", "report.pdf", "photo.png", "notes.txt", "Alpha" }, Names());
			Assert.Matches("CheckBox \"Size\" \\[x\\]", device.Execute("menu action_orderby"));
			device.Execute("back");
			device.Execute("type search_src_text zzz");
			Assert.Empty(Names());
			device.Execute("type search_src_text");
			Assert.Equal(new[] { "Movie.mp4", "report.pdf", "photo.png", "notes.txt", "Alpha" }, Names());
		}

		/// <summary>
		/// By date the files run from the 4-day-old one to the 1-day-old one, and Alpha, made when
		/// the tree was built, comes last. By kind the folder leads and the files follow their MIME
		/// types in order: application/pdf, image/png, text/plain, video/mp4. After Name and a tap
		/// on the header the order is reversed, and searching O keeps that order while leaving out
		/// Alpha, which has no o.
		/// </summary>
		[Fact]
		public void DateNameAndKindOrderTheRowsAndTheOrderOutlastsASearch()
		{
			var device = Account(out _);
			device.Execute("menu action_orderby");
			device.Execute("tap Date uploaded");
			Assert.Equal(new[] { "notes.txt", "photo.png", "Movie.mp4", "report.pdf", "Alpha" }, Names());
			device.Execute("menu action_orderby");
			device.Execute("tap Kind");
			Assert.Equal(new[] { "Alpha", "report.pdf", "photo.png", "notes.txt", "Movie.mp4" }, Names());
			device.Execute("menu action_orderby");
			device.Execute("tap Name");
			device.Execute("tap fragment_list_recyclerview 0");
			device.Execute("type search_src_text O");
			Assert.Equal(new[] { "report.pdf", "photo.png", "notes.txt", "Movie.mp4" }, Names());
			device.Execute("type search_src_text");
			Assert.Equal(new[] { "report.pdf", "photo.png", "notes.txt", "Movie.mp4", "Alpha" }, Names());
		}

		/// <summary>
		/// The write-us entry must put a SENDTO intent with a mailto address and a fixed subject
		/// into the phone's Outbox. The phone's files list is titled Phone and has no floating
		/// button; switching back to the remote files list brings the button back.
		/// </summary>
		[Fact]
		public void TheDrawerLeadsToMailSettingsAndThePhonesFilesAndBack()
		{
			var device = TestPhone.LoggedIn(out _);
			device.Execute("up");
			device.Execute("tap nav_writeUs");
			var mail = Phone.Outbox.Last();
			Assert.Equal(Intent.ActionSendto, mail.Action);
			Assert.Equal("mailto:support%40cloudshare.example", mail.Data.ToString());
			Assert.Equal("Android app feedback", mail.GetStringExtra(Intent.ExtraSubject));
			device.Execute("up");
			device.Execute("tap nav_preferences");
			TestPhone.Until("PrefActivity \"Settings\"");
			device.Execute("back");
			device.Execute("up");
			device.Execute("tap nav_localFiles");
			Assert.Contains("toolbar Toolbar [drawer]", TestPhone.Until("MainActivity \"Phone\""));
			Assert.DoesNotContain("fab FloatingActionButton", Phone.Screen());
			device.Execute("up");
			device.Execute("tap nav_remoteFiles");
			Assert.Contains("fab FloatingActionButton", TestPhone.Until("logo:ic_action_home_remote [drawer]"));
		}

		/// <summary>
		/// Pictures named after the user are written into the server's avatars and backgrounds
		/// folders, which Store.Load creates. The first restart must fetch them and set
		/// PrefHelper.AvatarPath, and the second start shows the header with the round avatar. The
		/// saved background must hold exactly the bytes given to the server, and tapping the title
		/// must send a view intent for the profile link.
		/// </summary>
		[Fact]
		public void TheDrawerHeaderShowsTheAccountAndItsPicturesFromTheServer()
		{
			TestPhone.LoggedIn(out var name);
			byte[] avatar = { 0x89, (byte)'P', 1, 2 }, background = { 0x89, (byte)'P', 3, 4, 5 };
			File.WriteAllBytes(Path.Combine(TestServer.DataDir, "avatars", name + ".jpg"), avatar);
			File.WriteAllBytes(Path.Combine(TestServer.DataDir, "backgrounds", name + ".jpg"), background);
			TestPhone.Start(Phone.DataDir);
			Assert.True(UiThread.WaitUntil(() => PrefHelper.AvatarPath != "", 5000));
			var device = TestPhone.Start(Phone.DataDir);
			device.Execute("up");
			var screen = TestPhone.Until("drawer_image ImageView image:RoundedDrawable");
			var profile = "https://cloudshare.example/profile/" + name;
			Assert.Contains("drawer_title TextView \"" + profile + "\"", screen);
			Assert.Contains("drawer_description TextView \"" + name + "@example.com\"", screen);
			var shown = Path.Combine(Application.Context.GetExternalFilesDir("Image").AbsolutePath, Resource.String.backgroundImage + ".jpg");
			Assert.True(UiThread.WaitUntil(() => File.Exists(shown) && File.ReadAllBytes(shown).SequenceEqual(background), 5000));
			device.Execute("tap drawer_title");
			Assert.True(UiThread.WaitUntil(() => Phone.Outbox.Any(i => i.Action == Intent.ActionView && i.Data.ToString() == profile), 5000));
		}

		/// <summary>
		/// DCIM holds only the folder Camera, so it shows Files: 0. It is the only path saved as a
		/// SyncFolder, by its canonical path, so it alone may carry the sync icon. Documents is
		/// tapped by its index in Names, so the test does not assume where the phone lists it.
		/// Tapping notes.txt must send a view intent with its file URI and the text/plain type.
		/// </summary>
		[Fact]
		public void ThePhonesStorageIsListedWithSyncedFoldersMarkedAndAFileOpensInAViewer()
		{
			var device = TestPhone.LoggedIn(out _);
			var sd = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
			Directory.CreateDirectory(Path.Combine(sd, "DCIM", "Camera"));
			Directory.CreateDirectory(Path.Combine(sd, "Documents"));
			File.WriteAllText(Path.Combine(sd, "Documents", "notes.txt"), "hello");
			using (var db = new DatabaseConnection())
				db.SaveItem(new SyncFolder(new Java.IO.File(Path.Combine(sd, "DCIM")).CanonicalPath, "hash", "parent"));
			device.Execute("up");
			device.Execute("tap nav_localFiles");
			var screen = TestPhone.Until("\"Documents\"");
			Assert.Matches("\"DCIM\"\\s+textViewItemDescription TextView \"Modified [^\"]* Files: 0\"\\s+imageViewSyncIcon", screen);
			Assert.DoesNotMatch("\"Documents\"\\s+textViewItemDescription TextView \"[^\"]*\"\\s+imageViewSyncIcon", screen);
			device.Execute("tap fragment_list_recyclerview " + Array.IndexOf(Names(), "Documents"));
			Assert.StartsWith("MainActivity \"Documents\"", TestPhone.Until("notes.txt"));
			device.Execute("tap fragment_list_recyclerview 0");
			var view = Phone.Outbox.Last();
			Assert.Equal(Intent.ActionView, view.Action);
			Assert.Equal("file://" + Path.Combine(sd, "Documents", "notes.txt"), view.Data.ToString());
			Assert.Equal("text/plain", view.Type);
		}

		/// <summary>
		/// Accounts get the Store's country lv, under which photo.png, row 2 after Alpha and
		/// notes.txt, offers printing. After the account's country changes on the server, the first
		/// restart only stores the log-in answer's code in PrefHelper.ApiCountryCode.
		/// PrefHelper.CountryCode takes the new code on the next start, and after that the row's
		/// menu has rename but no print entry.
		/// </summary>
		[Fact]
		public void TheCountryOfTheLogInAnswerDecidesWhetherAPhotoCanBePrinted()
		{
			var device = Account(out var name);
			Assert.True(UiThread.WaitUntil(() => PrefHelper.CountryCode == "lv", 5000));
			device.Execute("tap fragment_list_recyclerview 2 imageViewItemMenu");
			Assert.Contains("printImage TextView \"Print photos\"", Phone.Screen());
			lock (TestServer.Store)
				TestServer.Store.Accounts.Find(a => a.Name == name).CountryCode = "ee";
			TestPhone.Start(Phone.DataDir);
			Assert.True(UiThread.WaitUntil(() => PrefHelper.ApiCountryCode == "ee", 5000));
			device = TestPhone.Start(Phone.DataDir);
			Assert.True(UiThread.WaitUntil(() => PrefHelper.CountryCode == "ee", 5000));
			TestPhone.Until("photo.png");
			device.Execute("tap fragment_list_recyclerview 2 imageViewItemMenu");
			Assert.Contains("rename TextView", Phone.Screen());
			Assert.DoesNotContain("printImage", Phone.Screen());
		}
	}
}
