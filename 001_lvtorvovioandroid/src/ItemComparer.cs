/*
 * Orderings for list items used by the adapter's sort options. Name and date compare directly.
 * Kind puts folders before files and files by MIME type. Size orders folders by file count and
 * files by byte size, with folders first.
 */
using System.Collections.Generic;
using lv.torvovio.shared;

namespace lv.torvovio.android
{
	public class NameComparer : IComparer<Item>
	{
		public int Compare(Item x, Item y)
		{
			return string.Compare(x.Name, y.Name);
		}
	}

	public class DateComparer : IComparer<Item>
	{
		public int Compare(Item x, Item y)
		{
			return System.DateTime.Compare(x.UploadDate, y.UploadDate);
		}
	}

	public class KindComparer : IComparer<Item>
	{
		public int Compare(Item x, Item y)
		{
			if (x is Folder && y is File)
			{
				return -1;
			}
			else if (x is File && y is Folder)
			{
				return 1;
			}
			else if (x is File && y is File)
			{
				return (x as File).MimeType.CompareTo((y as File).MimeType);
			}

			// Two folders, or any other pairing, compare as equal.
			return 0;
		}
	}

	public class SizeComparer : IComparer<Item>
	{
		public int Compare(Item x, Item y)
		{
			if(x is Folder && y is Folder)
			{
				return (x as Folder).FileCount.CompareTo((y as Folder).FileCount);
			}
			else if(x is File && y is File)
			{
				return (x as File).Size.CompareTo((y as File).Size);
			}
			else
			{
				// Mixed kinds: the folder always sorts before the file.
				return (x is Folder ? -1 : 1);
			}
		}
	}
}
