// Stands in for the game's hot-update resource server: from a folder of packets (pack_res/..., pack_script/...) it makes
// the version list pack_version.zip (LZMA of <root><pack_res|pack_script><x n v s/></...></root>, as GameUpdate reads it)
// and serves each file with the 20-byte tail "<ver>#<fill>#<len>" that GameUpdate checks.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Servers
{
    public class ResourceFolder
    {
        const int TailSize = 20;
        static readonly string[] Parents = { "pack_res", "pack_script" };
        readonly string mFolder;

        public ResourceFolder(string folder) { mFolder = folder; }

        /// <summary>"pack_version.zip" or "&lt;parent&gt;/&lt;name&gt;"; null when there is no such file.</summary>
        public byte[] Get(string subPath)
        {
            if (string.IsNullOrEmpty(mFolder) || !Directory.Exists(mFolder)) return null;
            if (subPath == "pack_version.zip")
            {
                byte[] xml = Encoding.UTF8.GetBytes(VersionList());
                return MonoEX.LZMA.Compress(xml, 0, xml.Length, 0);
            }
            string parent = subPath.Split('/')[0];
            string full = Path.GetFullPath(Path.Combine(mFolder, subPath));
            if (Array.IndexOf(Parents, parent) < 0 || !full.StartsWith(Path.GetFullPath(mFolder)) || !File.Exists(full)) return null;
            return WithTail(File.ReadAllBytes(full));
        }

        string VersionList()
        {
            var sb = new StringBuilder("<root>");
            foreach (string parent in Parents)
            {
                sb.AppendFormat("<{0}>", parent);
                string dir = Path.Combine(mFolder, parent);
                if (Directory.Exists(dir))
                    foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                    {
                        byte[] content = File.ReadAllBytes(file);
                        string name = Path.GetRelativePath(dir, file).Replace('\\', '/');
                        sb.AppendFormat("<x n=\"{0}\" v=\"{1}\" s=\"{2}\"/>", System.Security.SecurityElement.Escape(name), Version(content), content.Length + TailSize);
                    }
                sb.AppendFormat("</{0}>", parent);
            }
            return sb.Append("</root>").ToString();
        }

        /// <summary>A file's version is made from its content, so a changed file gets a new one.</summary>
        static string Version(byte[] content)
        {
            using (var md5 = MD5.Create()) return BitConverter.ToString(md5.ComputeHash(content), 0, 4).Replace("-", "").ToLowerInvariant();
        }

        static byte[] WithTail(byte[] content)
        {
            string ver = Version(content), len = content.Length.ToString();
            string tail = ver + "#" + new string('0', TailSize - ver.Length - len.Length - 2) + "#" + len;
            byte[] result = new byte[content.Length + TailSize];
            Buffer.BlockCopy(content, 0, result, 0, content.Length);
            Encoding.ASCII.GetBytes(tail, 0, TailSize, result, content.Length);
            return result;
        }
    }
}
