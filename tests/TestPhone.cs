using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Android.Host;
using lv.torvovio.device;
using lv.torvovio.shared;
using Xunit;

namespace lvtorvovio.tests
{
	/// <summary>The app's tests share one phone (the host stand-in is one device per process), so they run one at a time.</summary>
	[CollectionDefinition("phone", DisableParallelization = true)]
	public class PhoneCollection { }

	public static class TestPhone
	{
		/// <summary>Starts the app on a device with its own new data folder (or the given one), against the test server.</summary>
		public static Device Start(string dataDir = null)
		{
			_ = TestServer.Url;
			// The last app's background requests end first, as the end of its process would end them on a phone.
			UiThread.WaitUntil(() => TestServer.Quiet(100), 10000);
			return new Device(Assembly.Load("lvtorvovio.android"), dataDir ?? NewDir()) { SettleMs = 0 };
		}

		/// <summary>The handlers a service's static event holds now.</summary>
		public static Delegate[] Handlers(Type service, string name) =>
			((Delegate)service.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))?.GetInvocationList() ?? new Delegate[0];

		public static string NewDir() => Path.Combine(Path.GetTempPath(), "lvtorvovio-device-" + Guid.NewGuid().ToString("N"));

		/// <summary>Runs the app's UI thread until the screen shows the text; the screen then.</summary>
		public static string Until(string text, int timeoutMs = 10000)
		{
			Assert.True(UiThread.WaitUntil(() => Phone.Screen().Contains(text), timeoutMs), "never shown: " + text + "\n" + Phone.Screen());
			return Phone.Screen();
		}

		/// <summary>A new account on the server, logged in on a new device through the log-in screen; the device on the main screen.</summary>
		public static Device LoggedIn(out string name, string password = "secret1")
		{
			var user = name = "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
			_ = TestServer.Url;
			Task.Run(() => AuthController.AttemtRegisterAsync(password, user + "@example.com")).Wait();
			var device = Start();
			device.Execute("tap firstLoginButton");
			device.Execute("type loginUsername " + name);
			device.Execute("type loginPassword " + password);
			device.Execute("tap loginButton");
			Until("SyncTutorialActivity");
			device.Execute("java onDonePressed");
			Until("fab FloatingActionButton");
			return device;
		}
	}
}
