// Stands in for Google Play services' Android.Gms.Common.Images namespace, which the app imports without using.
namespace Android.Gms.Common.Images
{
	class ImageManager
	{
	}
}
