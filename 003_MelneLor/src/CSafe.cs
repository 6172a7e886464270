using System;
using System.Text;

/// <summary>
/// Text cipher of the game links (gateway and game server). The UTF-8 bytes of the text are XORed with
/// the byte key and with the character key, each repeated over the text, and the result is written as
/// Base64; Decrypt undoes it with the same two keys. The key lists come from ClassCfg (InitCharS).
/// </summary>
public static class CSafe
{
    public static string Encrypt(string text, byte[] keys, char[] keysInText)
    {
        return Convert.ToBase64String(Mix(Encoding.UTF8.GetBytes(text), keys, keysInText));
    }

    public static string Decrypt(string text, byte[] keys, char[] keysInText)
    {
        return Encoding.UTF8.GetString(Mix(Convert.FromBase64String(text), keys, keysInText));
    }

    private static byte[] Mix(byte[] data, byte[] keys, char[] keysInText)
    {
        for (int i = 0; i < data.Length; i++)
        {
            if (keys.Length > 0) data[i] ^= keys[i % keys.Length];
            if (keysInText.Length > 0) data[i] ^= (byte)keysInText[i % keysInText.Length];
        }
        return data;
    }
}
