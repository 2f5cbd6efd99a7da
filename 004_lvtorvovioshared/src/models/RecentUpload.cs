/*
 * Stores a File as a SQLite row with its own auto-increment key. The [Ignore] overrides only
 * forward to the base members, so parent, list position, delete key and upload-failure flag do not
 * become columns. The copy constructor copies FullName directly, so the stored row keeps its path
 * without a parent link.
 */
using SQLite;
using lv.torvovio.shared;

namespace lv.torvovio.shared.models {
	public class RecentUpload : File, IDatabaseObject {

		[PrimaryKey, AutoIncrement]
		public int ID { get; set; }
		[Ignore]
		public override Folder Parent {
			get {
				return base.Parent;
			}

			set {
				base.Parent = value;
			}
		}
		[Ignore]
		public override int ListPosition {
			get {
				return base.ListPosition;
			}

			set {
				base.ListPosition = value;
			}
		}
		[Ignore]
		public override string DeleteKey {
			get {
				return base.DeleteKey;
			}

			set {
				base.DeleteKey = value;
			}
		}
		[Ignore]
		public override bool FailedToUpload {
			get {
				return base.FailedToUpload;
			}

			set {
				base.FailedToUpload = value;
			}
		}

		public RecentUpload () { }

		public RecentUpload (File file) {
			this.FullName = file.FullName;
			this.MimeType = file.MimeType;
			this.Size = file.Size;
			this.UploadDate = file.UploadDate;
			this.Name = file.Name;
			this.Hash = file.Hash;
		}
	}

}
