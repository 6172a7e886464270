/*
 * Bridges QKCommand traffic between the game and a native plugin, using a JSON envelope with a
 * Name and a string-to-string Params map. Incoming text goes to PluginMessage. "ListenCommand"
 * subscribes OnUnityCommand to the named command, and "SendCommand" rebuilds a QKCommand tagged
 * "FromPlugins" and sends it. OnUnityCommand wraps each subscribed command into a "SendCommand"
 * envelope for SendToPlugin, skipping commands tagged "FromPlugins" so the plugin's own commands
 * are not echoed back. The properties read settings through GetPluginParam, and subclasses supply
 * that lookup and the transport.
 */
using System;
using System.Collections.Generic;
using QKSDKUtils;

namespace QKSDK
{
    public abstract class ISDKAdapter
    {
        /// <summary>
        /// Fields match the envelope's JSON keys: Name picks the action, and Params holds "name"
        /// plus, for "SendCommand", a nested JSON object stored as a string under "Params".
        /// </summary>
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
                var obj = JsonHelper.FromJson<InternalMsg>(param);
                // Unparseable text or an envelope without a Name is logged and dropped.
                if (obj == null || string.IsNullOrEmpty(obj.Name))
                {
                    UnityEngine.Debug.LogWarning(string.Format("无法解析的SDK命令:{0}", param));
                    return;
                }

                switch (obj.Name)
                {
                    case "ListenCommand":
                        {
                            // A missing "name" key makes the dictionary indexer throw
                            // KeyNotFoundException, which the catch below logs as an error.
                            QKCommand.RegListener(obj.Params["name"], OnUnityCommand);
                        }
                        break;
                    case "SendCommand":
                        {
                            var cmd = new QKCommand(obj.Params["name"], "FromPlugins");
                            if (obj.Params.ContainsKey("Params"))
                            {
                                // The nested parameters arrive as a JSON string inside the
                                // envelope, so they are parsed a second time.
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


        public string AdInfo { get { return GetPluginParam("AdInfo"); } }

        public string ChannelName { get { return GetPluginParam("ChannelName"); } }

        public string Version { get { return GetPluginParam("Version"); } }

        public string ServerListUrl { get { return GetPluginParam("ServerListUrl"); } }

        public string ClientMd5 { get { return GetPluginParam("ClientMd5"); } }

        /// <summary>
        /// Only the exact string "YES" counts as true; any other value, null included, gives false.
        /// </summary>
        public bool IsSupportExit { get { return "YES" == GetPluginParam("SupportExit"); } }

        public bool IsSupportAccountCenter { get { return "YES" == GetPluginParam("SupportAccountCenter"); } }

        public bool IsSupportLogout { get { return "YES" == GetPluginParam("SupportLogout"); } }

        public bool IsSupportLoginUI { get { return "YES" == GetPluginParam("SupportLoginUI"); } }

        public bool IsSupportMultPayPlatform { get { return "YES" == GetPluginParam("SupportMultPayPlatform"); } }

        /// <summary>
        /// Inverted default: only the exact string "NO" turns this off, so a missing or empty value
        /// leaves it true.
        /// </summary>
        public bool NeedAutoCreatePayOrder { get { return !"NO".Equals(GetPluginParam("NeedAutoCreatePayOrder")); } }

        private void OnUnityCommand(QKCommand cmd)
        {
            if (!"FromPlugins".Equals(cmd.Tag))
            {
                InternalMsg msg = new InternalMsg();
                msg.Name = "SendCommand";
                var positiveParams = new Dictionary<string, string>();
                foreach (var item in cmd.Params)
                {
                    // Values are flattened with ToString, so non-string parameters reach the
                    // plugin in their text form.
                    positiveParams[item.Key] = item.Value.ToString();
                }
                msg.Params["Params"] = JsonHelper.ToJson(positiveParams);
                msg.Params["name"] = cmd.Name;
                SendToPlugin(JsonHelper.ToJson(msg));
            }
        }
    }

}
