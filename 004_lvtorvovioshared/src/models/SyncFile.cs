/*
 * SQLite row for one synced file: its local path, target folder hash, optional file hash and last
 * sync time.
 */
using SQLite;
using System;

namespace lv.torvovio.shared.models {
	public class SyncFile : IDatabaseObject {

		[PrimaryKey, AutoIncrement, NotNull]
		public int ID { get; set; }
		[NotNull]
		public string Path { get; set; }
		[NotNull]
		public string FolderHash { get; set; }
		public string FileHash { get; set; }
		public DateTime LastSyncTime { get; set; }

		public SyncFile() {
		}
	}
}
