// Stands in for Mono.Android's Android.Content.Res.Resources: the app's values read from its Resources/ folder.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Host;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
	[Register("android/content/res/Resources", DoNotGenerateAcw = true)]
	public partial class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new Resources();

		Resources()
		{
		}

		public Configuration Configuration { get; } = new Configuration();

		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

		public string GetString(int id) => AppResources.String(id);

		public string GetString(int id, params Java.Lang.Object[] formatArgs) => Format(GetString(id), formatArgs);

		public string[] GetStringArray(int id) => (string[])AppResources.Value(id);

		public int GetColor(int id) => AppResources.Color(id);

		// Java's %s, %d, %1$s ... and %% in .NET's terms.
		internal static string Format(string format, object[] args)
		{
			int next = 0;
			// Width and flags are matched but dropped, only %f applies a precision, and %x prints
			// the plain decimal value, whereas Java's String.format pads, applies flags and prints
			// %x in hex.
			return Regex.Replace(format, @"%(?:(\d+)\$)?([-#+ 0,(]*\d*(?:\.\d+)?)([sdfx%])", m =>
			{
				if (m.Groups[3].Value == "%")
					return "%";
				var arg = args[m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++];
				return m.Groups[3].Value == "f" && m.Groups[2].Value.Contains('.') ? Convert.ToDouble(arg.ToString()).ToString("F" + m.Groups[2].Value.Split('.')[1]) : arg?.ToString() ?? "null";
			});
		}

		public class NotFoundException : Exception
		{
			public NotFoundException(string message) : base(message)
			{
			}
		}
	}

	[Register("android/content/res/Configuration", DoNotGenerateAcw = true)]
	public sealed class Configuration : Java.Lang.Object
	{
		public Java.Util.Locale Locale => Java.Util.Locale.Default;
	}
}
