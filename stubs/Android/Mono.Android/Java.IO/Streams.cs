// Stands in for Mono.Android's Java.IO output streams and IO exceptions.
using System;
using System.IO;
using Android.Runtime;

namespace Java.IO
{
	// Writes to the .NET stream under it; closing it closes that stream.
	[Register("java/io/OutputStream", DoNotGenerateAcw = true)]
	public abstract class OutputStream : Java.Lang.Object
	{
		internal readonly Stream stream;

		protected OutputStream(Stream stream)
		{
			this.stream = stream;
		}

		public void Write(byte[] buffer, int offset, int count) => stream.Write(buffer, offset, count);

		public void Flush() => stream.Flush();

		public void Close() => stream.Dispose();

		protected override void Dispose(bool disposing) => Close();
	}

	[Register("java/io/DataOutputStream", DoNotGenerateAcw = true)]
	public class DataOutputStream : OutputStream
	{
		public DataOutputStream(Stream stream) : base(stream)
		{
		}

		// Each char's low byte, as Java's writeBytes.
		public void WriteBytes(string s)
		{
			var bytes = new byte[s.Length];
			for (int i = 0; i < s.Length; i++)
				bytes[i] = (byte)s[i];
			stream.Write(bytes, 0, bytes.Length);
		}
	}

	[Register("java/io/FileOutputStream", DoNotGenerateAcw = true)]
	public class FileOutputStream : OutputStream
	{
		public FileOutputStream(File file) : base(new FileStream(file.Path, FileMode.Create))
		{
		}
	}

	public class IOException : Exception
	{
		public IOException(string message) : base(message)
		{
		}
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message)
		{
		}
	}
}
