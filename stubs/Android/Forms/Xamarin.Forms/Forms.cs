// Stands in for the Android half of Xamarin.Forms: Init gives the real Xamarin.Forms the device's platform services, so that
// DependencyService finds the app's [assembly: Dependency] classes in the loaded assemblies.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static bool IsInitialized { get; private set; }

		/// <summary>
		/// Both arguments are ignored in this stub, unlike Xamarin.Forms, whose Init keeps the
		/// activity as its context and registers its Android renderers; here Init only sets the
		/// platform services and the flag.
		/// </summary>
		public static void Init(Context activity, Bundle bundle)
		{
			Device.PlatformServices = new PlatformServices();
			IsInitialized = true;
		}

		class PlatformServices : IPlatformServices
		{
			public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

			// Nothing else is called: the app shows no Xamarin.Forms pages.
			public bool IsInvokeRequired => throw new NotImplementedException();

			public void BeginInvokeOnMainThread(Action action) => throw new NotImplementedException();

			public string RuntimePlatform => throw new NotImplementedException();

			public OSAppTheme RequestedTheme => throw new NotImplementedException();

			public Ticker CreateTicker() => throw new NotImplementedException();

			public string GetHash(string input) => throw new NotImplementedException();

			public string GetMD5Hash(string input) => throw new NotImplementedException();

			public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotImplementedException();

			public Color GetNamedColor(string name) => throw new NotImplementedException();

			public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotImplementedException();

			public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotImplementedException();

			public void OpenUriAction(Uri uri) => throw new NotImplementedException();

			public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotImplementedException();

			public void QuitApplication() => throw new NotImplementedException();

			public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotImplementedException();
		}
	}
}
