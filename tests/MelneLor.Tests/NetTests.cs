/*
 * Tests the network layers one by one. The QKNode frame coder wraps a body with a header and reads
 * it back from a stream offset, and it throws when the length is shorter than the header. LZMA and
 * ProtoZip are checked by round trips. QK JSON parses, writes, reports errors, merges, clones and
 * serialises to binary, and CSafe encryption and decryption agree only with the same keys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MonoEX;
using Xunit;

namespace MelneLor.Tests
{
    public class NetTests
    {
        /// <summary>
        /// Both key arrays are shared by the frame test and the CSafe test.
        /// </summary>
        static readonly byte[] Keys = { 0x11, 0x5A, 0xC3 };
        static readonly char[] KeysInText = { 'q', 'K', '7', 'z' };

        [Fact]
        public void QKNodeFrame_EncodesARequestAndDecodesAReply()
        {
            var coder = new NMCoder_QKNode();
            var cmd = new QK_JsonValue_Map();
            cmd.addStrValue("n", "Gguide");
            byte[] body = Encoding.UTF8.GetBytes(CSafe.Encrypt(cmd.ToString(), Keys, KeysInText));

            // MakeCodingParam packs the link id, the flag and the serial that the header carries
            // and that decoding gives back.
            Assert.True(coder.Coding(body, NMCoder_QKNode.MakeCodingParam(7u, 99, -5), out byte[] frame));
            // The leading int counts the body plus 13; the header's bytes 8 to 11 hold the link id
            // and byte 12 holds the flag.
            Assert.Equal(body.Length + 13, BitConverter.ToInt32(frame, 0));
            Assert.Equal(new byte[] { 5, 0, 0, 0x80 }, frame[4..8]);
            Assert.Equal(7u, BitConverter.ToUInt32(frame, 8));
            Assert.Equal(99, frame[12]);

            // A reply frame behind two unrelated bytes, first cut short, then whole.
            var stream = new byte[2 + frame.Length];
            // The frame starts at offset 2, so Decoding has to honour its start index.
            frame.CopyTo(stream, 2);
            // One byte short, the frame is incomplete: Decoding returns false and consumes
            // nothing, so the caller waits for more data.
            Assert.False(coder.Decoding(stream, 2, (uint)frame.Length - 1, out _, out uint used, out _));
            Assert.Equal(0u, used);
            // With the full length, all of the frame's bytes are consumed, and the body comes back
            // along with the packed parameters.
            Assert.True(coder.Decoding(stream, 2, (uint)frame.Length, out byte[] reply, out used, out object[] pm));
            Assert.Equal((uint)frame.Length, used);
            NMCoder_QKNode.ParseDecodingParam(pm, out uint lid, out int serial, out byte flag);
            Assert.Equal((7u, -5, (byte)99), (lid, serial, flag));

            var back = new QK_JsonValue_Map();
            Assert.True(back.Parse(CSafe.Decrypt(Encoding.UTF8.GetString(reply), Keys, KeysInText)));
            Assert.Equal("Gguide", back.StrValue("n"));
        }

        [Fact]
        public void QKNodeFrame_RejectsALengthShorterThanItsHeader()
        {
            var bad = new byte[13];
            // The length field says 12, below the 13-byte header, and Decoding throws rather than
            // returning false.
            bad[0] = 12;
            Assert.Throws<Exception>(() => new NMCoder_QKNode().Decoding(bad, 0, 13, out _, out _, out _));
        }

        [Fact]
        public void Lzma_AndProtoZip_RoundTripAPayload()
        {
            byte[] payload = Encoding.UTF8.GetBytes(string.Concat(System.Linq.Enumerable.Repeat("<x n=\"core\" v=\"12\" s=\"3456\"/>", 200)));

            byte[] packed = LZMA.Compress(payload, 0, payload.Length, 0);
            Assert.True(packed.Length < payload.Length / 4);
            // Starting at byte 5, the packed data holds the original length as a 64-bit value,
            // after the 5 property bytes of the LZMA header.
            Assert.Equal(payload.Length, BitConverter.ToInt64(packed, 5));
            Assert.Equal(payload, LZMA.Decompress(packed, 0));

            byte[] proto = ProtoZip.CompressQKJsonProto("{\"n\":\"_Sync\"}");
            // The packed form begins with '#'.
            Assert.Equal((byte)'#', proto[0]);
            Assert.Equal("{\"n\":\"_Sync\"}", ProtoZip.DecompressQKJsonProto(proto));
            // Data that does not start with the expected mark gives null rather than an exception.
            Assert.Null(ProtoZip.DecompressProto(new byte[] { (byte)'x', 1, 2 }));
        }

        [Fact]
        public void QKJson_ParsesMapsAndArraysAndWritesThemBack()
        {
            const string text = "{ \"n\" : \"ReX\", \"r\":0, \"ok\":true, \"gone\":null,\n \"ply\":{\"Name\":\"A \\\"B\\\"\\n\\u00e9\"},"
                              + " \"list\":[\"a\", {\"k\":\"v\"}, []], \"named\":[\"_Sync\":\"s1\",\"CSync\":\"s2\"] }";
            var map = new QK_JsonValue_Map();
            // The parser accepts whitespace, escapes, numbers, booleans, null, nested maps and
            // arrays, and arrays whose items carry names.
            Assert.True(map.Parse(text));

            Assert.Equal("ReX", map.StrValue("n"));
            Assert.Equal("0", map.StrValue("r"));
            Assert.Equal("true", map.StrValue("ok"));
            // Scalars are kept as strings, so 0 and true read back as "0" and "true"; null, and
            // StrValue on a map, both give null.
            Assert.Null(map.StrValue("gone"));
            Assert.Null(map.StrValue("ply"));
            Assert.Null(map["missing"]);
            Assert.Equal("A \"B\"\né", ((QK_JsonValue_Map)map["ply"]).StrValue("Name"));

            var list = (QK_JsonValue_Array)map["list"];
            Assert.Equal(3, list.Count);
            Assert.Equal(QK_JsonValue.VTYPE.Map, list.DebugView[1].Value.GetValueType());
            var names = new List<string>();
            // Iterating an array gives key and value pairs, so named items keep their names.
            foreach (var item in (QK_JsonValue_Array)map["named"]) names.Add(item.Key + "=" + (string)(item.Value as QK_JsonValue_Str));
            Assert.Equal(new[] { "_Sync=s1", "CSync=s2" }, names);

            string written = map.ToString();
            // Written back, every scalar is quoted and whitespace is dropped, while escapes for
            // the quote and newline remain; parsing that output again writes the same text.
            Assert.Equal("{\"n\":\"ReX\",\"r\":\"0\",\"ok\":\"true\",\"gone\":null,\"ply\":{\"Name\":\"A \\\"B\\\"\\né\"},"
                       + "\"list\":[\"a\",{\"k\":\"v\"},[]],\"named\":[\"_Sync\":\"s1\",\"CSync\":\"s2\"]}", written);
            var again = new QK_JsonValue_Map();
            Assert.True(again.Parse(written));
            Assert.Equal(written, again.ToString());
        }

        [Fact]
        public void QKJson_ReportsWhereParsingStopped_AndAddModeKeepsEarlierKeys()
        {
            var map = new QK_JsonValue_Map();
            Assert.False(map.Parse("{\"a\":\"1\",\n  \"b\" \"2\"}", false, out int line, out int column));
            Assert.Equal((2, 7), (line, column));
            // A map will not parse an array, and an array will not accept text after its closing
            // bracket.
            Assert.False(new QK_JsonValue_Map().Parse("[\"a\"]"));
            Assert.False(new QK_JsonValue_Array().Parse("[\"a\"] x"));

            Assert.True(map.Parse("{\"a\":\"1\"}"));
            // In add mode the earlier keys stay: "a" keeps its place but takes the new value, and
            // "b" is appended; a success reports the position as -1, -1.
            Assert.True(map.Parse("{\"b\":\"2\",\"a\":\"3\"}", true, out line, out column));
            Assert.Equal((-1, -1), (line, column));
            Assert.Equal("{\"a\":\"3\",\"b\":\"2\"}", map.ToString());
            // Without add mode a parse replaces the content, so an empty object leaves no keys.
            Assert.True(map.Parse("{}"));
            Assert.Equal(0, map.Count);
        }

        [Fact]
        public void QKJson_CloneAndBinaryFormKeepTheTree()
        {
            var arr = new QK_JsonValue_Array();
            var inner = new QK_JsonValue_Map();
            inner.addStrValue("k", null);
            arr.addValue("m", inner);
            arr.addStrValue(string.Empty, "x");

            var clone = (QK_JsonValue_Array)arr.Clone();
            // The clone is deep: changing the inner map afterwards does not reach the clone.
            inner.addStrValue("k", "changed");
            // An item with an empty key is written without a name.
            Assert.Equal("[\"m\":{\"k\":null},\"x\"]", clone.ToString());

            var ms = new System.IO.MemoryStream();
            // Writing the tree to binary and filling a new array from those bytes gives the same
            // text.
            clone.WriteToBinary(new System.IO.BinaryWriter(ms));
            var read = new QK_JsonValue_Array();
            read.FillWithBinary(new System.IO.BinaryReader(new System.IO.MemoryStream(ms.ToArray())));
            Assert.Equal(clone.ToString(), read.ToString());
            // RemoveAt drops the item at that index, here the named map.
            read.RemoveAt(0);
            Assert.Equal("[\"x\"]", read.ToString());
        }

        [Fact]
        public void CSafe_EncryptAndDecryptMeet_AndOtherKeysDoNot()
        {
            const string plain = "{\"n\":\"UserLogin\",\"User\":\"张三\"}";
            string secret = CSafe.Encrypt(plain, Keys, KeysInText);

            // The ciphertext is not simply base64 of the UTF-8 text, and the plain command name
            // does not appear in it.
            Assert.DoesNotContain("UserLogin", secret);
            Assert.NotEqual(Convert.ToBase64String(Encoding.UTF8.GetBytes(plain)), secret);
            Assert.Equal(plain, CSafe.Decrypt(secret, Keys, KeysInText));
            // Changing one character key, or dropping one byte key, gives different text when
            // decrypting.
            Assert.NotEqual(plain, CSafe.Decrypt(secret, Keys, new[] { 'q', 'K', '7', 'y' }));
            Assert.NotEqual(plain, CSafe.Decrypt(secret, new byte[] { 0x11, 0x5A }, KeysInText));
        }
    }
}
