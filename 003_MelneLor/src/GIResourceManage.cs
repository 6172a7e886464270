/*
 * Caches models per pack as pack name to model name to GIModel. InitModels reads the pack's
 * index.bytes as UTF-8 JSON and builds one GIModel per top-level key; GetModel only finds models
 * of packs loaded this way, and the remove and clean methods dispose models before dropping them.
 */
using System.Collections.Generic;
internal class GIResourceManage : MonoEX.SingletonAuto<GIResourceManage>
{
    private Dictionary<string, Dictionary<string, GIModel>> m_Models = new Dictionary<string, Dictionary<string, GIModel>>();
    public GIResourceManage()
    {
    }
    public void InitModels(string packName)
    {
        // A pack already cached is not reloaded.
        if (m_Models.ContainsKey(packName))
        {
            return;
        }
        var models = MemoryManage.Create(new Dictionary<string, GIModel>());
        var pack = Packet.GetPacket(packName);

        // A missing pack is not recorded, so a later call tries again.
        if (pack == null)
        {
            CLog.LogError(string.Format("GIResourceManage 无法装载包 {0}", packName));
            return;
        }

        var indexBytes = pack.LoadBytes("index.bytes");

        var index = MemoryManage.Create(new QK_JsonValue_Array());

        string indexStr = System.Text.Encoding.UTF8.GetString(indexBytes);

        index.Parse(indexStr);

        foreach (KeyValuePair<string, QK_JsonValue> item in index)
        {
            string modelName = item.Key;
            var model = new GIModel(packName, modelName);
            models.Add(modelName, model);
        }

        m_Models.Add(packName, models);
    }

    public GIModel GetModel(string packName, string modelName)
    {
        // Returns null when the pack was never loaded or has no such model.
        if (m_Models.ContainsKey(packName) && m_Models[packName].ContainsKey(modelName))
        {
            return m_Models[packName][modelName];
        }

        return null;
    }

    public void RemoveModelPack(string packName)
    {
        if (m_Models.ContainsKey(packName))
        {
            var models = m_Models[packName];
            foreach (var model in models)
            {
                model.Value.Dispose();
            }
            m_Models.Remove(packName);
        }
    }

    /// <summary>
    /// Unloads every cached pack whose name is not in the given set.
    /// </summary>
    public void RemoveNonexistent(HashSet<string> packs)
    {
        // Names are collected first because removing entries while enumerating a Dictionary
        // throws.
        var removeList = new List<string>();
        foreach (var pair in m_Models)
        {
            var packname = pair.Key;
            if (!packs.Contains(packname))
            {
                removeList.Add(packname);
            }
        }
        var removeCount = removeList.Count;
        for (int i = 0; i < removeCount; i++)
        {
            var packname = removeList[i];
            var models = m_Models[packname];
            foreach (var model in models)
            {
                model.Value.Dispose();
            }
            m_Models.Remove(packname);
        }
    }

    public void Clean()
    {
        foreach (var v in m_Models)
        {
            var dic = v.Value;
            foreach (var v2 in dic)
            {
                v2.Value.Dispose();
            }
        }

        m_Models.Clear();
    }
}
