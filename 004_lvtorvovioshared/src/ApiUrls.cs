/*
 * Builds the query URLs for a file-sharing web API as strings; it does not send requests. Most
 * methods start from one of two base addresses, add fixed parameters and then caller values, each
 * of which passes through Q for escaping. Optional parameters are added only when their argument
 * is set.
 */
using System;
using System.Text;

namespace lv.torvovio.shared
{
	public static class ApiUrls
	{
		/// <summary>
		/// Expression-bodied, so Settings.Address is called again on every access instead of the
		/// result being cached.
		/// </summary>
		private static string API_DOMAIN => Settings.Address("https://api.cloudshare.example");

		private static string DOWNLOAD_DOMAIN => Settings.Address("https://cloudshare.example");

		/// <summary>
		/// A null value becomes an empty parameter value rather than throwing, and other values are
		/// percent-escaped, so "a b&amp;c" becomes "a%20b%26c" and cannot split the query.
		/// </summary>
		private static string Q(string value)
		{
			return value == null ? string.Empty : Uri.EscapeDataString(value);
		}

		public static string GetAvatar(string filename)
		{
			return $"{API_DOMAIN}/avatars/thumb.php?i={Q(filename)}";
		}

		public static string GetBackground(string filename)
		{
			return $"{API_DOMAIN}/profile_background.php?i={Q(filename)}";
		}

		public static string GetItemList(string hash) 
		{
			// check_printing_order is sent as a bare flag with no value.
			return $"{API_DOMAIN}/api/get_file_list_for_upload.php?check_printing_order&include_folders=TRUE&hash={Q(hash)}";
		}

		public static string CreateFolder(string folderName, string parentHash, bool setPhotoFolder = false, string accessType = null)
		{
			// The optional parameters below are appended only after the two required ones.
			var sb = new StringBuilder($"{API_DOMAIN}/api/get_upload_id.php?source=new_android&folder_name={Q(folderName)}&parent_hash={Q(parentHash)}");

			if (setPhotoFolder)
			{
				sb.Append("&photo_folder=true");
			}

			// Only null omits access_type; an empty string is still appended as "&access_type=".
			if (accessType != null)
			{
				sb.Append($"&access_type={Q(accessType)}");
			}

			return sb.ToString();
		}

		public static string GoogleAuthenticate(string email, string token, string firstName, string lastName)
		{
			var sb = new StringBuilder(Settings.Address("https://api.cloudshare.example") + "/api/authenticate_user.php?google_email=" + Q(email) + "&google_token=" + Q(token));
			// Only string.Empty omits the name parameter; null is not equal to it, so it is
			// appended and Q turns it into an empty value.
			if (firstName != string.Empty)
			{
				sb.Append("&first_name=" + Q(firstName));
			}
			if (lastName != string.Empty)
			{
				sb.Append("&last_name=" + Q(lastName));
			}

			return sb.ToString();
		}

		public static string Register(string email)
		{
			// The split limit of 2 keeps the part before the first '@', so "jo@a@b" gives "jo";
			// without an '@' the whole email is used, and a null email throws here.
			var name = email.Split(new[] { '@' }, 2)[0];

			return $"{API_DOMAIN}/api/register.php?user={Q(name)}&email={Q(email)}&source=new_android&lang=en";
		}

		public static string Authenticate(string username)
		{
			return $"{API_DOMAIN}/api/authenticate_user.php?source=new_android&user={Q(username)}";
		}

		public static string Authenticate()
		{
			return $"{API_DOMAIN}/api/authenticate_user.php?source=new_android";
		}

		public static string ResetPassword(string email, string lang = null)
		{
			var sb = new StringBuilder($"{API_DOMAIN}/api/forgot_password.php?email={Q(email)}");
			
			if (lang != null)
			{
				sb.Append($"&lang={Q(lang)}");
			}
			
			return sb.ToString();
		}

		public static string UploadFile(string hash, string addKey)
		{
			return $"{Settings.Address("https://cloudshare.example")}/save_file.php?get_file_hash&up_id={Q(hash)}&key={Q(addKey)}";
		}

		public static string ModifyFile(string hash, string addKey)
		{
			return $"{Settings.Address("https://cloudshare.example")}/save_file.php?get_file_hash&do=update&up_id={Q(hash)}&key={Q(addKey)}";
		}

		public static string DownloadFile(string hash)
		{
			return $"{DOWNLOAD_DOMAIN}/down.php?i={Q(hash)}";
		}

		public static string BigThumbnail(string imgHash)
		{
			return $"{API_DOMAIN}/thumb_show.php?i={Q(imgHash)}";
		}

		public static string DeleteFolder(string hash, string deleteKey)
		{
			// t=ok is a fixed value sent with every folder deletion.
			return $"{API_DOMAIN}/list.php?i={Q(hash)}&k={Q(deleteKey)}&t=ok";
		}

		public static string DeleteFile(string hash, string deleteKey)
		{
			return $"{API_DOMAIN}/api/delete_file.php?hash={Q(hash)}&del_key={Q(deleteKey)}";
		}

		public static string GetUploadKeys(string hash)
		{
			return $"{API_DOMAIN}/api/get_upload_keys.php?source=new_android&hash={Q(hash)}";
		}

		public static string GetFileKeys(string folderHash, string fileHash)
		{
			return $"{API_DOMAIN}/api/get_file_keys.php?source=new_android&upload_hash={Q(folderHash)}&file_hash={Q(fileHash)}";
		}

		public static string GetStorageData()
		{
			// Carries no query parameters, so the URL is the same on every call.
			return $"{API_DOMAIN}/api/get_storage_data.php";
		}

		public static string SaveGcmToken()
		{
			return $"{API_DOMAIN}/api/save_notification_token.php";
		}

		public static string RenameFolder(string hash)
		{
			return $"{API_DOMAIN}/api/change_upload.php?Hash={Q(hash)}";
		}

		public static string RenameFile(string folderHash, string fileHash)
		{
			return $"{API_DOMAIN}/api/change_file.php?folder_hash={Q(folderHash)}&file_hash={Q(fileHash)}";
		}
	}
}
