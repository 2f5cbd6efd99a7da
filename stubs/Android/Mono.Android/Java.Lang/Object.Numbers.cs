// Stands in for Mono.Android's Java.Lang.Object conversion from an int (a boxed java.lang.Integer, as animators take values).
namespace Java.Lang
{
	public partial class Object
	{
		public static implicit operator Object(int value) => new Value(value);
	}
}
