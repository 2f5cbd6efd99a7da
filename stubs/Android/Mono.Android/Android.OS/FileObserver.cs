// Stands in for Mono.Android's Android.OS.FileObserver: watches a folder (not its subfolders), events on a background thread as on Android.
using System;
using System.IO;
using Android.Runtime;

namespace Android.OS
{
	[Register("android/os/FileObserver", DoNotGenerateAcw = true)]
	public abstract class FileObserver : Java.Lang.Object
	{
		readonly string path;
		readonly FileObserverEvents mask;
		FileSystemWatcher watcher, self;

		protected FileObserver(string path, [GeneratedEnum] FileObserverEvents mask)
		{
			this.path = path;
			this.mask = mask;
		}

		// The event and the name in the folder it concerns (null for the folder itself).
		public abstract void OnEvent([GeneratedEnum] FileObserverEvents e, string path);

		void Raise(FileObserverEvents e, string name)
		{
			if ((mask & e) != 0)
				OnEvent(e, name);
		}

		// The folder's own deletion shows in its parent folder.
		public virtual void StartWatching()
		{
			if (watcher != null || !Directory.Exists(path))
				return;
			watcher = new FileSystemWatcher(path) { NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.Size };
			watcher.Created += (s, e) => Raise(FileObserverEvents.Create, e.Name);
			watcher.Changed += (s, e) => Raise(FileObserverEvents.Modify, e.Name);
			watcher.Renamed += (s, e) =>
			{
				Raise(FileObserverEvents.MovedFrom, e.OldName);
				Raise(FileObserverEvents.MovedTo, e.Name);
			};
			watcher.Deleted += (s, e) => Raise(FileObserverEvents.Delete, e.Name);
			var full = Path.GetFullPath(path).TrimEnd('/');
			self = new FileSystemWatcher(Path.GetDirectoryName(full), Path.GetFileName(full)) { NotifyFilter = NotifyFilters.DirectoryName };
			self.Deleted += (s, e) => Raise(FileObserverEvents.DeleteSelf, null);
			watcher.EnableRaisingEvents = self.EnableRaisingEvents = true;
		}

		public virtual void StopWatching()
		{
			watcher?.Dispose();
			self?.Dispose();
			watcher = self = null;
		}
	}

	[Flags]
	public enum FileObserverEvents
	{
		Modify = 2,
		MovedFrom = 64,
		MovedTo = 128,
		Create = 256,
		Delete = 512,
		DeleteSelf = 1024,
		AllEvents = 4095,
	}
}
