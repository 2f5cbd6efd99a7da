// Stands in for Mono.Android's Android.Net.Uri: a URI kept as its text.
using System.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Net
{
	[Register("android/net/Uri", DoNotGenerateAcw = true)]
	public sealed class Uri : Java.Lang.Object, IParcelable
	{
		readonly string text;

		Uri(string text)
		{
			this.text = text;
		}

		public static Uri Parse(string uriString) => new Uri(uriString);

		public static Uri FromFile(Java.IO.File file) => new Uri("file://" + Encode(file.AbsolutePath));

		public static Uri FromParts(string scheme, string ssp, string fragment) =>
			new Uri(scheme + ":" + System.Uri.EscapeDataString(ssp) + (fragment == null ? "" : "#" + System.Uri.EscapeDataString(fragment)));

		/// <summary>
		/// The segment is escaped here, but Android's withAppendedPath takes it as already encoded.
		/// Here it also goes at the end of the text, after any query or fragment.
		/// </summary>
		public static Uri WithAppendedPath(Uri baseUri, string pathSegment) => new Uri(baseUri.text.TrimEnd('/') + "/" + System.Uri.EscapeDataString(pathSegment));

		static string Encode(string path) => string.Join("/", path.Split('/').Select(System.Uri.EscapeDataString));

		public string Scheme => text.IndexOf(':') is int i && i > 0 && text.IndexOf('/') is int s && (s < 0 || i < s) ? text.Substring(0, i) : null;

		// The decoded path of a hierarchical URI (scheme://authority/path), null for an opaque one (mailto:...).
		public string Path
		{
			get
			{
				var rest = Scheme == null ? text : text.Substring(Scheme.Length + 1);
				if (Scheme != null && !rest.StartsWith("/"))
					return null;
				if (rest.StartsWith("//"))
					rest = rest.IndexOf('/', 2) is int p && p >= 0 ? rest.Substring(p) : "";
				return System.Uri.UnescapeDataString(rest.Split('?', '#')[0]);
			}
		}

		public string LastPathSegment => Path?.Split('/').LastOrDefault(s => s.Length > 0);

		public override bool Equals(object obj) => obj is Uri other && other.text == text;

		public override int GetHashCode() => text.GetHashCode();

		public override string ToString() => text;
	}
}
