// Stand-in for Xceed.Chart.Utilities.Compression.Deflate: gzip compression of an output stream.
using System;
using System.IO;
using System.IO.Compression;

namespace Xceed.Chart.Utilities.Compression
{
	public class Deflate
	{
		private Deflate()
		{
		}

		/// <summary>
		/// Returns a stream that writes the gzip-compressed form of what is written to it into stream;
		/// closing it finishes the gzip data and closes stream
		/// </summary>
		public static Stream GetGZipCompressStreamFromStream(Stream stream)
		{
			return new GZipStream(stream, CompressionMode.Compress);
		}
	}
}
