/*
 * SQLite row for a synced folder that records its local path, its remote folder hash and the hash
 * of its remote parent; all three text columns are required.
 */
using SQLite;

namespace lv.torvovio.shared.models {
	public class SyncFolder : IDatabaseObject {
		[PrimaryKey, NotNull, AutoIncrement]
		public int ID { get; set; }
		[NotNull]
		public string Path { get; set; }
		[NotNull]
		public string FolderHash { get; set; }
		[NotNull]
		public string ParentHash { get; set; }

		public SyncFolder() { }

		public SyncFolder(string path, string folderHash, string parentHash) {
			this.Path = path;
			this.FolderHash = folderHash;
			this.ParentHash = parentHash;
		}
	}
}
