using System;
using Android.OS;

namespace lv.torvovio.android
{
	/// <summary>
	/// Watches one synced folder (not its subfolders) and raises SyncEvent with the folder's hash
	/// and the full path of what was created, deleted or modified in it, or of the folder itself
	/// when it is deleted.
	/// </summary>
	public class FolderObserver : FileObserver
	{
		const FileObserverEvents EVENTS = FileObserverEvents.Create | FileObserverEvents.Delete | FileObserverEvents.Modify | FileObserverEvents.DeleteSelf;

		readonly string folderHash;

		public FolderObserver(string path, string folderHash) : base(path, EVENTS)
		{
			PathToWatch = new Java.IO.File(path).CanonicalPath;
			this.folderHash = folderHash;
		}

		public string PathToWatch { get; }

		public event EventHandler<ItemEventArgs> SyncEvent;

		public override void OnEvent(FileObserverEvents e, string path)
		{
			SyncAction action;
			// The event may carry flags above the event bits, such as the one for directories.
			switch (e & FileObserverEvents.AllEvents)
			{
				case FileObserverEvents.Create: action = SyncAction.Create; break;
				case FileObserverEvents.Delete: action = SyncAction.Delete; break;
				case FileObserverEvents.Modify: action = SyncAction.Modify; break;
				case FileObserverEvents.DeleteSelf: action = SyncAction.DeleteSelf; break;
				default: return;
			}

			string localPath = action == SyncAction.DeleteSelf ? PathToWatch : System.IO.Path.Combine(PathToWatch, path);
			SyncEvent?.Invoke(this, new ItemEventArgs(folderHash, null, localPath, System.IO.Path.GetFileName(localPath), action));
		}
	}
}
