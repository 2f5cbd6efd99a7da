// Stands in for Mono.Android's Android.Widget.ProgressBar as the dump shows it: a horizontal bar that is not indeterminate shows its progress.
using Android.Host;

namespace Android.Widget
{
	public partial class ProgressBar
	{
		public bool Indeterminate { get; set; }

		internal bool Horizontal;

		internal override string Describe() => Horizontal && !Indeterminate ? " " + Progress + "%" : null;

		internal override void ReadAttributes(AttributeSet a)
		{
			base.ReadAttributes(a);
			Horizontal = (a["style"] ?? "").Contains("Horizontal");
			Indeterminate = a.Bool("indeterminate") ?? !Horizontal;
		}
	}
}
