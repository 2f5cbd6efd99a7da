/*
 * SQLite row linking a local path to the hash of a folder; both columns are required.
 */
using SQLite;

namespace lv.torvovio.shared.models {
	public class AutoUploadItem : IDatabaseObject {
		[PrimaryKey, AutoIncrement]
		public int ID { get; set; }
		[NotNull]
		public string Path { get; set; }
		[NotNull]
		public string FolderHash { get; set; }

		public AutoUploadItem() { }

		public AutoUploadItem( string path, string folderHash ) { this.Path = path; this.FolderHash = folderHash; }
	}
}
