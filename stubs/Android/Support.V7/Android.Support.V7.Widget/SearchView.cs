// Stands in for the support library's Android.Support.V7.Widget.SearchView: its search_bar holds the field search_src_text,
// whose text is the query the listener hears of.
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Support.V7.Widget
{
	[Register("android/support/v7/widget/SearchView", DoNotGenerateAcw = true)]
	public class SearchView : LinearLayout
	{
		readonly EditText query;
		IOnQueryTextListener listener;

		public SearchView(Context context) : this(context, null)
		{
		}

		public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			var bar = new LinearLayout(context) { Id = AppResources.Id("id", "search_bar") };
			query = new EditText(context) { Id = AppResources.Id("id", "search_src_text") };
			query.TextChanged += (sender, e) => listener?.OnQueryTextChange(query.Text);
			bar.AddView(query);
			AddView(bar);
		}

		public string QueryHint
		{
			get => query.Hint;
			set => query.Hint = value;
		}

		// Whether only the search icon shows; the device keeps the field open to type in.
		public bool Iconified { get; set; } = true;

		public void SetOnQueryTextListener(IOnQueryTextListener listener) => this.listener = listener;

		public void SetQuery(string text, bool submit)
		{
			query.Text = text;
			if (submit)
				listener?.OnQueryTextSubmit(text);
		}

		[Register("android/support/v7/widget/SearchView$OnQueryTextListener")]
		public interface IOnQueryTextListener : IJavaObject
		{
			bool OnQueryTextChange(string newText);

			bool OnQueryTextSubmit(string query);
		}
	}
}
