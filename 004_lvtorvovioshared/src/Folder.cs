/*
 * Represents a remote folder that can list its children through the API, serialize itself to JSON
 * and read itself back, and pass change notices up the tree. GetChildrenAsync and Subfolders fetch
 * the same list by hash and differ only in the final flag passed to the parser. ToJson writes
 * name, hash, delete key, file count and upload date. FromJson rebuilds a folder from those keys.
 * Synced and ContainsImages are not written, so a folder read back has both set to false.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using Newtonsoft.Json.Linq;
using lv.torvovio.shared.models;

namespace lv.torvovio.shared {
	public class Folder : Item {
		public event EventHandler<Item> ItemChanged;

		public virtual int FileCount { get; set; }
		public bool Synced { get; set; }
		public bool ContainsImages { get; set; }

		public async Task<List<Item>> GetChildrenAsync (string PHPSESSID, HashSet<string> exclude = null) {
			var json = await ApiController.GetItemListAsync (this.Hash);
			return ApiController.ParseJsonitemList (json, this, exclude, false);
		}

		public async Task<List<Item>> Subfolders (string PHPSESSID, HashSet<string> exclude = null) {
			var json = await ApiController.GetItemListAsync (this.Hash);
			return ApiController.ParseJsonitemList (json, this, exclude, true);
		}

		/// <summary>
		/// The date is written with DateTime.ToString and read with DateTime.Parse, both using the
		/// current culture.
		/// </summary>
		public JObject ToJson () {
			return new JObject {
				["name"] = Name,
				["hash"] = Hash,
				["deleteKey"] = DeleteKey,
				["fileCount"] = FileCount,
				["uploadDate"] = UploadDate.ToString ()
			};
		}

		/// <summary>
		/// A missing key makes the indexer return null and the following ToString call throw; a
		/// non-numeric fileCount makes int.Parse throw.
		/// </summary>
		public static Folder FromJson(string jsonString) {
			var o = JObject.Parse (jsonString);
			FolderBuilder folderBuilder = new FolderBuilder();
			return folderBuilder
				.Name (o ["name"].ToString ())
				.Hash (o ["hash"].ToString ())
				.DeleteKey (o ["deleteKey"].ToString ())
				.FileCount (int.Parse (o ["fileCount"].ToString ()))
				.UploadDate (DateTime.Parse (o ["uploadDate"].ToString ()))
				.Build ();
		}

		/// <summary>
		/// Raises ItemChanged with this folder as sender and the changed child as the argument; it
		/// does nothing when no handler is attached.
		/// </summary>
		public void ChildItemChanged (Item changedItem) {
			if(ItemChanged != null)
				ItemChanged(this,changedItem);
		}

		public override string ToString () {
			return string.Format ("[Folder: Name={0}, FileCount={1}, UploadDate={2}]", Name, FileCount, UploadDate.ToString ());
		}
	}
}

namespace lv.torvovio.shared.models {
	public class FolderBuilder : FolderBuilder<FolderBuilder, Folder> {
	}

	public class FolderBuilder<T, P> : ItemBuilder<T, P> where T : FolderBuilder<T, P>
		where P : Folder, new() {

		public T FileCount(int count) {
			obj.FileCount = count;
			return _this;
		}

		public T Synced(bool synced) {
			obj.Synced = synced;
			return _this;
		}

		public T ContainsImages(bool containsImages) {
			obj.ContainsImages = containsImages;
			return _this;
		}

	}
}
