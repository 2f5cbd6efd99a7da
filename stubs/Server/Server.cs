// Stands in for the file-sharing service's server: every endpoint the app calls, answered from the Store.
using System.Globalization;
using System.Text.Json;
using lv.torvovio.shared;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace lv.torvovio.server
{
	public static class Server
	{
		const string IncorrectHash = "error: incorrect hash for user";

		/// <summary>Starts the server on url (port 0 picks a free one, read it from Urls) and returns it running.</summary>
		public static WebApplication Start(string url, string dataDir, string countryCode = "lv", int quotaMb = 1024)
		{
			var store = Store.Load(dataDir);
			store.CountryCode = countryCode;
			store.QuotaMb = quotaMb;

			var builder = WebApplication.CreateSlimBuilder();
			builder.Logging.AddFilter("Microsoft", LogLevel.Warning);
			builder.WebHost.UseUrls(url);
			builder.WebHost.ConfigureKestrel(k => k.Limits.MaxRequestBodySize = null);
			builder.Services.Configure<FormOptions>(o => o.MultipartBodyLengthLimit = long.MaxValue);
			builder.Services.AddSingleton(store);
			var app = builder.Build();

			app.Use(async (c, next) =>
			{
				if (c.Request.Headers.TryGetValue("API-KEY", out var key) && key != Settings.ApiKey)
				{
					c.Response.StatusCode = StatusCodes.Status403Forbidden;
					return;
				}
				await next();
			});

			Account Session(HttpContext c) =>
				c.Request.Cookies["PHPSESSID"] is string id && store.Sessions.TryGetValue(id, out var name) ? store.Accounts.Find(a => a.Name == name) : null;

			RemoteFolder Own(Account account, string hash) =>
				store.Folders.Find(f => account != null && f.Hash == hash && f.Owner == account.Name && !f.Deleted);

			string Picture(string dir, Account account) =>
				System.IO.File.Exists(Path.Combine(store.DataDir, dir, account.Name + ".jpg")) ? account.Name + ".jpg" : "";

			IResult LoggedIn(Account account, string session) => Json(new
			{
				Success = true,
				Message = "Logged in",
				SessionID = session ?? store.NewSession(account),
				UserData = new
				{
					root_upload_hash = account.RootHash,
					root_upload_key = store.Folders.Find(f => f.Hash == account.RootHash).DeleteKey,
					Email = account.Email,
					avatar_path = Picture("avatars", account),
					profile_background = Picture("backgrounds", account),
					mobile_camera_upload_hash = Own(account, account.CameraHash)?.Hash ?? "",
					UserName = account.Name,
					current_location_country_code = account.CountryCode,
				},
			});

			app.MapPost("/api/register.php", async (HttpContext c) =>
			{
				var form = await c.Request.ReadFormAsync();
				lock (store)
				{
					string name = Q(c, "user"), email = Q(c, "email");
					if (store.Accounts.Exists(a => a.Name == name || a.Email == email))
					{
						return Json(new { statuss = "error", description = "The email or user name is already registered" });
					}
					store.AddAccount(name, email, Store.HashPassword(form["pass"].ToString()));
					store.Save();
					return Json(new { statuss = "ok" });
				}
			});

			// A password comes in the body of a POST; a session or a Google sign-in in a GET.
			app.MapMethods("/api/authenticate_user.php", new[] { "GET", "POST" }, async (HttpContext c) =>
			{
				var form = c.Request.HasFormContentType ? await c.Request.ReadFormAsync() : FormCollection.Empty;
				lock (store)
				{
					string user = Q(c, "user"), email = Q(c, "google_email");
					IResult result;
					if (c.Request.Query.ContainsKey("user"))
					{
						var account = store.Accounts.Find(a => (a.Name == user || a.Email == user) && a.Password == Store.HashPassword(form["pass"].ToString()));
						result = account == null ? Failed("Incorrect user name or password") : LoggedIn(account, null);
					}
					else if (email != "")
					{
						var name = email.Split('@')[0];
						result = Q(c, "google_token") == "" ? Failed("Google sign-in was not accepted") : LoggedIn(store.Accounts.Find(a => a.Email == email)
							?? store.AddAccount(store.Accounts.Exists(a => a.Name == name) ? email : name, email, null), null);
					}
					else
					{
						var account = Session(c);
						result = account == null ? Failed("Session expired") : LoggedIn(account, c.Request.Cookies["PHPSESSID"]);
					}
					store.Save();
					return result;
				}
			});

			app.MapGet("/api/forgot_password.php", (HttpContext c) =>
			{
				lock (store)
				{
					var account = store.Accounts.Find(a => a.Email == Q(c, "email"));
					if (account == null)
					{
						return Json(new { statuss = "error", description = "The email is not registered" });
					}
					account.ResetRequested = DateTime.Now;
					store.Save();
					return Json(new { statuss = "ok" });
				}
			});

			app.MapGet("/api/get_file_list_for_upload.php", (HttpContext c) =>
			{
				lock (store)
				{
					var hash = Q(c, "hash");
					var folders = store.Folders.Where(f => f.Parent == hash && !f.Deleted).Select(f => (object)new
					{
						hash = f.Hash,
						type = "Folder",
						name = f.Name,
						delete_key = f.DeleteKey,
						upload_date = Date(f.Created),
						files = store.Files.Count(x => x.Folder == f.Hash),
						show_printing_order = store.Files.Exists(x => x.Folder == f.Hash && x.MimeType.StartsWith("image/")),
					});
					var files = store.Files.Where(x => x.Folder == hash).Select(x => (object)new
					{
						hash = x.Hash,
						type = "File",
						name = x.Name,
						delete_key = x.DeleteKey,
						upload_date = Date(x.Uploaded),
						mime_type = x.MimeType,
						Size = x.Size,
					});
					return Json(folders.Concat(files).ToList());
				}
			});

			app.MapGet("/api/get_upload_id.php", (HttpContext c) =>
			{
				lock (store)
				{
					var account = Session(c);
					var parent = Own(account, Q(c, "parent_hash"));
					if (parent == null)
					{
						return Results.Text(IncorrectHash);
					}
					var folder = store.AddFolder(Q(c, "folder_name"), parent.Hash, account.Name, c.Request.Query["access_type"]);
					if (Q(c, "photo_folder") == "true")
					{
						account.CameraHash = folder.Hash;
					}
					store.Save();
					return Json(new { FolderName = folder.Name, hash = folder.Hash, delete_key = folder.DeleteKey });
				}
			});

			app.MapGet("/api/get_upload_keys.php", (HttpContext c) =>
			{
				lock (store)
				{
					// A deleted folder's keys are still given; the upload then says folder_deleted.
					var folder = store.Folders.Find(f => f.Hash == Q(c, "hash") && f.Owner == Session(c)?.Name);
					return folder == null ? Results.Text(IncorrectHash) : Json(new { AddFileKey = folder.AddKey, DeleteKey = folder.DeleteKey });
				}
			});

			app.MapGet("/api/get_file_keys.php", (HttpContext c) =>
			{
				lock (store)
				{
					var file = FileIn(Own(Session(c), Q(c, "upload_hash")), Q(c, "file_hash"));
					return file == null ? Results.Text(IncorrectHash) : Json(new { DeleteKey = file.DeleteKey });
				}
			});

			RemoteFile FileIn(RemoteFolder folder, string hash) => store.Files.Find(x => folder != null && x.Folder == folder.Hash && x.Hash == hash);

			app.MapPost("/save_file.php", async (HttpContext c) =>
			{
				var form = await c.Request.ReadFormAsync();
				var data = form.Files["Filedata"];
				lock (store)
				{
					var folder = store.Folders.Find(f => f.Hash == Q(c, "up_id"));
					if (folder != null && folder.Deleted)
					{
						return Json(new { Result = "error", Message = "folder_deleted" });
					}
					var update = Q(c, "do") == "update";
					var file = update
						? store.Files.Find(x => x.Folder == folder?.Hash && x.Hash == form["FileHash"] && x.DeleteKey == form["FileDeleteKey"])
						: new RemoteFile { Hash = Store.NewId(), Name = data?.FileName, Folder = folder?.Hash, DeleteKey = Store.NewId() };
					if (folder == null || folder.AddKey != Q(c, "key") || data == null || file == null)
					{
						return Json(new { Result = "error", Message = "incorrect_key" });
					}
					if (store.UsedBytes(folder.Owner) - (update ? file.Size : 0) + data.Length > store.QuotaMb * 1048576L)
					{
						return Results.Text("file_size_error");
					}
					using (var stream = System.IO.File.Create(store.FilePath(file.Hash)))
					{
						data.CopyTo(stream);
					}
					file.Size = data.Length;
					file.Uploaded = DateTime.Now;
					file.MimeType = string.IsNullOrEmpty(data.ContentType) || data.ContentType == "application/octet-stream" ? MimeTypeMap.GetMimeType(file.Name) : data.ContentType;
					if (!update)
					{
						store.Files.Add(file);
					}
					store.Save();
					return Json(new { Result = "ok", FileHash = file.Hash });
				}
			});

			IResult Stored(HttpContext c, bool image)
			{
				lock (store)
				{
					var file = store.Files.Find(x => x.Hash == Q(c, "i"));
					return file == null || image && !file.MimeType.StartsWith("image/")
						? Results.NotFound()
						: Results.File(store.FilePath(file.Hash), file.MimeType, file.Name);
				}
			}
			app.MapGet("/down.php", (HttpContext c) => Stored(c, false));
			app.MapGet("/thumb_show.php", (HttpContext c) => Stored(c, true));
			app.MapGet("/thumb.php", (HttpContext c) => Stored(c, true));

			IResult Image(HttpContext c, string dir)
			{
				var path = Path.Combine(store.DataDir, dir, Path.GetFileName(Q(c, "i")));
				return System.IO.File.Exists(path) ? Results.File(path, MimeTypeMap.GetMimeType(path)) : Results.NotFound();
			}
			app.MapGet("/avatars/thumb.php", (HttpContext c) => Image(c, "avatars"));
			app.MapGet("/profile_background.php", (HttpContext c) => Image(c, "backgrounds"));

			app.MapGet("/list.php", (HttpContext c) =>
			{
				lock (store)
				{
					var folder = store.Folders.Find(f => f.Hash == Q(c, "i") && f.DeleteKey == Q(c, "k") && Q(c, "t") == "ok" && !f.Deleted);
					if (folder != null)
					{
						store.DeleteFolder(folder);
					}
					return Changed("Success", folder != null);
				}
			});

			app.MapGet("/api/delete_file.php", (HttpContext c) =>
			{
				lock (store)
				{
					var file = store.Files.Find(x => x.Hash == Q(c, "hash") && x.DeleteKey == Q(c, "del_key"));
					if (file != null)
					{
						store.DeleteFile(file);
					}
					return Changed("Success", file != null);
				}
			});

			app.MapGet("/api/get_storage_data.php", (HttpContext c) =>
			{
				lock (store)
				{
					var account = Session(c);
					return account == null
						? Json(new { success = false })
						: Json(new { success = true, data = new { used_mb = Math.Round(store.UsedBytes(account.Name) / 1048576.0, 2), quota_mb = store.QuotaMb } });
				}
			});

			app.MapPost("/api/save_notification_token.php", async (HttpContext c) =>
			{
				var form = await c.Request.ReadFormAsync();
				lock (store)
				{
					var account = Session(c);
					if (account != null)
					{
						account.PushToken = form["token"];
					}
					return Changed("success", account != null);
				}
			});

			app.MapPost("/api/change_upload.php", async (HttpContext c) =>
			{
				var form = await c.Request.ReadFormAsync();
				lock (store)
				{
					var folder = Own(Session(c), Q(c, "Hash"));
					if (folder != null)
					{
						folder.Name = form["DisplayName"];
					}
					return Changed("Success", folder != null);
				}
			});

			app.MapPost("/api/change_file.php", async (HttpContext c) =>
			{
				var form = await c.Request.ReadFormAsync();
				lock (store)
				{
					var file = FileIn(Own(Session(c), Q(c, "folder_hash")), Q(c, "file_hash"));
					if (file != null && form.ContainsKey("DisplayName"))
					{
						file.Name = form["DisplayName"];
					}
					if (file != null && form.ContainsKey("Description"))
					{
						file.Description = form["Description"];
					}
					return Changed("Success", file != null);
				}
			});

			IResult Changed(string flag, bool done)
			{
				if (done)
				{
					store.Save();
				}
				return Json(new Dictionary<string, bool> { [flag] = done });
			}

			app.StartAsync().GetAwaiter().GetResult();
			return app;
		}

		static string Q(HttpContext c, string name) => c.Request.Query[name].ToString();

		static string Date(DateTime date) => date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

		static IResult Json(object value) => Results.Text(JsonSerializer.Serialize(value), "application/json");

		static IResult Failed(string message) => Json(new { Success = false, Message = message, SessionID = (string)null });
	}
}
