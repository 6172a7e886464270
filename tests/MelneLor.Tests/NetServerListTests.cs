using System;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace MelneLor.Tests
{
    [Collection("Engine")]
    public class NetServerListTests
    {
        sealed class TestAdapter : QKSDK.ISDKAdapter
        {
            readonly string mListUrl;
            public TestAdapter(string listUrl) { mListUrl = listUrl; }
            public override void RegPlugins() { }
            public override string GetPluginParam(string param)
            {
                switch (param)
                {
                    case "ServerListUrl": return mListUrl;
                    case "Version": return "1.2.3";
                    case "ChannelName": return "qk";
                    default: return string.Empty;
                }
            }
            public override void SendToPlugin(string param) { }
            public override string GetSign(string signString) { return signString; }
        }

        const string Xml = @"<root>
  <MaskTag><a p=""qk"" tag=""1;0;7""/></MaskTag>
  <LogPlugins v=""1"" closepd=""1""><a addr=""127.0.0.1"" name=""log"" zone=""z1"" id=""u1"" port=""9001;9002"" level=""2""/></LogPlugins>
  <update>
    <a p="""" url=""http://127.0.0.1/res"" code=""0"" v=""1.2.3"" pv=""5"" appurl=""http://127.0.0.1/app""/>
    <a p=""qk:QK2"" url=""http://127.0.0.1/qk"" url2=""http://127.0.0.1/qk2"" code=""1"" v=""1.2.4"" pv=""6"" appurl=""http://127.0.0.1/app"" dlmsg=""1""/>
  </update>
  <servers>
    <a id=""12"" PointID=""p12"" name=""New"" domain=""http://127.0.0.1/e12"" ver=""10203"" comp=""equal"" state=""2"" notice="""" StartTime=""2026:12:13:20:00""/>
    <a id=""3"" PointID=""p3"" name=""Old"" domain=""http://127.0.0.1/e3"" ver=""10000"" comp=""greater"" state=""1"" notice="""" MultPay=""2""/>
    <a id=""5"" PointID=""p5"" name=""Hidden"" domain=""http://127.0.0.1/e5"" ver=""10203"" comp=""less"" state=""1"" notice=""""/>
  </servers>
</root>";

        [Fact]
        public void ServerList_ParsesItsXmlIntoItemsStatesAndVersionConfigs()
        {
            // The server list host: HTTP on this machine, answering the list for any query.
            var listener = new System.Net.HttpListener();
            int port = 0;
            for (int i = 0; i < 20 && !listener.IsListening; i++)
            {
                port = new System.Random().Next(20000, 60000);
                listener = new System.Net.HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                try { listener.Start(); } catch (System.Net.HttpListenerException) { }
            }
            System.Threading.Tasks.Task.Run(() =>
            {
                var ctx = listener.GetContext();
                byte[] body = System.Text.Encoding.UTF8.GetBytes(ctx.Request.Url.Query.StartsWith("?t=") ? Xml : "");
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            });
            typeof(QKSDK.SDKInstance).GetField("mAdapter", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new TestAdapter("http://127.0.0.1:" + port + "/serverlist.xml"));

            // CLog hands on to the engine's log handler once the start has run CLog.AutoInit; without replacing
            // Debug's handler here (AutoInit twice would loop), only its own handler is set if still empty.
            FieldInfo handler = typeof(CLog).GetField("mLogHandler", BindingFlags.NonPublic | BindingFlags.Static);
            if (handler.GetValue(null) == null) handler.SetValue(null, Debug.unityLogger.logHandler);

            bool? result = null;
            ServerList.Single.AddListener(ok => { result = ok; return false; });
            var host = new GameObject("http");
            host.AddComponent<HttpService>();
            ServerList.Single.Update();
            for (int i = 0; i < 200 && result == null; i++)
            {
                EngineLoop.RunFrame(0.02f);
                System.Threading.Thread.Sleep(5);
            }
            UnityEngine.Object.Destroy(host);
            listener.Stop();

            Assert.True(result);
            Assert.Equal(new[] { "3", "12" }, Array.ConvertAll(ServerList.Single.ServerItemsArray, s => s.ServerId));
            Assert.Equal("2", ServerList.Single.GetState("12"));
            Assert.Equal("p3", ServerList.SIDChgToPID("3"));
            Assert.Equal(2, ServerList.Single.GetItmeFromPointId("p3").MultPaymentLimit);
            Assert.Equal(string.Empty, ServerList.Single.GetState("5"));
            Assert.Equal("7", ServerList.Single.GetPT_Tag("qk", 2));
            Assert.True(ServerList.Single.IsCloseABD);

            VersionConfig qk = ServerList.Single.GetVersionConfig("QK2");
            Assert.Equal(("http://127.0.0.1/qk2", "1", "6", "1"), (qk.StandlyResourceUrl, qk.StateCode, qk.PacketVersion, qk.IsShowDLMsgBox));
            VersionConfig normal = ServerList.Single.GetVersionConfig("other");
            Assert.Equal(("http://127.0.0.1/res", "http://127.0.0.1/res", "0"), (normal.ResourceUrl, normal.StandlyResourceUrl, normal.IsShowDLMsgBox));
            Assert.Contains(ServerList.Single.LogPlugins, p => p.Ports == "9001;9002" && p.Level == 2);
        }
    }
}
