/*
 * A file being uploaded that carries a progress percentage and an Id taken from a static counter.
 * Ids are assigned in construction order within the process and start at 0.
 */
namespace lv.torvovio.shared {
	public class UploadingFile : File {
		private readonly uint id;
		private static uint LastUsedId = 0;

		public UploadingFile () {
			id = LastUsedId++;
		}

		public virtual int Percentage { get; set; }

		public uint Id {
			get {
				return id;
			}
		}
	}
}

namespace lv.torvovio.shared.models {
	public class UploadingFileBuilder : UploadingFileBuilder<UploadingFileBuilder, UploadingFile> {
	}

	public class UploadingFileBuilder<T, P> : FileBuilder<T, P> where T : UploadingFileBuilder<T, P>
		where P : UploadingFile, new() {

		public T Percentage(int percentage) {
			obj.Percentage = percentage;
			return _this;
		}
	}
}
