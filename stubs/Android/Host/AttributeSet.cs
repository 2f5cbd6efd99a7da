// Part of the device: the attributes of a layout XML element, as views read them when inflated.
using System.Linq;
using System.Xml.Linq;
using Android.Util;

namespace Android.Host
{
	internal class AttributeSet : Java.Lang.Object, IAttributeSet
	{
		internal readonly XElement Element;

		internal AttributeSet(XElement element)
		{
			Element = element;
		}

		public string GetAttributeValue(string namespaceURI, string name) => (string)Element.Attribute(XName.Get(name, namespaceURI ?? ""));

		// An attribute by its name in any namespace (android:, app:, none).
		internal string this[string name] => Element.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value;

		internal string Text(string name) => AppResources.Text(this[name]);

		internal int Ref(string name) => AppResources.Ref(this[name]);

		internal bool? Bool(string name) => this[name] == null ? (bool?)null : this[name] == "true";
	}
}
