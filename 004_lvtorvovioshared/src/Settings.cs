using System;

namespace lv.torvovio.shared
{
	public static class Settings
	{
		public const string ApiKey = "YOUR_API_KEY";

		/// <summary>
		/// When the environment variable LVTORVOVIO_SERVER names a server (for example http://127.0.0.1:5080),
		/// every server address goes to it; unset, the address stays as it is.
		/// </summary>
		public static string Address(string address)
		{
			var server = Environment.GetEnvironmentVariable("LVTORVOVIO_SERVER");
			return String.IsNullOrEmpty(server) ? address : server.TrimEnd('/');
		}
	}
}
