/*
 * Exception for a failed folder creation that keeps the folder name and its intended parent in
 * private fields.
 */
using System;
using lv.torvovio.shared;

namespace lv.torvovio.shared {
	public class FolderNotCreatedException : Exception {
		private readonly string folderName;
		private readonly Folder parent;

		public FolderNotCreatedException (string message, Exception inner, Folder parent, string folderName) : base (message, inner)
		{
			this.folderName = folderName;
			this.parent = parent;
		}
	}
}
