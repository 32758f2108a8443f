// Replacement for the ComponentAce zlib library that ByteArray.cs uses.
// Only the members ByteArray calls; the compression itself is done by System.IO.Compression.ZLibStream.
using System;
using System.IO;
using System.IO.Compression;

namespace ComponentAce.Compression.Libs.zlib
{
	public static class zlibConst
	{
		public const int Z_DEFAULT_COMPRESSION = -1;
	}

	// Built without a level it inflates what is written into the target; with a level it deflates.
	// Flush does not end the stream: Close finishes it and closes the target.
	public class ZOutputStream : Stream
	{
		private Stream mTarget;
		private ZLibStream mDeflater;
		private MemoryStream mInput;

		public ZOutputStream(Stream target)
		{
			mTarget = target;
			mInput = new MemoryStream();
		}

		public ZOutputStream(Stream target, int level)
		{
			mTarget = target;
			mDeflater = new ZLibStream(target, CompressionLevel.Optimal, true);
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			if (mDeflater != null)
			{
				mDeflater.Write(buffer, offset, count);
			}
			else
			{
				mInput.Write(buffer, offset, count);
			}
		}

		public override void Flush()
		{
		}

		public override void Close()
		{
			if (mDeflater != null)
			{
				mDeflater.Dispose();
			}
			else
			{
				mInput.Position = 0;
				using (ZLibStream inflater = new ZLibStream(mInput, CompressionMode.Decompress))
				{
					inflater.CopyTo(mTarget);
				}
			}
			mTarget.Close();
			base.Close();
		}

		public override bool CanRead { get { return false; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return true; } }
		public override long Length { get { throw new NotSupportedException(); } }
		public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
	}
}
