// Part of the LZMA SDK stand-in: keeps the caller's stream open when SharpCompress disposes its LZMA stream.
using System.IO;

namespace SevenZip.Compression.LZMA
{
    class KeepOpenStream : Stream
    {
        readonly Stream mInner;
        public KeepOpenStream(Stream inner) { mInner = inner; }
        public override bool CanRead { get { return mInner.CanRead; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return mInner.CanWrite; } }
        public override long Length { get { return mInner.Length; } }
        public override long Position { get { return mInner.Position; } set { mInner.Position = value; } }
        public override void Flush() { mInner.Flush(); }
        public override int Read(byte[] buffer, int offset, int count) { return mInner.Read(buffer, offset, count); }
        public override long Seek(long offset, SeekOrigin origin) { return mInner.Seek(offset, origin); }
        public override void SetLength(long value) { mInner.SetLength(value); }
        public override void Write(byte[] buffer, int offset, int count) { mInner.Write(buffer, offset, count); }
        protected override void Dispose(bool disposing) { Flush(); }
    }
}
