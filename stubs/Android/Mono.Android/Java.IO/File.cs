// Stands in for Mono.Android's Java.IO.File: a path on this machine (the device's folders are under its data folder).
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Runtime;

namespace Java.IO
{
	[Register("java/io/Serializable", DoNotGenerateAcw = true)]
	public interface ISerializable : IJavaObject
	{
	}

	[Register("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object, ISerializable
	{
		public File(string path)
		{
			// This stub trims only trailing slashes, whereas Java also collapses doubled slashes.
			Path = path.Length > 1 ? path.TrimEnd('/') : path;
		}

		public File(string dirPath, string name) : this(dirPath == null ? name : dirPath.TrimEnd('/') + "/" + name.TrimStart('/'))
		{
		}

		public File(File dir, string name) : this(dir?.Path, name)
		{
		}

		public static string Separator => "/";

		public string Path { get; }

		public string Name => System.IO.Path.GetFileName(Path);

		public string AbsolutePath => System.IO.Path.GetFullPath(Path);

		/// <summary>
		/// Symbolic links stay unresolved here, unlike Java's canonical path.
		/// </summary>
		public string CanonicalPath => AbsolutePath;

		/// <summary>
		/// This stub takes the parent from the absolute path, so a bare relative name has a parent,
		/// whereas Java gives null.
		/// </summary>
		public File ParentFile => System.IO.Path.GetDirectoryName(AbsolutePath) is string parent ? new File(parent) : null;

		public bool IsDirectory => Directory.Exists(Path);

		public bool IsFile => System.IO.File.Exists(Path);

		public bool Exists() => IsFile || IsDirectory;

		public long Length() => IsFile ? new FileInfo(Path).Length : 0;

		public long LastModified() => Exists() ? new DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(Path)).ToUnixTimeMilliseconds() : 0;

		public File[] ListFiles() => IsDirectory ? Directory.GetFileSystemEntries(Path).OrderBy(p => p, StringComparer.Ordinal).Select(p => new File(p)).ToArray() : null;

		public Task<File[]> ListFilesAsync() => Task.Run(ListFiles);

		public bool Mkdir()
		{
			if (Exists() || !(ParentFile?.IsDirectory ?? false))
				return false;
			Directory.CreateDirectory(Path);
			return true;
		}

		public bool Delete()
		{
			try
			{
				if (IsFile)
					System.IO.File.Delete(Path);
				else if (IsDirectory)
					Directory.Delete(Path);
				else
					return false;
				return true;
			}
			catch (System.IO.IOException)
			{
				return false;
			}
		}

		public void DeleteOnExit() => AppDomain.CurrentDomain.ProcessExit += (s, e) => Delete();

		public bool SetWritable(bool writable)
		{
			if (!Exists())
				return false;
			var attributes = System.IO.File.GetAttributes(Path);
			System.IO.File.SetAttributes(Path, writable ? attributes & ~FileAttributes.ReadOnly : attributes | FileAttributes.ReadOnly);
			return true;
		}

		public override bool Equals(object obj) => obj is File other && other.Path == Path;

		public override int GetHashCode() => Path.GetHashCode();

		public override string ToString() => Path;
	}
}
