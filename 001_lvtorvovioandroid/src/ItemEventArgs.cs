using System;

namespace lv.torvovio.android
{
	/// <summary>
	/// A remote item and its local path, as reported by the sync and upload services.
	/// </summary>
	public class ItemEventArgs : EventArgs
	{
		public ItemEventArgs(string itemHash, string parentHash, string localPath, string name, SyncAction action)
		{
			ItemHash = itemHash;
			ParentHash = parentHash;
			LocalPath = localPath;
			Name = name;
			Action = action;
		}

		public string ItemHash { get; }

		public string ParentHash { get; }

		public string LocalPath { get; }

		public string Name { get; }

		public SyncAction Action { get; }
	}
}
