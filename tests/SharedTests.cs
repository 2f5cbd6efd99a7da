/*
 * Unit tests of the shared model code, run without the phone. One parses a JSON item list into
 * Folder and File objects under a given parent, with a set of excluded hashes and a files-only
 * switch, and checks MIME guessing. The other schedules a file's deletion, undoes it, and watches
 * the folder's file count and the change events the root raises.
 */
using System.Collections.Generic;
using System.Linq;
using lv.torvovio.shared;
using Xunit;

namespace lvtorvovio.tests
{
	public class SharedTests
	{
		[Fact]
		public void ItemListParsingSkipsBadItemsExcludedHashesAndGuessesMimeTypes()
		{
			var parent = new Folder { Hash = "root", Name = "root" };
			// Four entries: a folder with a file count and the printing flag, a file stored with a
			// generic MIME type, a file with no Size, and a file whose hash a3 is excluded. Only
			// the first two are expected back.
			var json = @"[
				{""hash"":""f1"",""type"":""Folder"",""name"":""Photos"",""delete_key"":""d1"",""upload_date"":""2026-01-02 10:00:00"",""files"":3,""show_printing_order"":true},
				{""hash"":""a1"",""type"":""File"",""name"":""cat.jpg"",""delete_key"":""d2"",""upload_date"":""2026-01-03 10:00:00"",""mime_type"":""application/octet-stream"",""Size"":120},
				{""hash"":""a2"",""type"":""File"",""name"":""broken.txt"",""delete_key"":""d3"",""upload_date"":""2026-01-03 10:00:00"",""mime_type"":""text/plain""},
				{""hash"":""a3"",""type"":""File"",""name"":""gone.txt"",""delete_key"":""d4"",""upload_date"":""2026-01-03 10:00:00"",""mime_type"":""text/plain"",""Size"":1}
			]";

			var items = ApiController.ParseJsonitemList(json, parent, new HashSet<string> { "a3" });

			Assert.Equal(new[] { "Photos", "cat.jpg" }, items.Select(i => i.Name));
			var folder = Assert.IsType<Folder>(items[0]);
			Assert.True(folder.ContainsImages);
			Assert.Equal(3, folder.FileCount);
			var file = Assert.IsType<File>(items[1]);
			// The generic stored type gives way to one guessed from the .jpg extension.
			Assert.Equal("image/jpeg", file.MimeType);
			Assert.Equal(120, file.Size);
			Assert.Same(parent, file.Parent);

			// With excludeFiles only the folder is left, and with a null exclusion set nothing
			// else is dropped.
			Assert.Single(ApiController.ParseJsonitemList(json, parent, null, excludeFiles: true));
			Assert.Empty(ApiController.ParseJsonitemList("not json", parent));
			Assert.Equal("application/octet-stream", MimeTypeMap.GetMimeType("noextension"));
		}

		[Fact]
		public void DeletingAFileLowersItsFolderCountAndUndoRestoresIt()
		{
			var root = new Folder { Hash = "root" };
			var folder = new Folder { Hash = "f", Parent = root, FileCount = 2 };
			var file = new File { Hash = "a", Parent = folder };
			var changed = new List<Item>();
			root.ItemChanged += (s, item) => changed.Add(item);

			file.ScheduleForDeletion();
			Assert.Equal(1, folder.FileCount);
			file.CancelDeletion();
			Assert.Equal(2, folder.FileCount);
			// The root's handler receives the folder, not the file, once for the deletion and once
			// for the undo.
			Assert.Equal(new Item[] { folder, folder }, changed);
		}
	}
}
