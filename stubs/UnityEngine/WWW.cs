// Stand-in for the Unity engine (UnityEngine.WWW): a GET, or a POST when bytes are given, over HttpClient;
// file:// URLs are read from disk. A coroutine that yields it resumes once isDone is true.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public partial class WWW : CustomYieldInstruction, IDisposable
    {
        internal static readonly HttpClient s_Client = EngineLoop.CreateHttpClient();

        readonly string m_Url;
        Task<KeyValuePair<byte[], string>> m_Task;
        byte[] m_Bytes;
        string m_Error;
        bool m_Done;
        AssetBundle m_AssetBundle;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                KeyValuePair<byte[], string> result = ReadFile(url);
                Complete(result);
                return;
            }
            m_Task = Send(url, postData, headers);
        }

        internal static string FilePathOf(string url)
        {
            string path = url.Substring("file://".Length);
            if (path.StartsWith("/") && path.Length > 2 && path[2] == ':') path = path.Substring(1);
            return Uri.UnescapeDataString(path);
        }

        static KeyValuePair<byte[], string> ReadFile(string url)
        {
            try
            {
                return new KeyValuePair<byte[], string>(File.ReadAllBytes(FilePathOf(url)), null);
            }
            catch (Exception e)
            {
                return new KeyValuePair<byte[], string>(new byte[0], "Couldn't open file " + FilePathOf(url) + ": " + e.Message);
            }
        }

        static async Task<KeyValuePair<byte[], string>> Send(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                if (headers != null)
                    foreach (KeyValuePair<string, string> h in headers)
                        if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                        {
                            request.Content.Headers.Remove(h.Key);
                            request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                using (HttpResponseMessage response = await s_Client.SendAsync(request).ConfigureAwait(false))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    string error = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
                    return new KeyValuePair<byte[], string>(body, error);
                }
            }
            catch (Exception e)
            {
                Exception inner = e.InnerException ?? e;
                return new KeyValuePair<byte[], string>(new byte[0], inner.Message);
            }
        }

        void Complete(KeyValuePair<byte[], string> result)
        {
            m_Bytes = result.Key;
            m_Error = result.Value;
            m_Done = true;
        }

        bool Poll()
        {
            if (!m_Done && m_Task != null && m_Task.IsCompleted) Complete(m_Task.Result);
            return m_Done;
        }

        public string url { get { return m_Url; } }
        public bool isDone { get { return Poll(); } }
        /// <summary>
        /// Only 0 or 1 here: unlike Unity's WWW, whose progress rises with the download, this stub
        /// jumps straight to 1 once the request has finished.
        /// </summary>
        public float progress { get { return Poll() ? 1f : 0f; } }
        public string error { get { return Poll() ? m_Error : null; } }
        // Each read gives a copy of the data, as the engine's does: callers may change the array they get.
        public byte[] bytes { get { return Poll() && m_Bytes != null ? (byte[])m_Bytes.Clone() : new byte[0]; } }
        public int size { get { return bytes.Length; } }
        public string text { get { return Poll() ? new TextAsset("", m_Bytes).text : ""; } }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_AssetBundle == null && Poll() && m_Error == null) m_AssetBundle = AssetBundle.LoadFromMemory(m_Bytes);
                return m_AssetBundle;
            }
        }

        public override bool keepWaiting { get { return !Poll(); } }

        public void Dispose()
        {
            m_Task = null;
            m_Done = true;
        }
    }
}
