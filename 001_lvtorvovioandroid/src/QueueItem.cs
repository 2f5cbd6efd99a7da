using lv.torvovio.shared;
using Uri = Android.Net.Uri;

namespace lv.torvovio.android
{
	/// <summary>
	/// A file waiting in an upload queue and the Uri its bytes are read from. Two queue items are
	/// equal when their files are, so a file can be removed from a queue without its Uri.
	/// </summary>
	public class QueueItem
	{
		public QueueItem(Uri uri, UploadingFile item)
		{
			Uri = uri;
			Item = item;
		}

		public Uri Uri { get; }

		public UploadingFile Item { get; }

		public override bool Equals(object obj)
		{
			return Item != null && Item.Equals((obj as QueueItem)?.Item);
		}

		public override int GetHashCode()
		{
			return Item?.GetHashCode() ?? 0;
		}
	}
}
