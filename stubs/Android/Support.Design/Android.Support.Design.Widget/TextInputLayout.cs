// Stands in for the design library's Android.Support.Design.Widget.TextInputLayout: holds its EditText, shows its error in the dump.
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Support.Design.Widget
{
	[Register("android/support/design/widget/TextInputLayout", DoNotGenerateAcw = true)]
	public class TextInputLayout : LinearLayout
	{
		string error;
		bool errorEnabled;

		public TextInputLayout(Context context) : base(context)
		{
		}

		public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public EditText EditText => Children.OfType<EditText>().FirstOrDefault();

		// The hint floats above the field: it is the field's.
		public string Hint
		{
			get => EditText?.Hint;
			set => EditText.Hint = value;
		}

		// Setting an error turns errors on; turning them off takes the error away.
		public string Error
		{
			get => errorEnabled ? error : null;
			set
			{
				error = value;
				errorEnabled |= !string.IsNullOrEmpty(value);
			}
		}

		public bool ErrorEnabled
		{
			get => errorEnabled;
			set
			{
				errorEnabled = value;
				if (!value)
					error = null;
			}
		}

		internal override string Describe() => string.IsNullOrEmpty(Error) ? null : " error:\"" + Error + "\"";
	}
}
