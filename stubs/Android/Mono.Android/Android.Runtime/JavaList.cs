// Stands in for Mono.Android's Android.Runtime.JavaList, JavaList<T> and JavaCollection<T>: Java lists kept in C#.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime
{
	[Register("java/util/ArrayList", DoNotGenerateAcw = true)]
	public class JavaList : Java.Lang.Object, IList
	{
		internal readonly List<object> items = new List<object>();

		public JavaList()
		{
		}

		public JavaList(IEnumerable items)
		{
			foreach (var item in items)
				this.items.Add(item);
		}

		/// <summary>
		/// A list made from a handle starts empty here, where Mono.Android's reads the Java list
		/// the handle names.
		/// </summary>
		public JavaList(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => GetObject<JavaList>(handle, transfer);

		public static IntPtr ToLocalJniHandle(IList items) => items == null ? IntPtr.Zero : ((items as IJavaObject) ?? new JavaList(items)).Handle;

		public int Count => items.Count;

		public bool IsReadOnly => false;

		public bool IsFixedSize => false;

		public bool IsSynchronized => false;

		public object SyncRoot => items;

		object IList.this[int index] { get => items[index]; set => items[index] = value; }

		public int Add(object value)
		{
			items.Add(value);
			return items.Count - 1;
		}

		public void Clear() => items.Clear();

		public bool Contains(object value) => items.Contains(value);

		public int IndexOf(object value) => items.IndexOf(value);

		public void Insert(int index, object value) => items.Insert(index, value);

		public void Remove(object value) => items.Remove(value);

		public void RemoveAt(int index) => items.RemoveAt(index);

		public void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);

		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}

	[Register("java/util/ArrayList", DoNotGenerateAcw = true)]
	public class JavaList<T> : JavaList, IList<T>
	{
		public JavaList()
		{
		}

		public JavaList(IEnumerable<T> items) : base(items)
		{
		}

		public JavaList(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		public static new IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => GetObject<JavaList<T>>(handle, transfer);

		public static IntPtr ToLocalJniHandle(IList<T> items) => items == null ? IntPtr.Zero : ((items as IJavaObject) ?? new JavaList<T>(items)).Handle;

		public T this[int index] { get => (T)items[index]; set => items[index] = value; }

		public void Add(T item) => items.Add(item);

		public bool Contains(T item) => items.Contains(item);

		public int IndexOf(T item) => items.IndexOf(item);

		public void Insert(int index, T item) => items.Insert(index, item);

		public bool Remove(T item) => items.Remove(item);

		public void CopyTo(T[] array, int index)
		{
			foreach (T item in items)
				array[index++] = item;
		}

		public new IEnumerator<T> GetEnumerator()
		{
			foreach (T item in items)
				yield return item;
		}
	}

	[Register("java/util/Collection", DoNotGenerateAcw = true)]
	public class JavaCollection<T> : JavaList<T>
	{
		public JavaCollection(IEnumerable<T> items) : base(items)
		{
		}

		public JavaCollection(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		public static new ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => GetObject<JavaCollection<T>>(handle, transfer);

		public static IntPtr ToLocalJniHandle(ICollection<T> items) => items == null ? IntPtr.Zero : ((items as IJavaObject) ?? new JavaCollection<T>(items)).Handle;
	}
}
