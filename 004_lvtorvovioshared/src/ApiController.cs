using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using lv.torvovio.shared.models;

namespace lv.torvovio.shared
{
    public static class ApiController
    {
        public static async Task<Folder> CreateFolderAsync(string folderName, string PHPSESSID, Folder parent, bool setPhotoFolder = false,
            string accessType = null)
        {
            try
            {
                var url = ApiUrls.CreateFolder(folderName, parent.Hash, setPhotoFolder, accessType);
                var jsonstring = await WebServiceController.MakeGetRequestAsync(url, PHPSESSID);
                return CreateFolderFromJsonString(jsonstring, parent);
            }
            catch (Exception e)
            {
                // Every failure, including a null parent, a network error or malformed JSON, is
                // wrapped here so that callers only need to catch FolderNotCreatedException.
                throw new FolderNotCreatedException(
                    "Folder was not created due to an error while making an HTTP request", e, parent, folderName);
            }
        }

        public static async Task<Folder> CreateFolderAsync(string folderName, string PHPSESSID, string parentHash, string accessType = null)
        {
            try
            {
                var url = ApiUrls.CreateFolder(folderName, parentHash, false, accessType);
                string jsonstring = await WebServiceController.MakeGetRequestAsync(url, PHPSESSID);
                Folder parent = new Folder() { Hash = parentHash };
                return CreateFolderFromJsonString(jsonstring, parent);
            }
            catch (Exception e)
            {
                // No Folder object exists for the parent, so null is passed where the other
                // overload passes the parent.
                throw new FolderNotCreatedException(
                    "Folder was not created due to an error while making an HTTP request", e, null, folderName);
            }
        }

        /// <summary>
        /// Attempts to create a folder by calling <see cref="CreateFolderAsync(string, string, string, string)"/> until a
        /// success or the maximum number of retries has been reached.
        /// </summary>
        /// <param name="folderName">The name for the new folder.</param>
        /// <param name="PHPSESSID">The authentication token.</param>
        /// <param name="parentHash">Hash for the folder in which the new folder shoyld be created.</param>
        /// <param name="retries">The maximum number of retries.</param>
        /// <param name="accessType">
        /// Tell the created access type of the created folder. If null, the request does not specify
        /// any access policy. Valid values are 'public','private' and 'password'.
        /// </param>
        /// <returns>
        /// A task which represents the folder creation. The result of the task is the newly created folder if
        /// the creation was successful. If the maximum number of attempts was reached without success, the tasks
        /// result is null.
        /// </returns>
        public static async Task<Folder> TryCreateFolderAsync(
            string folderName, string PHPSESSID, string parentHash, int retries, string accessType = null)
        {
            // Retries zero or negative makes no attempt at all and returns null straight away.
            // Only FolderNotCreatedException is swallowed, and the overload it calls wraps every
            // failure in that type, so each failed attempt moves on to the next one.
            for (int i = 0; i < retries; i++)
            {
                try
                {
                    Folder folder = await CreateFolderAsync(folderName, PHPSESSID, parentHash, accessType);
                    return folder;
                }
                catch (FolderNotCreatedException) { }
            }
            return null;
        }

        /// <summary>
        /// Finds a subfolder in a given folder.
        /// </summary>
        /// <param name="folderName">Name of the folder to find</param>
        /// <param name="parentHash">Hash of the parent folder to search in.</param>
        /// <param name="PHPSESSID">The authentication token.</param>
        /// <param name="exclude">
        /// A collection of <see cref="Folder.Hash">hashes</see> that should be excluded from the result.
        /// If you searched for the folders before and know some <see cref="Folder.Hash">hashes</see> that might increment
        /// in the future, you can put them in this collection to avoid reading in unnecessary information from the
        /// server. If you don't want to exclude any folders, you can provide an empty
        /// <see cref="HashSet{T}">HashSet</see> or null.
        /// </param>
        /// <returns>
        /// A task which represents the search. The result of the task is the folder if it was found.
        /// If no suitable folder could be found, the result is null.
        /// </returns>
        public static async Task<Folder> TryFindFolderAsync(string folderName, string parentHash,
            string PHPSESSID, HashSet<string> exclude = null)
        {
            try
            {
                var parent = new Folder();
                parent.Hash = parentHash;
                // Any failure while listing subfolders gives null, the same result as "not found",
                // so callers cannot tell the two cases apart.
                var children = await parent.Subfolders(PHPSESSID, exclude);
                foreach (Item child in children)
                {
                    // Name matching is an exact, case-sensitive string comparison, and the first
                    // matching folder wins when names are duplicated.
                    if (child.Name == folderName && child is Folder)
                    {
                        return child as Folder;
                    }
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        public static async Task<string> GetItemListAsync(string hash)
        {
            try
            {
                // No session token is sent here. On any failure an empty JSON array is returned,
                // which ParseJsonitemList turns into an empty list.
                return await WebServiceController.MakeGetRequestAsync(ApiUrls.GetItemList(hash), null);
            }
            catch (Exception){
                return "[]";
            }
        }

        /// <summary>
        /// Parses an <see cref="Item">item</see> list which is sent by
        /// [server]/api/itemlist/[hash] as a json-string.
        /// </summary>
        /// <param name="itemString">The string which should be parsed.</param>
        /// <param name="parent">The parent folder off the parsed items.</param>
        /// <param name="excludedHashes">
        /// A collection of <see cref="Folder.Hash">hashes</see> that should be excluded from the result.
        /// If you want to parse an item lists multiple times (for example to get sorted results), you can
        /// use those results to avoid double items in the result. Furthermore you can store invalid non-folder
        /// hashes in to avoid errors in the result.
        /// </param>
        /// <param name="excludeFiles">If you aren't interested in files, set this to true to ignore them
        /// during parsing.</param>
        /// <returns>The list of items.</returns>
        public static List<Item> ParseJsonitemList(string itemString, Folder parent,
            HashSet<string> excludedHashes = null, bool excludeFiles = false)
        {
            // The empty check runs before the null-parent check, so an empty string with a null
            // parent returns an empty list rather than throwing.
            if (String.IsNullOrEmpty(itemString))
            {
                // A valid item list may not be an empty string.
                return new List<Item>();
            }
            if (parent == null)
            {
                throw new ArgumentNullException("parent", "Argument is null");
            }
            JArray itemArray;
            try
            {
                itemArray = JArray.Parse(itemString);
            }
            catch (Exception)
            {
                // Make sure the caller gets a valid result.
                // An error here indicates that the server has no itemlist to show, probably because
                // the requested item hash is invalid.
                return new List<Item>();
            }
            List<Item> children = new List<Item>();
            // Each element of the array is cast to JObject, so an element that is not an object
            // throws outside the per-item try and ends the whole parse with an exception instead
            // of being skipped.
            foreach (JObject item in itemArray)
            {
                // Any missing key or unparsable number or date throws inside this try, so only the
                // malformed item is dropped and the rest of the list is still returned.
                try
                {
                    var hash = item["hash"].ToString();
                    // A null exclude set counts as "exclude nothing": the null-conditional yields
                    // null, and "?? false" turns it into not contained.
                    if ((excludedHashes?.Contains(hash) ?? false) == false)
                    {
                        if (item["type"].ToString() == "Folder")
                        {
                            Folder folder = new FolderBuilder()
                                .Name(item["name"].ToString())
                                .Hash(hash)
                                .DeleteKey(item["delete_key"].ToString())
                                .FileCount(int.Parse(item["files"].ToString()))
                                .UploadDate(DateTime.Parse(item["upload_date"].ToString()))
                                .Parent(parent)
                                .ContainsImages((bool)(item["show_printing_order"]))
                                .Build();
                            children.Add(folder);
                        }
                        else if (excludeFiles == false)
                        {
                            var type = item["mime_type"].ToString();
                            var name = item["name"].ToString();
                            // A blank or generic binary MIME type from the server is replaced by a
                            // guess from the file name, so the app still gets a usable type for
                            // display.
                            if (type == String.Empty || type == "application/octet-stream")
                            {
                                type = MimeTypeMap.GetMimeType(name);
                            }
                            File file = new FileBuilder()
                                .Name(name)
                                .Hash(hash)
                                .DeleteKey(item["delete_key"].ToString())
                                .MimeType(type)
                                .Size(long.Parse(item["Size"].ToString()))
                                .UploadDate(DateTime.Parse(item["upload_date"].ToString()))
                                .Parent(parent)
                                .Build();
                            children.Add(file);
                        }
                    }
                }
                catch (Exception)
                {
                    // If a single json-object is malformed, we skip it.
                    continue;
                }
            }
            return children;
        }

        private static async Task<JObject> GetUploadKeysAsync(string hash, string PHPSESSID)
        {
            var uploadkeyString = await WebServiceController.MakeGetRequestAsync(ApiUrls.GetUploadKeys(hash), PHPSESSID);
            // The server's sentinel text is compared exactly; any other non-JSON reply makes
            // JObject.Parse throw, and the public callers catch that and turn it into null.
            if (uploadkeyString == "error: incorrect hash for user")
            {
                // The service does not return a json-string in this case.
                return null;
            }
            return JObject.Parse(uploadkeyString);
        }

        public static async Task<string> GetUploadDeleteKeyAsync(string hash, string PHPSESSID)
        {
            try
            {
                var uploadkeyObj = await GetUploadKeysAsync(hash, PHPSESSID);
                // Null comes back when the hash is rejected, when the key is missing, or when the
                // request fails.
                return uploadkeyObj?.GetValue("DeleteKey")?.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static async Task<string> GetUploadAddKeyAsync(string hash, string PHPSESSID)
        {
            try
            {
                var uploadkeyObj = await GetUploadKeysAsync(hash, PHPSESSID);
                return uploadkeyObj?.GetValue("AddFileKey")?.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static async Task<string> GetFileDeleteKey(string folderHash, string fileHash, string PHPSESSID)
        {
            try
            {
                var url = ApiUrls.GetFileKeys(folderHash, fileHash);
                var fileString = await WebServiceController.MakeGetRequestAsync(url, PHPSESSID);
                var file = JObject.Parse(fileString);
                // A missing "DeleteKey" throws here, and the catch turns it into null.
                return file["DeleteKey"].ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes a file of a folder on the server with the file's delete key.
        /// </summary>
        /// <returns>
        /// A task whose result is true if the delete request was made, false if the delete key could not be had or the
        /// request failed.
        /// </returns>
        public static async Task<bool> TryDeleteFileAsync(string PHPSESSID, string folderHash, string fileHash)
        {
            try
            {
                var deleteKey = await GetFileDeleteKey(folderHash, fileHash, PHPSESSID);
                if (deleteKey == null)
                {
                    return false;
                }
                await WebServiceController.MakeGetRequestAsync(ApiUrls.DeleteFile(fileHash, deleteKey), PHPSESSID);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static Folder CreateFolderFromJsonString(string jsonstring, Folder parent)
        {
            var folderobj = JObject.Parse(jsonstring);
            return new FolderBuilder()
                        .Name(folderobj["FolderName"].ToString())
                        .Hash(folderobj["hash"].ToString())
                        .DeleteKey(folderobj["delete_key"].ToString())
                        .UploadDate(DateTime.Now)
                        .Parent(parent)
                        .FileCount(0)
                        .Build();
        }

        public static async Task<StorageData> GetStorageData(string PHPSESSID)
        {
            try
            {
                var responseString = await WebServiceController.MakeGetRequestAsync(ApiUrls.GetStorageData(), PHPSESSID);
                var json = JObject.Parse(responseString);
                // A false flag, a failed request and a malformed payload all yield a default
                // StorageData, so callers cannot tell an error from an empty result.
                if ((bool)json["success"])
                {
                    JObject data = json["data"] as JObject; ;
                    // The JSON value is read as it is sent, whatever the current culture.
                    float usedStorage = (float)data["used_mb"]; ;
                    int maxStorage = int.Parse(data["quota_mb"].ToString());
                    return new StorageData(usedStorage, maxStorage);
                }
                return new StorageData();
            }
            catch (Exception)
            {
                return new StorageData();
            }
        }

        public static async Task<bool> SaveGcmToken(string token, string PHPSESSID)
        {
            try
            {
                var postData = new KeyValuePair<string, string>[]{
                new KeyValuePair<string,string>("token",token),
            };
                var responseString = await WebServiceController.MakePostRequest(ApiUrls.SaveGcmToken(), postData, PHPSESSID);
                var json = JObject.Parse(responseString);
                // This endpoint reports success as lowercase "success"; the rename endpoints use
                // "Success". Keep each key matched to its endpoint.
                return (bool)json["success"];
            }
            catch
            {
                return false;
            }
        }

        public static async Task<bool> RenameFolder(Folder folder, string newName, string PHPSESSID)
        {
            try
            {
                if (folder == null)
                {
                    return false;
                }
                if (String.IsNullOrEmpty(folder.Hash))
                {
                    return false;
                }
                KeyValuePair<string, string>[] postData = new KeyValuePair<string, string>[] {
                new KeyValuePair<string, string>("DisplayName", newName),
            };
                var requestString = await WebServiceController.MakePostRequest(ApiUrls.RenameFolder(folder.Hash), postData, PHPSESSID);
                var response = JObject.Parse(requestString);
                // The cast throws when "Success" is missing, and the catch then reports false.
                return (bool)response["Success"];
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Renames the given file on the server.
        /// </summary>
        /// <param name="file">The file which should be renamed.</param>
        /// <param name="newName">The new name for the file, parameter can be null which means that the file is not renamed.</param>
        /// <param name="newDescription">The new description for the file, parameter can be null which means that the file description is not edited.</param>
        /// <returns>
        /// True if and only if the file was renamed successfully.
        /// </returns>
        public static async Task<bool> RenameFile(File file, string PHPSESSID, string newName = null, string newDescription = null)
        {
            try
            {
                if(file == null)
                {
                    return false;
                }
                if(file.Parent == null)
                {
                    return false;
                }
                if(String.IsNullOrEmpty(file.Hash))
                {
                    return false;
                }
                if(String.IsNullOrEmpty(PHPSESSID))
                {
                    return false;
                }
                // With both values null there is nothing to change, so false is returned without
                // making a request.
                if (newName == null && newDescription == null)
                {
                    return false;
                }
                // Both slots are always allocated, so when only one of newName or newDescription
                // is given, the other slot stays a default KeyValuePair with a null key and value,
                // and it is still passed to the POST request.
                KeyValuePair<string, string>[] postData = new KeyValuePair<string, string>[2];
                if (newName != null)
                {
                    postData[0] = new KeyValuePair<string, string>("DisplayName", newName);
                }
                if(newDescription != null)
                {
                    postData[1] = new KeyValuePair<string, string>("Description", newDescription);
                }
                var requestString = await WebServiceController.MakePostRequest(ApiUrls.RenameFile(file.Parent.Hash, file.Hash), postData, PHPSESSID);
                var response = JObject.Parse(requestString);
                return (bool)response["Success"];
            }
            catch
            {
                return false;
            }
        }
    }
}
