/*
 * Relays commands between the game's QKCommand bus and a native plugin through a JSON envelope
 * holding a Name and string parameters. PluginMessage decodes text from the plugin.
 * "ListenCommand" subscribes OnUnityCommand to a named command, and "SendCommand" rebuilds and
 * sends a QKCommand tagged "FromPlugins". OnUnityCommand serializes matching game commands back to
 * the plugin through SendToPlugin, ignoring the "FromPlugins" tag so plugin-originated commands
 * are not returned. The properties, including AccountFromType, are read through GetPluginParam,
 * which subclasses implement along with the transport.
 */
using System;
using System.Collections.Generic;
using QKSDKUtils;

namespace QKSDK
{
    public abstract class ISDKPlugin
    {
        public class InternalMsg
        {
            public string Name = string.Empty;

            public Dictionary<string, string> Params = new Dictionary<string, string>();

        }

        public abstract void RegPlugins();

        public abstract string GetPluginParam(string param);

        public abstract void SendToPlugin(string param);

        public abstract string GetSign(string signString);

        public void PluginMessage(string param)
        {
            try
            {
                // Any exception from parsing, a missing key or a listener is caught below and
                // logged instead of propagating to the caller.
                var obj = JsonHelper.FromJson<InternalMsg>(param);
                if (obj == null || string.IsNullOrEmpty(obj.Name))
                {
                    UnityEngine.Debug.LogWarning(string.Format("无法解析的SDK命令:{0}", param));
                    return;
                }

                switch (obj.Name)
                {
                    case "ListenCommand":
                        {
                            QKCommand.RegListener(obj.Params["name"], OnUnityCommand);                            
                        }
                        break;
                    case "SendCommand":
                        {
                            // The "FromPlugins" tag is what OnUnityCommand checks, which keeps
                            // this command from being sent straight back to the plugin.
                            var cmd = new QKCommand(obj.Params["name"], "FromPlugins");
                            if (obj.Params.ContainsKey("Params"))
                            {
                                // A nested value that parses to null adds no parameters, but the
                                // command is still sent.
                                var param1 = JsonHelper.FromJson<Dictionary<string, string>>(obj.Params["Params"]);
                                if (param1 != null)
                                {
                                    foreach (var item in param1)
                                    {
                                        cmd.AddParam(item.Key, item.Value);
                                    }
                                }
                            }
                            cmd.Send();
                        }
                        break;
                    default:
                        UnityEngine.Debug.LogWarning(string.Format("没有执行的SDK命令:{0}", obj.Name));
                        break;
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(string.Format("Parse Error:{0}", e.ToString()));
            }
        }


        public string AdInfo{ get { return GetPluginParam("AdInfo");} }

        public string AccountFromType { get { return GetPluginParam("AccountFromType"); } }

        public string ChannelName { get { return GetPluginParam("ChannelName"); } }

        public string Version { get { return GetPluginParam("Version"); } }

        public string ServerListUrl { get { return GetPluginParam("ServerListUrl"); } }

        public string ClientMd5 { get { return GetPluginParam("ClientMd5"); } }

        /// <summary>
        /// These flags are true only for the exact string "YES".
        /// </summary>
        public bool IsSupportExit { get { return "YES" == GetPluginParam("SupportExit"); } }

        public bool IsSupportAccountCenter { get { return "YES" == GetPluginParam("SupportAccountCenter"); } }

        public bool IsSupportLogout { get { return "YES" == GetPluginParam("SupportLogout"); } }

        public bool IsSupportLoginUI { get { return "YES" == GetPluginParam("SupportLoginUI"); } }

        public bool IsSupportMultPayPlatform { get { return "YES" == GetPluginParam("SupportMultPayPlatform"); } }

        /// <summary>
        /// Unlike the flags above, this is true unless the value is exactly "NO".
        /// </summary>
        public bool NeedAutoCreatePayOrder { get { return !"NO".Equals(GetPluginParam("NeedAutoCreatePayOrder")); }}

        private void OnUnityCommand(QKCommand cmd)
        {
            if (!"FromPlugins".Equals(cmd.Tag))
            {
                InternalMsg msg = new InternalMsg();
                msg.Name = "SendCommand";
                var positiveParams = new Dictionary<string, string>();
                foreach (var item in cmd.Params)
                {
                    positiveParams[item.Key] = item.Value.ToString();
                }
                // Parameters are serialized to a JSON string first, matching the nested form
                // PluginMessage expects on the way in.
                msg.Params["Params"] = JsonHelper.ToJson(positiveParams);
                msg.Params["name"] = cmd.Name;
                SendToPlugin(JsonHelper.ToJson(msg));
            }
        }
    }

}
