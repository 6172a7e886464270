// Part of the stand-in for the Unity engine (no Unity counterpart): the player's host table. The host names
// the game's web calls use (its account, stats and crash hosts, the server list's) are mapped by the player's
// settings to the stand-in servers on this machine; WWW and UnityWebRequest connect through it.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;

namespace UnityEngine
{
    public static partial class EngineLoop
    {
        static readonly Dictionary<string, string> s_Hosts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Maps "host" or "host:port" to "address:port".</summary>
        public static void MapHost(string host, string target)
        {
            lock (s_Hosts) s_Hosts[host] = target;
        }

        internal static HttpClient CreateHttpClient()
        {
            SocketsHttpHandler handler = new SocketsHttpHandler();
            handler.ConnectCallback = async (context, token) =>
            {
                string host = context.DnsEndPoint.Host;
                int port = context.DnsEndPoint.Port;
                string target;
                lock (s_Hosts)
                {
                    if (!s_Hosts.TryGetValue(host + ":" + port, out target)) s_Hosts.TryGetValue(host, out target);
                }
                if (target != null)
                {
                    int colon = target.LastIndexOf(':');
                    host = colon < 0 ? target : target.Substring(0, colon);
                    if (colon >= 0) port = int.Parse(target.Substring(colon + 1));
                }
                Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
                try
                {
                    await socket.ConnectAsync(host, port, token).ConfigureAwait(false);
                    return new NetworkStream(socket, true);
                }
                catch
                {
                    socket.Dispose();
                    throw;
                }
            };
            return new HttpClient(handler);
        }
    }
}
