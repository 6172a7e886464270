using System;
using UnityEngine;
using Xunit;

namespace MelneLor.Tests
{
    [Collection("Engine")]
    public class NetServerListTests
    {
        /// <summary>
        /// Server 5 asks for clients below 10000, server 3 for clients above 9999 and server 12 for
        /// exactly 10000; with client 10000, only 3 and 12 should remain.
        /// </summary>
        const string Xml = @"<root>
  <MaskTag><a p=""qk"" tag=""1;0;7""/></MaskTag>
  <LogPlugins v=""1"" closepd=""1""><a addr=""127.0.0.1"" name=""log"" zone=""z1"" id=""u1"" port=""9001;9002"" level=""2""/></LogPlugins>
  <update>
    <a p="""" url=""http://127.0.0.1/res"" code=""0"" v=""1.2.3"" pv=""5"" appurl=""http://127.0.0.1/app""/>
    <a p=""qk:QK2"" url=""http://127.0.0.1/qk"" url2=""http://127.0.0.1/qk2"" code=""1"" v=""1.2.4"" pv=""6"" appurl=""http://127.0.0.1/app"" dlmsg=""1""/>
  </update>
  <servers>
    <a id=""12"" PointID=""p12"" name=""New"" domain=""http://127.0.0.1/e12"" ver=""10000"" comp=""equal"" state=""2"" notice="""" StartTime=""2026:12:13:20:00""/>
    <a id=""3"" PointID=""p3"" name=""Old"" domain=""http://127.0.0.1/e3"" ver=""9999"" comp=""greater"" state=""1"" notice="""" MultPay=""2""/>
    <a id=""5"" PointID=""p5"" name=""Hidden"" domain=""http://127.0.0.1/e5"" ver=""10000"" comp=""less"" state=""1"" notice=""""/>
  </servers>
</root>";

        [Fact]
        public void ServerList_ParsesItsXmlIntoItemsStatesAndVersionConfigs()
        {
            Game.Boot();
            // The client's version is 1.0.0: 10000.
            bool? result = Load(Xml, "the server list");
            try
            {
                Assert.True(result);
                // Server 5 is missing because 10000 is not less than 10000.
                Assert.Equal(new[] { "3", "12" }, Array.ConvertAll(ServerList.Single.ServerItemsArray, s => s.ServerId));
                Assert.Equal("2", ServerList.Single.GetState("12"));
                Assert.Equal("p3", ServerList.SIDChgToPID("3"));
                Assert.Equal(2, ServerList.Single.GetItmeFromPointId("p3").MultPaymentLimit);
                // The filtered-out server has no state, so the lookup gives an empty string.
                Assert.Equal(string.Empty, ServerList.Single.GetState("5"));
                // The mask tag "1;0;7" for platform qk gives "7" at index 2.
                Assert.Equal("7", ServerList.Single.GetPT_Tag("qk", 2));
                Assert.True(ServerList.Single.IsCloseABD);

                VersionConfig qk = ServerList.Single.GetVersionConfig("QK2");
                // The "qk:QK2" entry matches channel QK2, and its url2 becomes the standby
                // resource url.
                Assert.Equal(("http://127.0.0.1/qk2", "1", "6", "1"), (qk.StandlyResourceUrl, qk.StateCode, qk.PacketVersion, qk.IsShowDLMsgBox));
                VersionConfig normal = ServerList.Single.GetVersionConfig("other");
                // A channel with no entry of its own gets the entry with an empty p, whose standby
                // url falls back to its url and whose dlmsg defaults to "0".
                Assert.Equal(("http://127.0.0.1/res", "http://127.0.0.1/res", "0"), (normal.ResourceUrl, normal.StandlyResourceUrl, normal.IsShowDLMsgBox));
                Assert.Contains(ServerList.Single.LogPlugins, p => p.Ports == "9001;9002" && p.Level == 2);
            }
            finally
            {
                // The start's list again, from the stand-in server: the login enters the server it names.
                Load("the start's server list");
                // The start's list has no channel entries, so no channel keeps the test list's config.
                Assert.Equal(ServerList.Single.GetVersionConfig("other").ResourceUrl, ServerList.Single.GetVersionConfig("QK2").ResourceUrl);
            }
        }

        /// <summary>
        /// Checks that version components are compared as numbers rather than text: with client
        /// 1.2.10, "1.2.10" must rank above "1.2.9" and below "1.3.0".
        /// </summary>
        [Fact]
        public void ServerList_ComparesAClientVersionWithATwoDigitComponent()
        {
            Game.Boot();
            string version = QKSDKPlugin.Params["Version"];
            QKSDKPlugin.Params["Version"] = "1.2.10";
            try
            {
                // For clients before 1.3.0, after 2.0.0, after 1.2.9.
                bool? result = Load(@"<root><update><a p="""" url=""http://127.0.0.1/res"" code=""0"" v=""1.2.10"" pv=""5"" appurl=""http://127.0.0.1/app""/></update><servers>
  <a id=""1"" PointID=""p1"" name=""Before13"" domain=""http://127.0.0.1/e1"" ver=""10300"" comp=""less"" state=""1"" notice=""""/>
  <a id=""2"" PointID=""p2"" name=""After2"" domain=""http://127.0.0.1/e2"" ver=""20000"" comp=""greater"" state=""1"" notice=""""/>
  <a id=""3"" PointID=""p3"" name=""After129"" domain=""http://127.0.0.1/e3"" ver=""10209"" comp=""greater"" state=""1"" notice=""""/>
</servers></root>", "the server list");
                Assert.True(result);
                // Server 2 is dropped because 1.2.10 is not above 2.0.0, while 1 and 3 remain.
                Assert.Equal(new[] { "1", "3" }, Array.ConvertAll(ServerList.Single.ServerItemsArray, s => s.ServerId));
            }
            finally
            {
                // The client version is restored before the reload, so the start's list is
                // filtered with the shipped version.
                QKSDKPlugin.Params["Version"] = version;
                // The start's list again, from the stand-in server.
                Load("the start's server list");
            }
        }

        [Fact]
        public void ServerList_ThatIsNotWellFormed_TellsTheListenersItFailed()
        {
            Game.Boot();
            // Boot waits for this answer before it goes on.
            bool? result = Load("<root><servers>", "the answer for a list that does not parse");
            // A truncated root fails to parse, so the listeners are told false rather than true.
            Assert.False(result);
        }

        /// <summary>
        /// The SDK plug-in's server list parameter, which the player's settings give, pointed at a list host on this
        /// machine that answers xml to the list's query (and nothing else), then the list loaded; the parameter is put
        /// back after.
        /// </summary>
        static bool? Load(string xml, string what)
        {
            // Opening a listener on port 0 and stopping it gives a port that is free at that
            // moment for the HTTP listener.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            System.Threading.Tasks.Task.Run(() =>
            {
                // Only one request is served; a second fetch would get no answer.
                var ctx = listener.GetContext();
                // Only a query starting with "?t=" gets the XML; any other request gets an empty
                // body.
                byte[] body = System.Text.Encoding.UTF8.GetBytes(ctx.Request.Url.Query.StartsWith("?t=") ? xml : "");
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            });
            string shipped = QKSDKPlugin.Params["ServerListUrl"];
            QKSDKPlugin.Params["ServerListUrl"] = "http://127.0.0.1:" + port + "/serverlist.xml";
            try
            {
                return Load(what);
            }
            finally
            {
                // The shipped url is restored even when the load fails, and the listener is
                // stopped, because the parameter and the list are shared by later tests.
                QKSDKPlugin.Params["ServerListUrl"] = shipped;
                listener.Stop();
            }
        }

        /// <summary>The list at the SDK's parameter, loaded: what ServerList tells its listeners.</summary>
        static bool? Load(string what)
        {
            // Stays null until ServerList calls the listener; the wait ends on the first answer,
            // true or false.
            bool? result = null;
            ServerList.Single.AddListener(ok => { result = ok; return false; });
            ServerList.Single.Update();
            Wait.Until(() => result != null, what);
            return result;
        }
    }
}
