// Stands in for the game's servers: their settings (loopback ports, the SDK listener's AppSecret, the link key lists), read from settings.json.
using System.IO;
using System.Text.Json;

namespace Servers
{
    public class ServerSettings
    {
        public string Host { get; set; } = "127.0.0.1";
        public int ServerListPort { get; set; }
        public int AccountPort { get; set; }
        public int StatsPort { get; set; }
        public int CrashPort { get; set; }
        public int GatewayPort { get; set; }
        public int GamePort { get; set; }
        /// <summary>The guild-war fight server's UDP port; 0 starts none.</summary>
        public int FightPort { get; set; }
        /// <summary>The remote-log sink's TCP port (0: none, and the server list turns remote logging off) and the lowest CLogType it asks for.</summary>
        public int LogPort { get; set; }
        public int LogLevel { get; set; } = 3;
        public string AppSecret { get; set; } = "";
        public byte[] SceneEnterID_S { get; set; } = new byte[0];
        public string SceneEnterName_S { get; set; } = "";
        public byte[] SceneEnterID_X { get; set; } = new byte[0];
        public string SceneEnterName_X { get; set; } = "";
        public byte[] SceneGameID_S { get; set; } = new byte[0];
        public string SceneGameName_S { get; set; } = "";
        public byte[] SceneGameID_X { get; set; } = new byte[0];
        public string SceneGameName_X { get; set; } = "";
        public string ServerId { get; set; } = "1";
        public string PointID { get; set; } = "1";
        public string ServerName { get; set; } = "";
        /// <summary>The update entry's code, v and pv: a code other than "0" makes the start check the app and resource versions.</summary>
        public string StateCode { get; set; } = "0";
        public string AppVersion { get; set; } = "1.0.0";
        public string PacketVersion { get; set; } = "1";
        public string LogFolder { get; set; } = "servers_log";
        /// <summary>Folder of packets (pack_res/..., pack_script/...) served as the hot-update resources.</summary>
        public string ResourceFolder { get; set; } = "";

        public static ServerSettings Load(string path)
        {
            var options = new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip };
            options.Converters.Add(new ByteListConverter());
            return JsonSerializer.Deserialize<ServerSettings>(File.ReadAllText(path), options);
        }

        // A key list is written as a JSON array of numbers, not as Base64.
        class ByteListConverter : System.Text.Json.Serialization.JsonConverter<byte[]>
        {
            public override byte[] Read(ref Utf8JsonReader reader, System.Type typeToConvert, JsonSerializerOptions options)
            {
                var list = new System.Collections.Generic.List<byte>();
                while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
                    list.Add(reader.GetByte());
                return list.ToArray();
            }

            public override void Write(Utf8JsonWriter writer, byte[] value, JsonSerializerOptions options)
            {
                writer.WriteStartArray();
                foreach (byte b in value) writer.WriteNumberValue(b);
                writer.WriteEndArray();
            }
        }
    }
}
