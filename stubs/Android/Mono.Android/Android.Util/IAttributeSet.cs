// Stands in for Mono.Android's Android.Util.IAttributeSet: the attributes of a layout XML element.
using Android.Runtime;

namespace Android.Util
{
	[Register("android/util/AttributeSet")]
	public interface IAttributeSet : IJavaObject
	{
		string GetAttributeValue(string namespaceURI, string name);
	}
}
