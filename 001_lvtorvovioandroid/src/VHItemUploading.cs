/*
 * Item row that shows upload progress for a single file by listening to upload progress reports.
 */
using System;
using Android.Media;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using lv.torvovio.shared;

namespace lv.torvovio.android
{
	public class VHItemUploading : VHItem
	{
		public VHItemUploading(View itemView, Action<int, View> menuListener) : base(itemView, menuListener) 
		{
			ProgressBar = itemView.FindViewById<ProgressBar>(Resource.Id.progressBarItemUploading);
            // Each holder subscribes to the static event, so every holder receives every report
            // and keeps only those for its own FileId.
            UploadService.UploadProgressMade += UpdateProgressbar;
		}

		public string FileName { get; set; }

		public uint FileId { get; set; }

		public ProgressBar ProgressBar { get; private set; }
		
		private void UpdateProgressbar(UploadingFile file, int percentage)
		{
			if(file.Id == FileId)
			{
				// The percentage is applied directly as the bar's progress.
				ProgressBar.Progress = percentage;
			}
		}
	}
}
