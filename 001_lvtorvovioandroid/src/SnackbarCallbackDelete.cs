using System;
using System.Threading.Tasks;
using Android.Support.Design.Widget;
using Java.IO;
using lv.torvovio.shared;
using File = Java.IO.File;

namespace lv.torvovio.android
{
	public class SnackbarCallbackDelete : Snackbar.Callback
	{
		Item item;
		File jFile;

		Func<Item, Task> remoteDelete;
		Func<File, Task> localDelete;

		public SnackbarCallbackDelete(Item item, File jFile = null, Func<Item, Task> remoteDelete = null, Func<File, Task> localDelete = null)
		{
			this.item = item;
			this.jFile = jFile;
			this.remoteDelete = remoteDelete;
			this.localDelete = localDelete;
		}

		public event Action<Item, File> ItemDeleted;

		public event Action<Item, File> Undo;

		public override void OnDismissed(Snackbar snackbar, int evt)
		{
			// Dismissal by the action button means undo; any other dismissal, including timeout or
			// swipe, commits the delete.
			if (evt == DismissEventAction)
			{
				Undo?.Invoke(item, jFile);
			}
			else
			{
				// Deletion runs on a pool thread, so ItemDeleted is raised off the UI thread; a
				// delete that throws is reported, and ItemDeleted is raised after it all the same.
				Task.Run(async () =>
				{
					try
					{
						// Local deletion runs before remote, and either may be skipped when its
						// delegate is null.
						if (localDelete != null)
						{
							await localDelete(jFile);
						}

						if (remoteDelete != null)
						{
							await remoteDelete(item);
						}
					}
					catch (Exception e)
					{
						Xamarin.Insights.Report(e, Xamarin.Insights.Severity.Error);
					}

					ItemDeleted?.Invoke(item, jFile);
				});
			}
		}
	}
}
