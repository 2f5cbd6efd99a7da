/*
 * Describes an uploaded file by its MIME type and byte size. SizeString turns the size into a
 * short label for display. CompleteFileInfoAsync asks the API for a missing delete key using the
 * parent folder's hash and stamps the upload date. The generic builder adds fluent setters for the
 * two file fields.
 */
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using Newtonsoft.Json;
using System.Threading.Tasks;
using SQLite;


namespace lv.torvovio.shared {
	public class File : Item {

		public File () {}

		public virtual string MimeType { get; set; }
		public virtual long Size { get; set; }
		public string SizeString {
			get {
				int order = 0;
				long len = Size;

				// Integer division drops the remainder at each step: 1536 bytes shows as "1 KB",
				// and 5,000,000 becomes 4882 and then 4, giving "4 MB".
				while (len >= 1024) {
					order++;
					len = len / 1024;
				}
				String unit;
				switch (order) {
				case 0: unit = @"B"; break;
				case 1: unit = @"KB"; break;
				case 2: unit = @"MB"; break;
				case 3: unit = @"GB"; break;
				case 4: unit = @"TB"; break;
				default: unit = @"PB"; break;
				}
				return string.Format ("{0} {1}", len, unit);
			}
		}

		public bool NeedsInfo {
			get {
				// True while either the hash or the delete key is still missing.
				return string.IsNullOrEmpty (Hash) || string.IsNullOrEmpty (DeleteKey);
			}
		}

		public virtual bool FailedToUpload { get; set; }

		public async Task CompleteFileInfoAsync (string PHPSESSID) {
			// Parent must be set here, since its Hash is read to build the request.
			if (string.IsNullOrEmpty (DeleteKey)) {

				DeleteKey = await ApiController.GetFileDeleteKey (Parent.Hash, Hash, PHPSESSID);
			}

			// The date is reset to the local time on every call, even when no key was fetched.
			UploadDate = DateTime.Now;
		}

		public override string ToString () {
			return string.Format ("[File: Name={0}, MimeType={1}, Size={2}]", Name, MimeType, SizeString);

		}
	}
}

namespace lv.torvovio.shared.models {
	public class FileBuilder : FileBuilder<FileBuilder, File> {
	}

	/// <summary>
	/// T is the concrete builder, so each setter returns that type and calls can be chained across
	/// inherited builders.
	/// </summary>
	public class FileBuilder<T, P> : ItemBuilder<T, P> where T : FileBuilder<T, P>
		where P : File, new() {

		public T MimeType(string mimeType) {
			obj.MimeType = mimeType;
			return _this;
		}

		public T Size(long size) {
			obj.Size = size;
			return _this;
		}

	}
}
