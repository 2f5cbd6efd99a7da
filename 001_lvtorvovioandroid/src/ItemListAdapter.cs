/*
 * Shows a list of files and folders in a RecyclerView, with an optional header row that names the
 * current sort key and toggles ascending or descending order. The header is backed by a
 * placeholder Item kept at index 0 once Sort has run with a sort key, so index-based routines
 * offset by one while showHeader is set. Rows for files being uploaded show a progress bar, and
 * rows for failed uploads get their own view type and tint. Image files get thumbnails that are
 * downloaded in the background, kept in the shared LruCache under the item name, and applied by
 * posting a row refresh to the UI thread. Upload events from UploadService update the uploaded row
 * and the parent folder's file count, and AnimateTo reconciles the shown list with a new one
 * through removal, insertion and move notifications before sorting again.
 */
using Android.Support.V7.Widget;
using System.Collections.Generic;
using System;
using Android.Views;
using Android.Util;
using System.Threading.Tasks;
using Android.Graphics;
using Java.Lang;
using Android.Gms.Common.Images;
using Android.Widget;
using Android.Content;
using lv.torvovio.shared;
using Android.App;
using Android.Support.V4.Content;
using Android.Content.Res;
using System.Text;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.Content.Res;


namespace lv.torvovio.android
{
    /// <summary>
    /// Items are held in one mutable list that is also the adapter's data, so every position given
    /// to RecyclerView is an index in that list, header slot included.
    /// </summary>
    public class ItemListAdapter : RecyclerView.Adapter
    {
        private const string TAG = "ItemListAdapter";

        /// <summary>
        /// When false, normal rows use the layout without the options menu and their holders get no
        /// menu callback; failed-upload rows keep the menu either way.
        /// </summary>
        public bool DisplayOptionsMenu { get; set; } = true;
        /// <summary>
        /// Copied onto each created row view's Clickable in OnCreateViewHolder, so a change only
        /// reaches holders created afterwards; header views are returned before that step.
        /// </summary>
        public bool ItemsClickable { get; set; } = true;
        /// <summary>
        /// String resource placed before the upload date in each non-uploading row's description.
        /// </summary>
        public int DateDescriptionRes { get; set; } = Resource.String.last_updated;

        /// <summary>
        /// Values returned by GetItemViewType; RecyclerView reuses a holder only for rows of the
        /// same type, which keeps the failed-upload tint and the progress layout on their own rows.
        /// </summary>
        private enum ViewType
        {
            Normal = 0,
            FileUploading = 1,
            Header = 2,
            FailedToUpload = 3
        }

        /// <summary>
        /// Raised with the position the row holder reports when a row is clicked.
        /// </summary>
        public event EventHandler<int> ItemClick;
        public event ItemMenuClickEventHandler ItemMenuClick;

        /// <summary>
        /// Thumbnail cache keyed by item Name, read in OnBindViewHolder and ItemNeedsThumbnail and
        /// filled by the thumbnail downloads.
        /// </summary>
        private readonly LruCache cache;

        /// <summary>
        /// Flipped by a header click; Sort reverses the sorted rows when it is set.
        /// </summary>
        public bool DescendingOrder { get; set; }
        public bool DisplayFullPath { get; set; }
        /// <summary>
        /// Becomes true the first time Sort runs with a sort key, when a placeholder Item is
        /// inserted at index 0 to back the header row.
        /// </summary>
        private bool showHeader;

        /// <summary>
        /// Stored by reference in the constructor and replaced with a copy in UpdateList; ItemList
        /// hands out this same instance, header placeholder included.
        /// </summary>
        private List<Item> itemList;
        public List<Item> ItemList => itemList;

        /// <summary>
        /// Sort key used by Sort, the header label and Comparer; a change takes effect on the next
        /// Sort call.
        /// </summary>
        public SortBy SortBy { get; set; }

        /// <summary>
        /// Keeps the caller's list as given, not a copy, and hooks the static upload events so rows
        /// refresh when uploads finish or fail.
        /// </summary>
        public ItemListAdapter(List<Item> itemList, LruCache cache)
        {
            this.itemList = itemList;
            this.cache = cache;
            SortBy = SortBy.None;
            UploadService.FileUploaded += FileUploaded;
            UploadService.FileUploadError += FileUploadFailed;
            // The initial thumbnail pass runs on a pool thread. Its NotifyItemChanged calls are
            // posted to the UI thread.
            Task.Run(() => GetThumbnailsAsync());
        }

        /// <summary>
        /// Builds a new comparer for the current SortBy on each read; None gives null, but Sort
        /// returns before reading this when SortBy is None.
        /// </summary>
        private System.Collections.Generic.IComparer<lv.torvovio.shared.Item> Comparer
        {
            get
            {
                switch (SortBy)
                {
                    case SortBy.Kind:
                        return new KindComparer();
                    case SortBy.Name:
                        return new NameComparer();
                    case SortBy.Date:
                        return new DateComparer();
                    case SortBy.Size:
                        return new SizeComparer();
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Fills a recycled holder for the row at position. The header row gets the sort label and
        /// arrow and stops there; item rows get their name, description or progress, an icon, the
        /// failed-upload state and the synced marker. Visuals that can differ between items of one
        /// view type are set on every bind because holders are reused.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // With a header shown, position 0 reads the placeholder Item, which the header branch
            // never uses.
            var item = itemList[position];

            if (holder is VHHeader)
            {
                var text = 0;
                switch (SortBy)
                {
                    case SortBy.Date:
                        text = Resource.String.DateuploadedInInterface;
                        break;
                    case SortBy.Kind:
                        text = Resource.String.Kind;
                        break;
                    case SortBy.Name:
                        text = Resource.String.Name;
                        break;
                    case SortBy.Size:
                        text = Resource.String.Size;
                        break;
                    default:

                        break;
                }

                (holder as VHHeader).OrderByText.Text = Application.Context.GetString(text);
                // The arrow is turned here only for descending order; OnHeaderClick animates it in
                // both directions afterwards.
                if (DescendingOrder)
                {
                    (holder as VHHeader).ArrowImage.Rotation = 180;
                }
                return;
            }

            var h = holder as VHItem;

            if (DisplayFullPath)
            {
                h.ItemName.Text = item.FullName;
            }
            else
            {
                h.ItemName.Text = item.Name;
            }

            // Uploading rows get the file name, upload id and progress percentage instead of a
            // description text.
            if (h is VHItemUploading)
            {
                (h as VHItemUploading).FileName = itemList[position].Name;
                (h as VHItemUploading).FileId = (itemList[position] as UploadingFile).Id;
                (h as VHItemUploading).ProgressBar.Progress = (item as UploadingFile).Percentage;
            }
            else
            {
                // The description is the date label, a space, the upload date in the current
                // culture's short date pattern, then either the folder's file count or the file's
                // size string, each behind its own label.
                var description = new StringBuilder(Application.Context.GetString(DateDescriptionRes));
                description.Append(" ").Append(itemList[position].UploadDate.ToString("d"));
                // Rows that are not folders are used as File items, since the cast result is read
                // directly for SizeString.
                if (itemList[position] is Folder)
                {
                    description.Append(" ").Append(Application.Context.GetString(Resource.String.FilesInInterface)).Append(" ")
                        .Append((itemList[position] as Folder).FileCount);
                }
                else
                {
                    description.Append(" ").Append(Application.Context.GetString(Resource.String.SizeInInterface)).Append(" ")
                        .Append((item as lv.torvovio.shared.File).SizeString);
                }

                h.ItemDescription.Text = description.ToString();
            }

            // -1 means no resource icon is set below: only the image case leaves it there, after
            // putting a cached thumbnail bitmap straight on the icon view.
            int icon = -1;



            // Files with a MIME type pick an icon by exact, case-sensitive match; items that are
            // not File, and files whose MimeType is null, get the blank icon.
            if (item is lv.torvovio.shared.File && itemList[position] is lv.torvovio.shared.File && ((lv.torvovio.shared.File)itemList[position]).MimeType != null)
            {
                switch (((lv.torvovio.shared.File)itemList[position]).MimeType)
                {
                    case "video/3gpp2":
                    case "video/3gpp":
                    case "video/x-ms-asf":
                    case "video/x-msvideo":
                    case "video/annodex":
                    case "video/x-dv":
                    case "video/divx":
                    case "video/x-flv":
                    case "video/x-ivf":
                    case "video/mpeg":
                    case "video/vnd.dlna.mpeg-tts":
                    case "video/x-m4v":
                    case "video/quicktime":
                    case "video/x-sgi-movie":
                    case "video/mp4":
                    case "video/webm":
                    case "video/x-ms-wm":
                    case "video/x-ms-wma":
                    case "video/x-ms-wmp":
                    case "video/x-ms-wmv":
                    case "video/x-ms-wmx":
                        icon = Resource.Drawable.video;
                        break;
                    case "application/x-7z-compressed":
                    case "application/x-rar-compressed":
                    case "application/x-compress":
                    case "application/zip":
                        icon = Resource.Drawable.archive;
                        break;
                    case "audio/audible":
                    case "audio/aac":
                    case "audio/vnd.audible.aax":
                    case "audio/ac3":
                    case "audio/aiff":
                    case "audio/basic":
                    case "audio/annodex":
                    case "audio/flac":
                    case "audio/x-mpegurl":
                    case "audio/m4a":
                    case "audio/m4b":
                    case "audio/m4p":
                    case "audio/x-m4r":
                    case "audio/mid":
                    case "audio/mpeg":
                    case "audio/ogg":
                    case "audio/scpls":
                    case "audio/x-pn-realaudio":
                    case "audio/x-sd2":
                    case "audio/x-smd":
                    case "audio/wav":
                        icon = Resource.Drawable.music;
                        break;
                    case "text/xml":
                    case "application/xml":
                    case "application/javascript":
                    case "application/json":
                    case "text/jscript":
                    case "text/html":
                        icon = Resource.Drawable.code;
                        break;
                    case "image/x-jg":
                    case "image/bmp":
                    case "image/gif":
                    case "image/x-icon":
                    case "image/ief":
                    case "image/pjpeg":
                    case "image/jpeg":
                    case "image/x-macpaint":
                    case "image/x-portable-bitmap":
                    case "image/pict":
                    case "image/x-portable-graymap":
                    case "image/png":
                    case "image/x-portable-anymap":
                    case "image/x-portable-pixmap":
                    case "image/x-quicktime":
                    case "image/x-cmu-raster":
                    case "image/vnd.rn-realflash":
                    case "image/x-rgb":
                    case "image/svg+xml":
                    case "image/tiff":
                    case "image/vnd.wap.wbmp":
                    case "image/vnd.ms-photo":
                    case "image/x-xbitmap":
                    case "image/x-xpixmap":
                    case "image/x-xwindowdump":
                        // A cached thumbnail for this name wins; otherwise the image icon shows
                        // until a download fills the cache and the row is refreshed.
                        var b = cache.Get(itemList[position].Name) as Bitmap;
                        if (b != null)
                        {
                            h.ItemIcon.SetImageBitmap(b);
                        }
                        else
                        {
                            icon = Resource.Drawable.image;
                        }

                        break;
                    case "text/plain":
                    case "text/css":
                    case "text/csv":
                    case "text/x-setext":
                    case "text/x-ms-group":
                    case "text/x-hdml":
                    case "text/x-component":
                    case "text/webviewhtml":
                    case "text/x-html-insertion":
                    case "text/richtext":
                        icon = Resource.Drawable.textfile;
                        break;
                    case "application/pdf":
                        icon = Resource.Drawable.pdf;
                        break;
                    case "application/msword":
                    case "application/vnd.ms-word.document.macroEnabled.12":
                    case "application/vnd.openxmlformats-officedocument.wordprocessingml.document":
                    case "application/vnd.ms-word.template.macroEnabled.12":
                    case "application/vnd.openxmlformats-officedocument.wordprocessingml.template":
                        icon = Resource.Drawable.word;
                        break;
                    case "application/vnd.ms-powerpoint":
                    case "application/vnd.ms-powerpoint.template.macroEnabled.12":
                    case "application/vnd.ms-powerpoint.addin.macroEnabled.12":
                    case "application/vnd.ms-powerpoint.slideshow.macroEnabled.12":
                    case "application/vnd.openxmlformats-officedocument.presentationml.presentation":
                        icon = Resource.Drawable.powerpoint;
                        break;
                    case "application/vnd.ms-excel":
                    case "application/vnd.ms-excel.addin.macroEnabled.12":
                    case "application/vnd.ms-excel.sheet.binary.macroEnabled.12":
                    case "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet":
                        icon = Resource.Drawable.excel;
                        break;
                    // Any MIME type not listed above falls back to the generic icon.
                    default:
                        icon = Resource.Drawable.generic;
                        break;
                }
            }
            else
            {
                icon = Resource.Drawable.blank;
            }
            // A folder whose Hash equals the stored photo folder hash gets the photo folder icon,
            // overriding the blank icon chosen above.
            if (item is lv.torvovio.shared.Folder && itemList[position].Hash == PrefHelper.PhotoFolderHash)
            {
                icon = Resource.Drawable.ic_photo_folder_grey600_36dp;
            }
            if (icon != -1)
            {
                h.ItemIcon.SetImageResource(icon);
            }

            // Failed uploads get a tinted background and the failure text in place of the
            // description; these rows have their own view type, so a tinted holder is reused only
            // for other failed rows.
            if (item is lv.torvovio.shared.File && (item as lv.torvovio.shared.File).FailedToUpload)
            {
                h.ItemView.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Application.Context, Resource.Color.failed_to_upload_item)));
                h.ItemDescription.Text = Application.Context.Resources.GetString(Resource.String.failed_to_upload);
            }
            // Set both ways because a recycled holder may still show the marker from a previous
            // folder.
            if (item is Folder && (item as Folder).Synced)
            {
                h.ShowSynced(true);
            }
            else
            {
                h.ShowSynced(false);
            }
        }

        /// <summary>
        /// Handles UploadService.FileUploaded: redraws the uploaded row, fetches its thumbnail if
        /// it is an image without one, and raises the file count of its parent folder when that
        /// folder is shown. Lookups use the list's equality, so items not in this adapter change
        /// nothing.
        /// </summary>
        private void FileUploaded(object sender, UploadingFile uploadedItem)
        {
            var index = itemList.IndexOf(uploadedItem);
            if (index != -1)
            {
                // Posted to the UI thread, where RecyclerView notifications belong; the index is
                // captured when the event arrives.
                Application.SynchronizationContext.Post(_ => NotifyItemChanged(index), null);
                // The thumbnail is fetched off the UI thread. The row is looked up again after
                // the bitmap is cached, so the refresh finds the item even if the list has
                // shifted since.
                Task.Run(async () =>
                {
                    if (ItemNeedsThumbnail(uploadedItem))
                    {
                        var bitmap = await UploadHelper.DownlaodThumbnailAsync(uploadedItem.Hash);
                        // A null bitmap or a nameless item leaves the cache untouched, since the
                        // name is the cache key.
                        if (bitmap != null && uploadedItem.Name != null)
                        {
                            cache.Put(uploadedItem.Name, bitmap);
                            Application.SynchronizationContext.Post(_ => NotifyItemChanged(uploadedItem), null);
                        }
                    }
                });
            }
            // Example: a file uploaded into a folder shown at index 3 raises that folder's
            // FileCount by one and redraws row 3; if the folder is not in the list, parentIndex is
            // -1 and nothing changes.
            var parentIndex = itemList.IndexOf(uploadedItem.Parent);
            if (parentIndex != -1)
            {
                (itemList[parentIndex] as Folder).FileCount++;
                Application.SynchronizationContext.Post(_ => NotifyItemChanged(parentIndex), null);
            }
        }
        /// <summary>
        /// Handles UploadService.FileUploadError by redrawing the file's row, found by item lookup,
        /// so the rebind reads the file's current FailedToUpload state through GetItemViewType and
        /// OnBindViewHolder.
        /// </summary>
        private void FileUploadFailed(System.Object sender, UploadingFile file)
        {
            Application.SynchronizationContext.Post(_ => NotifyItemChanged(file), null);
        }

        /// <summary>
        /// Order matters: the header slot is checked first, then failed uploads, then uploads.
        /// Example: an UploadingFile at 40 percent gives FileUploading, while the same file at 100
        /// gives Normal, so a finished upload switches layouts on its next refresh.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (showHeader && position == 0)
            {
                return (int)ViewType.Header;
            }
            if (itemList[position] is lv.torvovio.shared.File && (itemList[position] as lv.torvovio.shared.File).FailedToUpload)
            {
                return (int)ViewType.FailedToUpload;
            }
            if (itemList[position] is UploadingFile && (itemList[position] as UploadingFile).Percentage == 100)
            {
                return (int)ViewType.Normal;
            }
            if (itemList[position] is UploadingFile)
            {
                return (int)ViewType.FileUploading;
            }
            return (int)ViewType.Normal;
        }

        /// <summary>
        /// Inflates the layout for the view type and wires callbacks: the header gets only the sort
        /// toggle, uploading rows only the menu callback, normal rows a click plus, with
        /// DisplayOptionsMenu, a menu callback, and failed rows always both.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemLayoutView = null;
            RecyclerView.ViewHolder viewHolder = null;
            if (viewType == (int)ViewType.Header)
            {
                itemLayoutView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ItemListHeader, parent, false);
                return new VHHeader(itemLayoutView, OnHeaderClick);
            }
            switch (viewType)
            {
                case (int)ViewType.Normal:
                    itemLayoutView = LayoutInflater.From(parent.Context).Inflate(DisplayOptionsMenu ? Resource.Layout.ItemList : Resource.Layout.ItemListNoMenu, parent, false);
                    viewHolder = DisplayOptionsMenu ? new VHItem(itemLayoutView, OnClick, OnItemMenuClick) : new VHItem(itemLayoutView, OnClick);
                    break;
                case (int)ViewType.FileUploading:
                    itemLayoutView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ItemListUpload, parent, false);
                    viewHolder = new VHItemUploading(itemLayoutView, OnItemMenuClick);
                    break;
                case (int)ViewType.FailedToUpload:
                    itemLayoutView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ItemList, parent, false);
                    viewHolder = new VHItem(itemLayoutView, OnClick, OnItemMenuClick);
                    break;
            }
            // Header views, returned earlier, are not affected by ItemsClickable.
            itemLayoutView.Clickable = ItemsClickable;
            return viewHolder;
        }

        /// <summary>
        /// Counts the header placeholder too, so with a header there is one row more than there are
        /// items.
        /// </summary>
        public override int ItemCount => itemList.Count;

        /// <summary>
        /// Removes by list position, header slot included; an out-of-range position returns null
        /// and notifies nothing.
        /// </summary>
        public Item Remove(int position)
        {
            if (position >= 0 && position < itemList.Count)
            {
                var item = itemList[position];
                itemList.RemoveAt(position);
                NotifyItemRemoved(position);
                return item;
            }

            return null;
        }

        /// <summary>
        /// Removes the first element equal to item, if any, and notifies its old position.
        /// </summary>
        public void Remove(Item item)
        {
            var pos = itemList.IndexOf(item);
            if (pos != -1)
            {
                itemList.RemoveAt(pos);
                NotifyItemRemoved(pos);
            }
        }

        /// <summary>
        /// Appends after all rows, header included, and notifies the last position.
        /// </summary>
        public void Add(Item item)
        {
            itemList.Add(item);
            NotifyItemInserted(itemList.Count - 1);
        }

        /// <summary>
        /// index counts items only, not the header: it is range-checked against the current count
        /// first, then shifted by one when a header is shown. Example: with a header and three
        /// items (Count 4), Add(0, x) inserts at list index 1, right under the header.
        /// </summary>
        public void Add(int index, Item item)
        {
            if (index >= 0 && index <= itemList.Count)
            {
                if (showHeader)
                {
                    index++;
                }
                itemList.Insert(index, item);
                NotifyItemInserted(index);
            }
        }

        /// <summary>
        /// Positions are raw list indexes including the header; oldPos is read without a range
        /// check, so it must be valid.
        /// </summary>
        public void MoveItem(int oldPos, int newPos)
        {
            var item = itemList[oldPos];
            itemList.RemoveAt(oldPos);
            itemList.Insert(newPos, item);
            NotifyItemMoved(oldPos, newPos);
        }

        /// <summary>
        /// Replaces the data with a copy of the given list, so the caller's list is not changed by
        /// header insertion or sorting. With a header already shown a fresh placeholder goes to
        /// index 0 before sorting; otherwise Sort adds one when SortBy is set. Thumbnails for the
        /// new items are then fetched without awaiting.
        /// </summary>
        public void UpdateList(List<Item> itemList)
        {
            this.itemList = new List<Item>(itemList);
            if (showHeader)
            {
                this.itemList.Insert(0, new Item());
            }
            Sort();
            NotifyDataSetChanged();
            GetThumbnailsAsync();
        }

        /// <summary>
        /// Returns the list index, header slot included, of the first item whose Name equals name,
        /// or null when none matches.
        /// </summary>
        public int? GetItemIdByName(string name)
        {
            for (var i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].Name == name)
                {
                    return i;
                }
            }
            return null;
        }

        /// <summary>
        /// Orders the rows by SortBy and direction and notifies a full reload. The first call with
        /// a sort key sorts the whole list, reverses it for descending order, then turns the header
        /// on by inserting a placeholder at index 0; later calls sort and reverse only from index
        /// 1. Example: [c, a, b] with a comparer ordering a, b, c becomes [header, a, b, c], or
        /// [header, c, b, a] when descending.
        /// </summary>
        public void Sort()
        {
            // SortBy.None leaves the order and the header as they are.
            if (SortBy == SortBy.None)
            {
                return;
            }

            if (showHeader)
            {
                itemList.Sort(1, itemList.Count - 1, Comparer);
                if (DescendingOrder)
                {
                    itemList.Reverse(1, itemList.Count - 1);
                }
                NotifyDataSetChanged();
            }
            else
            {
                itemList.Sort(Comparer);
                if (DescendingOrder)
                {
                    itemList.Reverse();
                }
                showHeader = true;
                itemList.Insert(0, new Item());
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Reconciles the shown rows with newItems, which holds no header placeholder, by removing
        /// rows that are gone, inserting new ones and moving shifted ones, each with its own
        /// notification so RecyclerView can animate them.
        /// </summary>
        public void AnimateTo(List<Item> newItems)
        {
            ApplyAndAnimateRemovals(newItems);
            ApplyAndAnimateAdditions(newItems);
            ApplyAndAnimateMoveditems(newItems);
            // The shown items keep the chosen sort order under the header.
            Sort();
        }

        /// <summary>
        /// Redraws the row holding item, looked up by equality at call time, so callers need no
        /// position that may have shifted; items not in the list are ignored.
        /// </summary>
        public void NotifyItemChanged(Item item)
        {
            var pos = itemList.IndexOf(item);
            if (pos != -1)
            {
                NotifyItemChanged(pos);
            }
        }

        /// <summary>
        /// Walks from the end down to the first item row, so removals do not shift indexes still to
        /// be visited and the header placeholder is never removed.
        /// </summary>
        private void ApplyAndAnimateRemovals(List<Item> newItems)
        {
            for (int first = showHeader ? 1 : 0, i = itemList.Count - 1; i >= first; i--)
            {
                if (!newItems.Contains(itemList[i]))
                {
                    Remove(i);
                }

            }
        }

        /// <summary>
        /// Inserts each item of newItems that is missing from the list at its newItems index, in
        /// ascending order so earlier inserts are in place before later ones.
        /// </summary>
        void ApplyAndAnimateAdditions(List<Item> newItems)
        {
            for (int i = 0, count = newItems.Count; i < count; i++)
            {
                if (!itemList.Contains(newItems[i]))
                {
                    // newItems holds no header; Add shifts the index past the header itself.
                    Add(i, newItems[i]);
                }
            }
        }

        /// <summary>
        /// Walks newItems from the last index down to 1 and moves each item found at a different
        /// list index to that index.
        /// </summary>
        void ApplyAndAnimateMoveditems(List<Item> newItems)
        {
            for (int toPosition = newItems.Count - 1; toPosition >= 1; toPosition--)
            {
                var fromPosition = itemList.IndexOf(newItems[toPosition]);
                if (fromPosition >= 0 && fromPosition != toPosition)
                {
                    MoveItem(fromPosition, toPosition);
                }
            }
        }

        /// <summary>
        /// Forwards a row click to any ItemClick subscribers.
        /// </summary>
        void OnClick(int position)
        {
            ItemClick?.Invoke(this, position);
        }

        /// <summary>
        /// Forwards a menu click with the row position and the view the holder passes.
        /// </summary>
        void OnItemMenuClick(int position, View view)
        {
            ItemMenuClick?.Invoke(position, view);
        }

        /// <summary>
        /// Flips the direction without resorting: the rows under the header are already sorted, so
        /// reversing index 1 to the end gives the opposite order. The view passed by the header
        /// holder is rotated to 180 or back to 0, and every row except the header is redrawn.
        /// </summary>
        private void OnHeaderClick(View view)
        {
            DescendingOrder = !DescendingOrder;
            itemList.Reverse(1, itemList.Count - 1);
            if (DescendingOrder)
            {
                view.Animate().Rotation(180);
            }
            else
            {
                view.Animate().Rotation(0);
            }
            NotifyItemRangeChanged(1, itemList.Count - 1);
        }

        /// <summary>
        /// Walks the current list in order and downloads thumbnails one at a time for image files
        /// not yet cached; each success is cached under the item name and its row is refreshed on
        /// the UI thread.
        /// </summary>
        private async Task GetThumbnailsAsync()
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                var item = itemList[i];
                if (ItemNeedsThumbnail(item))
                {
                    var b = await UploadHelper.DownlaodThumbnailAsync(item.Hash);
                    if (b != null)
                    {
                        cache.Put(item.Name, b);
                        // The captured item, not i, is used so the refresh finds the item's
                        // current row even if the list changed during the download.
                        Application.SynchronizationContext.Post(_ => NotifyItemChanged(item), null);
                    }
                }
            }
        }

        /// <summary>
        /// True only for File items with a MIME type and a hash, whose MIME type starts with image
        /// in any letter case and whose name has no cached bitmap. Example: a file typed IMAGE/PNG
        /// with a hash and no cache entry qualifies; the same file once cached, or any folder, does
        /// not.
        /// </summary>
        private bool ItemNeedsThumbnail(Item item)
        {
            if (item is lv.torvovio.shared.File)
            {
                var file = item as lv.torvovio.shared.File;

                return file.MimeType != null && file.Hash != null && file.MimeType.StartsWith("image", StringComparison.InvariantCultureIgnoreCase) &&
                    cache.Get(file.Name) == null;
            }
            return false;
        }
    }
}
