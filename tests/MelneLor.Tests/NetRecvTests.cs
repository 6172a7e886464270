/*
 * Builds a downlink frame body by hand and feeds it to GameNetService's private OnRecvBin through
 * reflection. The body is a gzipped named array of replies, each passed to the listener registered
 * under its name. The global link keys in ClassCfg are swapped for test keys during the call, so
 * an encrypted entry can be built with known keys and read back.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Xunit;

namespace MelneLor.Tests
{
    // A downlink frame's body reaches the listeners as GameNetService receives it (the socket side is tested with the
    // stand-in game server).
    public class NetRecvTests
    {
        [Fact]
        public void GameNetService_DecryptsNamedRepliesOfAGZippedArray_AndPassesOthersRaw()
        {
            var keys = new byte[] { 3, 9, 27 };
            var chars = new[] { 'm', 'L' };
            // The link keys as the entry script set them, put back after.
            byte[] startIds = ClassCfg.SceneGameID_X.ToArray();
            char[] startNames = ClassCfg.SceneGameName_X.ToArray();
            ClassCfg.SceneGameID_X.Clear(); ClassCfg.SceneGameID_X.AddRange(keys);
            ClassCfg.SceneGameName_X.Clear(); ClassCfg.SceneGameName_X.AddRange(chars);

            var got = new List<string>();
            GameNetService.AddListener("ReSguide", m => got.Add("ReSguide:" + m.StrValue("GJD")));
            GameNetService.AddListener("ReShop", m => got.Add(m.StrValue("name") + ":" + m.StrValue("safestr")));

            var reply = new QK_JsonValue_Map();
            reply.addStrValue("r", "0");
            reply.addStrValue("GJD", "12");
            var arr = new QK_JsonValue_Array();
            // The ReSguide entry is encrypted with the test keys, while the ReShop entry is left
            // as plain text.
            arr.addStrValue("ReSguide", CSafe.Encrypt(reply.ToString(), keys, chars));
            arr.addStrValue("ReShop", "opaque");
            // The whole array's text is gzipped, as the frame body arrives on the wire.
            byte[] frameBody = CGZipUtil.Compress(Encoding.UTF8.GetBytes(arr.ToString()));

            // OnRecvBin is private and static, so reflection reaches it; the second argument is
            // passed as 0.
            typeof(GameNetService).GetMethod("OnRecvBin", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { frameBody, 0u });
            // The keys are put back before the assertion, so a mismatch in the results still
            // leaves them restored.
            ClassCfg.SceneGameID_X.Clear(); ClassCfg.SceneGameID_X.AddRange(startIds);
            ClassCfg.SceneGameName_X.Clear(); ClassCfg.SceneGameName_X.AddRange(startNames);
            // The ReSguide listener sees the decrypted map's GJD, and the ReShop listener sees a
            // map whose name is the entry's key and whose safestr is the raw text.
            Assert.Equal(new[] { "ReSguide:12", "ReShop:opaque" }, got);
        }
    }
}
