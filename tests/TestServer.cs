using System;
using System.IO;
using System.Linq;
using lv.torvovio.server;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace lvtorvovio.tests
{
	/// <summary>
	/// One server for the whole test run, started on a free 127.0.0.1 port in a temporary data folder on first use;
	/// LVTORVOVIO_SERVER is set to it before anything else can read it. Touch Url (or Store) before any app call.
	/// </summary>
	public static class TestServer
	{
		static readonly Lazy<WebApplication> app = new Lazy<WebApplication>(() =>
		{
			var dir = Path.Combine(Path.GetTempPath(), "lvtorvovio-server-" + Guid.NewGuid().ToString("N"));
			var server = Server.Start("http://127.0.0.1:0", dir);
			Environment.SetEnvironmentVariable("LVTORVOVIO_SERVER", server.Urls.First());
			AppDomain.CurrentDomain.ProcessExit += (s, e) => Directory.Delete(dir, true);
			return server;
		});

		public static string Url => app.Value.Urls.First();

		/// <summary>The server's live state (accounts, sessions, folders, files); lock it while reading.</summary>
		public static Store Store => app.Value.Services.GetRequiredService<Store>();

		public static string DataDir => Store.DataDir;
	}
}
