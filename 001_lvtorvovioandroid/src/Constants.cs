using lv.torvovio.shared;

namespace lv.torvovio.android
{
	public static class Constants
	{
		/// <summary>
		/// The address of the account's avatar or profile background; the string resource id names
		/// which one (Resource.String.avaterImage or Resource.String.backgroundImage).
		/// </summary>
		public static string GetImage(int imgLocalNameId)
		{
			return imgLocalNameId == Resource.String.avaterImage
				? ApiUrls.GetAvatar(PrefHelper.AvatarPath)
				: ApiUrls.GetBackground(PrefHelper.ProfileBackground);
		}

		/// <summary>
		/// The server keeps one size of each picture, so its thumbnail is the same address.
		/// </summary>
		public static string GetThumbnail(int imgLocalNameId)
		{
			return GetImage(imgLocalNameId);
		}
	}
}
