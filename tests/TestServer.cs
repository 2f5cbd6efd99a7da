using System;
using System.IO;
using System.Diagnostics.Metrics;
using System.Linq;
using System.Threading;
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
		static int active;
		static long changed;

		static readonly Lazy<WebApplication> app = new Lazy<WebApplication>(() =>
		{
			// The requests under way, as ASP.NET Core's hosting meter counts them.
			var listener = new MeterListener();
			listener.InstrumentPublished = (instrument, l) =>
			{
				if (instrument.Meter.Name == "Microsoft.AspNetCore.Hosting" && instrument.Name == "http.server.active_requests")
					l.EnableMeasurementEvents(instrument);
			};
			listener.SetMeasurementEventCallback<long>((instrument, value, tags, state) =>
			{
				Interlocked.Add(ref active, (int)value);
				Volatile.Write(ref changed, Environment.TickCount64);
			});
			listener.Start();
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

		/// <summary>True once no request has been under way for the given time.</summary>
		public static bool Quiet(int ms) => Volatile.Read(ref active) == 0 && Environment.TickCount64 - Volatile.Read(ref changed) >= ms;
	}
}
