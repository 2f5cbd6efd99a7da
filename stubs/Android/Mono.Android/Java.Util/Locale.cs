// Stands in for Mono.Android's Java.Util.Locale: the device's language is the machine's.
using System.Globalization;
using Android.Runtime;

namespace Java.Util
{
	[Register("java/util/Locale", DoNotGenerateAcw = true)]
	public sealed class Locale : Java.Lang.Object
	{
		Locale(string language)
		{
			Language = language;
		}

		public static Locale Default => new Locale(CultureInfo.CurrentCulture.TwoLetterISOLanguageName);

		public string Language { get; }
	}
}
