/*
 * Delegate signatures for events: an item menu click with its position and view, upload or file
 * progress as a percentage, and preference-key callbacks.
 */
using Android.Views;
using lv.torvovio.shared;

namespace lv.torvovio.android
{
	public delegate void ItemMenuClickEventHandler(int position, View view);

	public delegate void UploadProgressMadeEventHandler(UploadingFile file, int percentage);

	public delegate void FileProgressListener(int percentage);

	public delegate void ActivityEndedEventHandler(string preferenceKey);

	public delegate void SetNewValuesEventHandler(string preferenceKey, string hash, string path);
}
