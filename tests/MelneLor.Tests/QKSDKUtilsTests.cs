/*
 * Exercises the SDK helpers on their own, without booting the game: AES encryption and decryption,
 * building the signing source, MD5 and Base64 conversion, and delivery of a sent command to a
 * registered listener.
 */
using System.Collections.Generic;
using QKSDKUtils;
using Xunit;

public class QKSDKUtilsTests
{
    /// <summary>
    /// Keeps the string it is given and returns a value built from its length. That lets the test
    /// check both the source that NewSign builds and that NewSign returns the method's result.
    /// </summary>
    class RecordingSign : CISignMethod
    {
        public string Source;
        public string Sign(string str) { Source = str; return "signed:" + str.Length; }
    }

    [Fact]
    public void AesEncryptThenDecryptGivesTheJsonBack()
    {
        const string key = "0123456789abcdef";
        const string json = "{\"Account\":\"tester\",\"Password\":\"secret\"}";
        string cipher = CAES.Encrypt(key, json);
        Assert.NotEqual(json, cipher);
        // Dencrypt leaves the block padding in place (PaddingMode.None), as CFunction reads it.
        string plain = CAES.Dencrypt(key, cipher);
        // StartsWith rather than Equal, because the padding bytes trail the JSON.
        Assert.StartsWith(json, plain);
        // The 40-character JSON cannot come back at 40 characters. It comes back filled out to a
        // whole number of 16-byte blocks.
        Assert.Equal(0, plain.Length % 16);
    }

    [Fact]
    public void NewSignHandsTheSortedSourceWithTheSecretToTheSignMethod()
    {
        var method = new RecordingSign();
        // The keys are given out of order on purpose. The expected source has them sorted as
        // key=value pairs joined by '&', with the secret appended last.
        var param = new Dictionary<string, string> { { "Terminal", "t" }, { "AppKey", "k" }, { "Param", "p" } };
        string sign = CSign.NewSign(param, "secret", method);
        Assert.Equal("AppKey=k&Param=p&Terminal=t&secret", method.Source);
        // The source "AppKey=k&Param=p&Terminal=t&secret" is 34 characters long, so the result is
        // "signed:34".
        Assert.Equal("signed:" + method.Source.Length, sign);
    }

    [Fact]
    public void ConvertGivesMd5HexAndBase64()
    {
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", CConvert.ToMd5String("abc"));
        string b64 = CConvert.ToBase64String("1.0.6&{}");
        // Eight bytes encode to 12 Base64 characters. Since 8 mod 3 is 2, the last group carries
        // one '=' pad.
        Assert.Equal("MS4wLjYme30=", b64);
        Assert.Equal("1.0.6&{}", CConvert.FromBase64String(b64));
    }

    [Fact]
    public void SentCommandReachesItsListenerWithItsParams()
    {
        QKCommand received = null;
        QKCommand.QKCommandListener listener = cmd => received = cmd;
        QKCommand.RegListener("TestRequestLogin", listener);
        new QKCommand("TestRequestLogin").AddParam("Account", "tester").AddParam("FromType", 2).Send();
        QKCommand.UnRegListener("TestRequestLogin", listener);
        // This is checked only after UnRegListener, so the test relies on Send calling the
        // listener before Send returns.
        Assert.NotNull(received);
        Assert.Equal("tester", received.GetParamAsString("Account"));
        // FromType was added as the int 2 and reads back as an int.
        Assert.Equal(2, received.GetParamAsInt("FromType"));
    }
}
