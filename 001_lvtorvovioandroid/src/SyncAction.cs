/*
 * The change an ItemEventArgs reports, as FolderObserver maps its file events.
 */
namespace lv.torvovio.android
{
	public enum SyncAction
	{
		None,
		Create,
		Delete,
		Modify,
		DeleteSelf
	}
}
