using System.IO;

namespace lv.torvovio.shared
{
	public static class MimeTypeMap
	{
		/// <summary>
		/// The MIME type for the file name's extension; unknown gives application/octet-stream.
		/// </summary>
		public static string GetMimeType(string fileName)
		{
			var extension = Path.GetExtension(fileName ?? string.Empty);
			return extension == string.Empty ? "application/octet-stream" : MimeTypes.MimeTypeMap.GetMimeType(extension);
		}
	}
}
