// Stands in for Mono.Android's Android.Util.IAttributeSet: the attributes of a layout XML element.
using Android.Runtime;

namespace Android.Util
{
	[Register("android/util/AttributeSet", "", "Android.Util.IAttributeSetInvoker")]
	public interface IAttributeSet : IJavaObject
	{
		string GetAttributeValue(string namespaceURI, string name);
	}
}
