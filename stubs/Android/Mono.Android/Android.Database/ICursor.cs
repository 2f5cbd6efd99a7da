// Stands in for Mono.Android's Android.Database.ICursor: rows a query returns, read from before the first row on.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Database
{
	[Register("android/database/Cursor", DoNotGenerateAcw = true)]
	public interface ICursor : IJavaObject
	{
		int Count { get; }

		bool MoveToFirst();

		int GetColumnIndex(string columnName);

		string GetString(int columnIndex);

		int GetInt(int columnIndex);

		long GetLong(int columnIndex);

		void Close();
	}

	// Rows kept in memory, as Android's MatrixCursor.
	internal class Cursor : Java.Lang.Object, ICursor
	{
		readonly string[] columns;
		readonly List<object[]> rows;
		int position = -1;

		internal Cursor(string[] columns, List<object[]> rows)
		{
			this.columns = columns;
			this.rows = rows;
		}

		public int Count => rows.Count;

		public bool MoveToFirst() => (position = 0) < rows.Count;

		public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);

		/// <summary>
		/// Reading before MoveToFirst, or on an empty cursor, throws ArgumentOutOfRangeException
		/// here, where Android throws CursorIndexOutOfBoundsException.
		/// </summary>
		public string GetString(int columnIndex) => rows[position][columnIndex]?.ToString();

		public int GetInt(int columnIndex) => Convert.ToInt32(rows[position][columnIndex]);

		public long GetLong(int columnIndex) => Convert.ToInt64(rows[position][columnIndex]);

		public void Close()
		{
		}
	}
}
