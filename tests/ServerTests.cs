/*
 * Calls the test server straight through the app's AuthController and ApiController client methods
 * and a raw HttpClient, without the phone. The class has no collection attribute, so these tests
 * are not serialized with the "phone" tests. Each test registers new accounts with random emails,
 * so runs don't collide over existing accounts.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using lv.torvovio.server;
using lv.torvovio.shared;
using Newtonsoft.Json.Linq;
using Xunit;

namespace lvtorvovio.tests
{
	public class ServerTests
	{
		/// <summary>
		/// One client is shared by every request in the class.
		/// </summary>
		static readonly HttpClient http = new HttpClient();

		static async Task<(string session, Folder root)> NewAccountAsync(string password = "secret1")
		{
			// The first ten characters of a GUID's digit string make each email unique.
			var email = Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";
			// Registration only goes ahead when the server address is the local loopback one.
			Assert.StartsWith("http://127.0.0.1:", TestServer.Url);
			Assert.Equal("ok", JObject.Parse(await AuthController.AttemtRegisterAsync(password, email))["statuss"].ToString());
			var login = JObject.Parse(await AuthController.AttempLoginAsync(email, password));
			Assert.True((bool)login["Success"]);
			var data = login["UserData"];
			// The root folder is built from the login reply: "root_upload_hash" becomes its hash
			// and "root_upload_key" its DeleteKey.
			return (login["SessionID"].ToString(), new Folder { Hash = data["root_upload_hash"].ToString(), DeleteKey = data["root_upload_key"].ToString() });
		}

		static async Task<string> UploadAsync(string folderHash, string key, string name)
		{
			var request = new HttpRequestMessage(HttpMethod.Post, ApiUrls.UploadFile(folderHash, key))
			{
				Content = new MultipartFormDataContent { { new ByteArrayContent(new byte[] { 1, 2, 3 }), "Filedata", name } },
			};
			// Chunked encoding sends the upload without a Content-Length header.
			request.Headers.TransferEncodingChunked = true;
			return await (await http.SendAsync(request)).Content.ReadAsStringAsync();
		}

		[Fact]
		public async Task RegisteredUserLogsInCreatesAFolderAndSeesItListed()
		{
			var (session, root) = await NewAccountAsync();

			var created = await ApiController.CreateFolderAsync("Holiday", session, root);

			var listed = Assert.IsType<Folder>(Assert.Single(await root.GetChildrenAsync(session)));
			Assert.Equal(("Holiday", created.Hash, created.DeleteKey, 0), (listed.Name, listed.Hash, listed.DeleteKey, listed.FileCount));
			// Store.Load reads the store again from TestServer.DataDir, so the folder is checked
			// in what the server wrote there.
			Assert.Contains(Store.Load(TestServer.DataDir).Folders, f => f.Hash == created.Hash && f.Parent == root.Hash);
		}

		[Fact]
		public async Task WrongPasswordUnknownSessionTakenEmailAndUnknownResetEmailAreRefused()
		{
			var email = Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";
			// Registering this email first makes the later registration hit an email that is
			// already taken.
			await AuthController.AttemtRegisterAsync("secret1", email);
			var (session, _) = await NewAccountAsync();

			var taken = JObject.Parse(await AuthController.AttemtRegisterAsync("other1", email));
			var wrong = JObject.Parse(await AuthController.AttempLoginAsync(email, "secret2"));
			var unknown = await AuthController.AuthenticateUser("nosuchsession");

			Assert.Equal("error", taken["statuss"].ToString());
			Assert.NotNull(taken["description"]);
			foreach (var refused in new[] { wrong, unknown })
			{
				Assert.False((bool)refused["Success"]);
				// A refusal must carry a specific message, not the generic fallback text.
				Assert.NotEqual("Something went wrong", refused["Message"].ToString());
			}
			Assert.True((bool)(await AuthController.AuthenticateUser(session))["Success"]);
			Assert.Equal(AuthController.PasswordResetResult.EmalNotRegistered, await AuthController.ResetPasswordAsync("nobody@example.com"));
			Assert.Equal(AuthController.PasswordResetResult.Ok, await AuthController.ResetPasswordAsync(email));
		}

		[Fact]
		public async Task OnlyTheRightKeysUploadAndDeleteAndOnlyTheOwnerGetsKeys()
		{
			var (session, root) = await NewAccountAsync();
			var (otherSession, _) = await NewAccountAsync();
			var folder = await ApiController.CreateFolderAsync("Docs", session, root);
			var addKey = await ApiController.GetUploadAddKeyAsync(folder.Hash, session);

			// Another account's session gets no add key.
			Assert.Null(await ApiController.GetUploadAddKeyAsync(folder.Hash, otherSession));
			Assert.Equal("error", JObject.Parse(await UploadAsync(folder.Hash, "wrongkey", "a.txt"))["Result"].ToString());
			var fileHash = JObject.Parse(await UploadAsync(folder.Hash, addKey, "a.txt"))["FileHash"].ToString();
			var file = Assert.IsType<File>(Assert.Single(await folder.GetChildrenAsync(session)));
			// The three bytes come back as size 3, and the ".txt" name gives "text/plain".
			Assert.Equal((fileHash, 3L, "text/plain"), (file.Hash, file.Size, file.MimeType));

			// Deletes with a wrong key must leave both the file and the folder in place.
			await new File { Hash = fileHash, DeleteKey = "wrongkey" }.DeleteAsync(session);
			await new Folder { Hash = folder.Hash, DeleteKey = "wrongkey" }.DeleteAsync(session);
			Assert.Single(await folder.GetChildrenAsync(session));
			Assert.Single(await root.GetChildrenAsync(session));

			await file.DeleteAsync(session);
			Assert.Empty(await folder.GetChildrenAsync(session));
			await folder.DeleteAsync(session);
			Assert.Empty(await root.GetChildrenAsync(session));
			// The old add key of a deleted folder is answered with "folder_deleted".
			Assert.Equal("folder_deleted", JObject.Parse(await UploadAsync(folder.Hash, addKey, "b.txt"))["Message"].ToString());

			var request = new HttpRequestMessage(HttpMethod.Get, ApiUrls.GetStorageData());
			request.Headers.Add("API-KEY", "wrongkey");
			// A wrong API-KEY header makes the storage figures request return 403.
			Assert.Equal(HttpStatusCode.Forbidden, (await http.SendAsync(request)).StatusCode);
		}
	}
}
