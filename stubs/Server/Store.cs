// Stands in for the service's database: accounts, sessions, folders and files' metadata in state.json, file bytes in files/.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace lv.torvovio.server
{
	public class Account
	{
		public string Name { get; set; }
		public string Email { get; set; }
		public string Password { get; set; }
		public string RootHash { get; set; }
		public string CameraHash { get; set; }
		public string CountryCode { get; set; }
		public string PushToken { get; set; }
		public DateTime? ResetRequested { get; set; }
	}

	public class RemoteFolder
	{
		public string Hash { get; set; }
		public string Name { get; set; }
		public string Parent { get; set; }
		public string Owner { get; set; }
		public string AddKey { get; set; }
		public string DeleteKey { get; set; }
		public string Access { get; set; }
		public bool Deleted { get; set; }
		public DateTime Created { get; set; }
	}

	public class RemoteFile
	{
		public string Hash { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string Folder { get; set; }
		public string DeleteKey { get; set; }
		public string MimeType { get; set; }
		public long Size { get; set; }
		public DateTime Uploaded { get; set; }
	}

	public class Store
	{
		public List<Account> Accounts { get; set; } = new List<Account>();
		public Dictionary<string, string> Sessions { get; set; } = new Dictionary<string, string>();
		public List<RemoteFolder> Folders { get; set; } = new List<RemoteFolder>();
		public List<RemoteFile> Files { get; set; } = new List<RemoteFile>();

		public string DataDir;
		public string CountryCode = "lv";
		public int QuotaMb = 1024;

		string StatePath => Path.Combine(DataDir, "state.json");

		public static Store Load(string dataDir)
		{
			dataDir = Path.GetFullPath(dataDir);
			foreach (var dir in new[] { "files", "avatars", "backgrounds" })
			{
				Directory.CreateDirectory(Path.Combine(dataDir, dir));
			}
			var path = Path.Combine(dataDir, "state.json");
			var store = System.IO.File.Exists(path) ? JsonSerializer.Deserialize<Store>(System.IO.File.ReadAllText(path)) : new Store();
			store.DataDir = dataDir;
			return store;
		}

		public void Save()
		{
			System.IO.File.WriteAllText(StatePath + ".tmp", JsonSerializer.Serialize(this));
			System.IO.File.Move(StatePath + ".tmp", StatePath, true);
		}

		public static string NewId() => Guid.NewGuid().ToString("N").Substring(0, 12);

		public static string HashPassword(string password) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(password)));

		public string FilePath(string hash) => Path.Combine(DataDir, "files", hash);

		public Account AddAccount(string name, string email, string password)
		{
			var account = new Account { Name = name, Email = email, Password = password, RootHash = AddFolder(name, null, name, null).Hash, CountryCode = CountryCode };
			Accounts.Add(account);
			return account;
		}

		public RemoteFolder AddFolder(string name, string parent, string owner, string access)
		{
			var folder = new RemoteFolder { Hash = NewId(), Name = name, Parent = parent, Owner = owner, AddKey = NewId(), DeleteKey = NewId(), Access = access, Created = DateTime.Now };
			Folders.Add(folder);
			return folder;
		}

		public string NewSession(Account account)
		{
			var id = Guid.NewGuid().ToString("N");
			Sessions[id] = account.Name;
			return id;
		}

		public long UsedBytes(string owner) => Files.Where(f => Folders.Find(d => d.Hash == f.Folder).Owner == owner).Sum(f => f.Size);

		public void DeleteFile(RemoteFile file)
		{
			Files.Remove(file);
			System.IO.File.Delete(FilePath(file.Hash));
		}

		/// <summary>A deleted folder is kept, marked, so that an upload into it can answer folder_deleted.</summary>
		public void DeleteFolder(RemoteFolder folder)
		{
			folder.Deleted = true;
			Files.FindAll(f => f.Folder == folder.Hash).ForEach(DeleteFile);
			Folders.FindAll(f => f.Parent == folder.Hash && !f.Deleted).ForEach(DeleteFolder);
		}
	}
}
