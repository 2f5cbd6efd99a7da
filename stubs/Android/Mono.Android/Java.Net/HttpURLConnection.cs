// Stands in for Mono.Android's Java.Net.URL and HttpURLConnection: real HTTP through System.Net.Http, the body streamed as it is written.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Host;
using Android.Runtime;

namespace Java.Net
{
	[Register("java/net/URL", DoNotGenerateAcw = true)]
	public sealed class URL : Java.Lang.Object
	{
		readonly string spec;

		public URL(string spec)
		{
			this.spec = spec;
		}

		/// <summary>
		/// Any URL gets an HTTP connection in this stub, while Java picks the connection by the
		/// URL's protocol.
		/// </summary>
		public URLConnection OpenConnection() => new HttpURLConnection(spec);

		public override string ToString() => spec;
	}

	[Register("java/net/URLConnection", DoNotGenerateAcw = true)]
	public abstract class URLConnection : Java.Lang.Object
	{
	}

	// The request goes when the output stream is first asked for (its body then follows what is written) or when the response is.
	[Register("java/net/HttpURLConnection", DoNotGenerateAcw = true)]
	public class HttpURLConnection : URLConnection
	{
		readonly string url;
		readonly Dictionary<string, string> properties = new Dictionary<string, string>();
		readonly TaskCompletionSource<Stream> body = new TaskCompletionSource<Stream>(TaskCreationOptions.RunContinuationsAsynchronously);
		readonly TaskCompletionSource written = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
		Task<HttpResponseMessage> sending;
		Stream output;
		bool chunked;

		internal HttpURLConnection(string url)
		{
			this.url = url;
		}

		public bool DoInput { get; set; } = true;

		public bool DoOutput { get; set; }

		public bool UseCaches { get; set; }

		public string RequestMethod { get; set; } = "GET";

		public void SetRequestProperty(string key, string value) => properties[key] = value;

		/// <summary>
		/// The chunk length is ignored in this stub, while Android's HttpURLConnection uses it as
		/// the size of each chunk sent.
		/// </summary>
		public void SetChunkedStreamingMode(int chunkLength) => chunked = true;

		Task<HttpResponseMessage> Send()
		{
			if (sending != null)
				return sending;
			var request = new HttpRequestMessage(new HttpMethod(RequestMethod), url) { Content = DoOutput ? new Body(this) : null };
			request.Headers.TransferEncodingChunked = DoOutput && chunked;
			foreach (var p in properties)
				if (!request.Headers.TryAddWithoutValidation(p.Key, p.Value))
					request.Content?.Headers.TryAddWithoutValidation(p.Key, p.Value);
			return sending = Phone.Http.SendAsync(request, HttpCompletionOption.ResponseHeadersRead);
		}

		public Stream OutputStream => output ??= new Output(this);

		HttpResponseMessage Response()
		{
			Send();
			written.TrySetResult();
			try
			{
				return sending.GetAwaiter().GetResult();
			}
			catch (HttpRequestException e)
			{
				throw new Java.IO.IOException(e.Message);
			}
		}

		public HttpStatus ResponseCode => (HttpStatus)(int)Response().StatusCode;

		/// <summary>
		/// The body is given whatever the status here, unlike Android, whose getInputStream throws
		/// for error statuses such as 404.
		/// </summary>
		public Stream InputStream => Response().Content.ReadAsStream();

		// The request's body: the stream to the server, held open until the output is closed or the response asked for.
		class Body : HttpContent
		{
			readonly HttpURLConnection connection;

			internal Body(HttpURLConnection connection)
			{
				this.connection = connection;
			}

			protected override async Task SerializeToStreamAsync(Stream stream, TransportContext context)
			{
				connection.body.TrySetResult(stream);
				await connection.written.Task.ConfigureAwait(false);
			}

			protected override bool TryComputeLength(out long length)
			{
				length = -1;
				return false;
			}
		}

		class Output : Stream
		{
			readonly HttpURLConnection connection;

			internal Output(HttpURLConnection connection)
			{
				this.connection = connection;
			}

			// The stream to the server, once the request is under way.
			Stream Target()
			{
				var sending = connection.Send();
				Task.WaitAny(connection.body.Task, sending);
				if (!connection.body.Task.IsCompleted)
					throw new Java.IO.IOException(sending.IsFaulted ? sending.Exception.InnerException.Message : "The server answered before the request's body");
				return connection.body.Task.Result;
			}

			public override void Write(byte[] buffer, int offset, int count) => Target().Write(buffer, offset, count);

			public override void Flush() => Target().Flush();

			protected override void Dispose(bool disposing) => connection.written.TrySetResult();

			public override bool CanRead => false;
			public override bool CanSeek => false;
			public override bool CanWrite => true;
			public override long Length => throw new NotSupportedException();
			public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
			public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
			public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
			public override void SetLength(long value) => throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Only Ok is defined in this stub, while Mono.Android's HttpStatus names the other HTTP status
	/// codes too.
	/// </summary>
	public enum HttpStatus
	{
		Ok = 200,
	}
}
