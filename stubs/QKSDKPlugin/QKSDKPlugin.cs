// Stand-in for the game's Android SDK plug-in, the Java class com.briritra.qksdk.QKSDK that AdapterForAndroid
// calls (getInstance, RegPlugins, GetPluginParam, UnityMessage, GetSign). Not rebuilt: its parameters come from
// the player's settings; it listens for the game's ShowLoginUI and answers with an auto-register login for the
// settings' account, as its native login window would; payment is never made (it answers unpaid). Its answers
// go to the game as the Java side's UnitySendMessage would: PluginMessage on the SDKInstance object.
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UnityEngine;

[AndroidJavaStandIn("com.briritra.qksdk.QKSDK")]
public class QKSDKPlugin
{
    /// <summary>The plug-in's parameters (Version, ChannelName, ServerListUrl, ...), set by the player.</summary>
    public static Dictionary<string, string> Params = new Dictionary<string, string>();

    /// <summary>The object the plug-in's messages are sent to.</summary>
    public const string MessageObject = "SDKInstance";

    static QKSDKPlugin s_Instance;

    public static QKSDKPlugin getInstance()
    {
        if (s_Instance == null) s_Instance = new QKSDKPlugin();
        return s_Instance;
    }

    public void RegPlugins()
    {
        Listen("ShowLoginUI");
        Listen("CreatePayOrderSuccess");
    }

    public string GetPluginParam(string param)
    {
        string value;
        return Params.TryGetValue(param, out value) ? value : string.Empty;
    }

    public void UnityMessage(string message)
    {
        Message msg = JsonSerializer.Deserialize<Message>(message);
        if (msg == null || msg.Name != "SendCommand" || msg.Params == null) return;
        string name;
        msg.Params.TryGetValue("name", out name);
        Dictionary<string, string> args = new Dictionary<string, string>();
        string json;
        if (msg.Params.TryGetValue("Params", out json) && !string.IsNullOrEmpty(json))
            args = JsonSerializer.Deserialize<Dictionary<string, string>>(json) ?? args;

        if (name == "ShowLoginUI")
        {
            Send("RequestAutoRegistLogin", new Dictionary<string, string> {
                { "Account", GetPluginParam("Account") },
                { "Password", GetPluginParam("Password") },
                { "FromType", GetPluginParam("AccountFromType") },
            });
        }
        else if (name == "CreatePayOrderSuccess")
        {
            Debug.Log("QKSDK plug-in: payment not made (unpaid)");
        }
    }

    /// <summary>Signs the text it is given: the MD5 hex of its UTF-8 bytes.</summary>
    public string GetSign(string signString)
    {
        using (MD5 md5 = MD5.Create())
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(signString))) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }

    class Message
    {
        public string Name { get; set; }
        public Dictionary<string, string> Params { get; set; }
    }

    static void Listen(string command)
    {
        SendToGame(new Message { Name = "ListenCommand", Params = new Dictionary<string, string> { { "name", command } } });
    }

    static void Send(string command, Dictionary<string, string> args)
    {
        SendToGame(new Message { Name = "SendCommand", Params = new Dictionary<string, string> {
            { "name", command }, { "Params", JsonSerializer.Serialize(args) } } });
    }

    static void SendToGame(Message msg)
    {
        GameObject target = GameObject.Find(MessageObject);
        if (target != null)
            target.SendMessage("PluginMessage", JsonSerializer.Serialize(msg));
        else
            Debug.LogWarning("QKSDK plug-in: no " + MessageObject + " object for " + msg.Name);
    }
}
