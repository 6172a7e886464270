/*
 * Checks that CGZipUtil compresses to the standard gzip format and back, for bytes and for
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Xunit;

namespace MelneLor.Tests
{
    public class NetGZipTests
    {
        [Fact]
        public void CGZipUtil_RoundTripsBytesAndText()
        {
            byte[] payload = Encoding.UTF8.GetBytes(new string('a', 3000) + "同步");
            byte[] zipped = CGZipUtil.Compress(payload);
            // The output starts with the gzip magic bytes, and 3000 repeated characters shrink to
            // fewer than 200 bytes.
            Assert.Equal(new byte[] { 0x1f, 0x8b }, zipped[..2]);
            Assert.True(zipped.Length < 200);
            Assert.Equal(payload, CGZipUtil.Decompress(zipped));

            Assert.Equal("{\"n\":\"x\"}", CGZipUtil.GZipDecompressString(CGZipUtil.GZipCompressString("{\"n\":\"x\"}")));
            // An empty string compresses to an empty string, not to an empty gzip stream.
            Assert.Equal(string.Empty, CGZipUtil.GZipCompressString(""));
        }
    }
}
