// Stands in for Xamarin.Forms' Android platform namespace, which the app imports without using.
namespace Xamarin.Forms.Platform.Android
{
	class FormsAppCompatActivity
	{
	}
}
