/*
 * Filters the fragment's item list as search text changes and animates the list to the matches.
 * Clearing the text restores the full list.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using lv.torvovio.shared;

namespace lv.torvovio.android
{
	public class SearchQuerryTextChangedListener : Java.Lang.Object, SearchView.IOnQueryTextListener
    {
		public SearchQuerryTextChangedListener(BaseListFragment fragment)
        {
            this.Fragment = fragment;
        }

        public BaseListFragment Fragment { get; set; }

        public bool OnQueryTextChange(string newText)
		{
            if (this.Fragment == null)
                return false;

            if (newText == string.Empty)
			{
                Fragment.AnimateToList(Fragment.ItemList);
				// Returning false leaves the SearchView's default handling in place.
				return false;
			}

            var filteredItems = this.Filter(Fragment.ItemList, newText);
            Fragment.AnimateToList(filteredItems);
            // Scrolls to the top so the first matches are visible.
            Fragment.RecyclerView.ScrollToPosition(0);

            return false;
		}

		public bool OnQueryTextSubmit(string query)
		{
			return false;
		}

        private List<Item> Filter(List<Item> oldItems, string query)
       {
            // Case-insensitive substring match that keeps the original order, so "Doc" matches
            // "mydocs.pdf".
            query = query.ToLower();
            List<Item> filteredList = new List<Item>();
            foreach (Item x in oldItems)
            {
                if (x.Name.ToLower().Contains(query))
                    filteredList.Add(x);
            }

            return filteredList;
        }
	}
}
