/*
 * Base type for files and folders. It keeps the name, hash, delete key, upload date and parent
 * link, derives a slash-separated path from the parent chain, adjusts the parent's file count when
 * a file is marked for deletion or unmarked, sends delete requests to the web service and recovers
 * a lost hash by name. Equality is by hash when both items have one, and by reference otherwise.
 * The generic builder sets these shared fields.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace lv.torvovio.shared {
	public class Item : IEquatable<Item> {
		public virtual int ListPosition { get; set; }
		public virtual string Name { get; set; }
		public virtual string Hash { get; set; }
		public virtual string DeleteKey { get; set; }
		public virtual DateTime UploadDate { get; set; }
		public virtual Folder Parent { get; set; }
		private string fullname;
		public virtual string FullName {
			get {
				// The path is built once and cached. For example, "a.jpg" in "pics" inside "root"
				// gives "root/pics/a.jpg". Renaming or moving the item later does not change the
				// cached value unless FullName is set again.
				if (String.IsNullOrEmpty(fullname)) {
					fullname = Name;
					Folder tmp_folder = Parent;
					while (tmp_folder != null) {
						fullname = tmp_folder.Name + @"/" + fullname;
						tmp_folder = tmp_folder.Parent;
					}
				}
				return fullname;
			}
			set {
				fullname = value;
			}
		}

		public virtual string[] FullNameparts {
			get {
				return FullName.Split('/');
			}
		}

		public override string ToString () {
			return string.Format ("[Item: Name={0}, UploadDate={1}]", Name, UploadDate.ToString ());
		}

		public void ScheduleForDeletion () {
			// Only files change counts. Parent must be non-null, because FileCount is read before
			// the null-conditional notify. The grandparent is then told that the parent changed.
			if (this is File) {
				Parent.FileCount--;
				Parent?.Parent?.ChildItemChanged (Parent);
			}
		}

		public void CancelDeletion () {
			if (this is File) {
				Parent.FileCount++;
				Parent?.Parent?.ChildItemChanged (Parent);
			}
		}

		public async Task<bool> DeleteAsync (string PHPSESSID) {
			// No request is sent without both the hash and the delete key.
			if (String.IsNullOrEmpty (Hash) || String.IsNullOrEmpty (DeleteKey)) {
				return false;
			}

			try {
				String result;
				if (this is Folder) {
					result = await WebServiceController.MakeGetRequestAsync (ApiUrls.DeleteFolder (Hash, DeleteKey), PHPSESSID);
				} else {
					result = await WebServiceController.MakeGetRequestAsync (ApiUrls.DeleteFile (Hash, DeleteKey), PHPSESSID);
				}
				// The response body is not checked, so true means only that the request finished
				// without throwing; any exception gives false.
				return true;

			} catch (Exception e) {
				return false;
			}
		}

		/// <summary>
		/// Items equal by hash share the hash's code; items without a hash are equal only to themselves.
		/// </summary>
		public override int GetHashCode () {
			return Hash != null ? Hash.GetHashCode () : base.GetHashCode ();
		}

		public override bool Equals (object obj) {
			return Equals (obj as Item);
		}

		public bool Equals (Item other) {
			if (other == null) {
				return false;
			}
			// Two items with the same non-null hash are equal even if they are different objects.
			if (this.Hash != null && other.Hash != null && this.Hash == other.Hash) {
				return true;
			}
			return ReferenceEquals (this, other);
		}

		public async Task<bool> FindHashAsync (string PHPSESSID) {
			if (Parent == null) {
				return false;
			}
			List<Item> children = await Parent.GetChildrenAsync (PHPSESSID);
			// The first child with the same name wins, and only its hash is copied.
			foreach (Item item in children) {
				if (item.Name == this.Name) {
					this.Hash = item.Hash;
					return true;
				}
			}
			return false;
		}
	}
}

namespace lv.torvovio.shared.models {
	public class ItemBuilder : ItemBuilder<ItemBuilder, Item> {
		
	}

	/// <summary>
	/// The setters write to the object under construction and return the concrete builder type for
	/// chaining.
	/// </summary>
	public class ItemBuilder<T, P> : BuilderBase<T, P> where T : ItemBuilder<T, P> 
		where P : Item, new() {

		public T Name(string name) {
			obj.Name = name;
			return _this;
		}

		public T Hash(string hash) {
			obj.Hash = hash;
			return _this;
		}

		public T DeleteKey(string delKey) {
			obj.DeleteKey = delKey;
			return _this;
		}

		public T UploadDate(DateTime dateTime) {
			obj.UploadDate = dateTime;
			return _this;
		}

		public T Parent(Folder parent) {
			obj.Parent = parent;
			return _this;
		}

		public T FullName(string fullName) {
			obj.FullName = fullName;
			return _this;
		}
	}
}
